// Stand-in for the kernel's enum lFormat. Values 1..5 are the host's LUNITS codes; the spellings callers use for one
// format share its value.
namespace Cpl_Net
{
    public enum lFormat
    {
        // scientific
        Scientific = 1,
        kSci = 1,
        // decimal
        DECIMAL = 2,
        Decimal = 2,
        LF_DECIMAL = 2,
        kDEC = 2,
        kDECIMAL = 2,
        kDcm = 2,
        kDecimal = 2,
        kFXDDECIMAL = 2,
        kFormatDecimal = 2,
        lFormatDecimal = 2,
        kMetric = 2,
        // engineering (feet and decimal inches)
        LF_ENGINEERING = 3,
        kENG = 3,
        kEng = 3,
        kEngineering = 3,
        kFXDENGINEERING = 3,
        lFormatEngineering = 3,
        // architectural (feet and fractional inches)
        Arquitectural = 4,
        LF_ARCHITECTURAL = 4,
        kArchitectural = 4,
        kFXDARCHITECTURAL = 4,
        lFormatArchitectural = 4,
        eFeetAndFractionalInch = 4,
        Feet = 4,
        // fractional
        Fractional = 5,
        LF_FRACTIONAL = 5,
        kFXDFRACTIONAL = 5,
        kFormatFractional = 5,
        kFractional = 5,
        lFormatFractional = 5,
        // angle (degrees)
        angle = 6,
        kDEG = 6,
        // precision only
        kPrec = 7,
        // engineering without leading zero
        kENG0 = 8,
        // script format
        l_ATTACADFORMAT_ECMASCRIPT = 9,
        // Scientific that falls back to decimal for small values, and decimal that switches to
        // scientific: callers tell them apart from each other and from the plain formats.
        kSciDcm = 10,
        kDcmSci = 11,
    }
}
