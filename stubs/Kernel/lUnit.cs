// Stand-in for the kernel's enum lUnit. Values 0..20 are the host's INSUNITS codes; the many spellings callers use
// for one unit share its value.
namespace Cpl_Net
{
    public enum lUnit
    {
        // invalid
        kINVALID = -1,
        _INVALID = -1,
        // no unit
        NONE = 0,
        NO_UNIT = 0,
        NoUnits = 0,
        None = 0,
        U_NONE = 0,
        Unknown = 0,
        kNone = 0,
        kNoUnits = 0,
        kUnitless = 0,
        kUnitUnknown = 0,
        kUNDEFINED = 0,
        age_unknown = 0,
        // inch
        Inch = 1,
        inch = 1,
        UNIT_IN = 1,
        UN_INCH = 1,
        U_INCH = 1,
        acUnitInches = 1,
        acad_inch = 1,
        cLIN = 1,
        kInches = 1,
        kUnitInch = 1,
        lUnitInch = 1,
        lutIN = 1,
        // foot
        Foot = 2,
        feet = 2,
        UNIT_FT = 2,
        UN_FOOT = 2,
        U_FOOT = 2,
        cLFT = 2,
        kFeet = 2,
        lutFT = 2,
        // mile
        UNIT_MILES = 3,
        U_MILE = 3,
        cLMI = 3,
        // millimetre
        MILLIMETER = 4,
        MM = 4,
        Millimeter = 4,
        Mm = 4,
        mm = 4,
        millimeter = 4,
        LU_MM = 4,
        UN_MILLIMETER = 4,
        U_MILLIMETER = 4,
        acMillimeter = 4,
        acUnitMillimeter = 4,
        acad_millimeter = 4,
        cLMM = 4,
        kMM = 4,
        kMill = 4,
        kMilliMeter = 4,
        kMillimeter = 4,
        kMillimeters = 4,
        kUnitMilli = 4,
        lUnitMM = 4,
        lutMM = 4,
        STA_MM_LENGTH = 4,
        kRclAcadMm = 4,
        // centimetre
        CM = 5,
        LUNIT_CM = 5,
        UN_CENTIMETER = 5,
        CENTIMETER = 5,
        U_CENTIMETER = 5,
        cLCM = 5,
        kCM = 5,
        lutCM = 5,
        // metre
        M = 6,
        m = 6,
        Meter = 6,
        LUNIT_M = 6,
        UN_METER = 6,
        U_METER = 6,
        cLME = 6,
        kM = 6,
        kMeters = 6,
        lUnitMeter = 6,
        lutM = 6,
        // kilometre
        UN_KILOMETER = 7,
        U_KILOMETER = 7,
        cLKM = 7,
        // microinch
        U_MICROINCH = 8,
        cLUIN = 8,
        // mil
        U_MIL = 9,
        cLMIL = 9,
        // yard
        UN_YARD = 10,
        U_YARD = 10,
        cLYA = 10,
        // angstrom
        U_ANGSTROM = 11,
        cLANG = 11,
        // nanometre
        U_NANOMETER = 12,
        cLNM = 12,
        // micron
        UN_MICRON = 13,
        U_MICRON = 13,
        cLUM = 13,
        // decimetre
        UN_DECIMETER = 14,
        U_DECIMETER = 14,
        cLDM = 14,
        // decametre
        U_DECAMETER = 15,
        cLDAM = 15,
        // hectometre
        U_HECTOMETER = 16,
        cLHM = 16,
        // gigametre
        U_GIGAMETER = 17,
        cLGM = 17,
        // astronomical unit
        U_ASTRONOMICAL = 18,
        cLAE = 18,
        // light year
        U_LIGHTYEAR = 19,
        cLLJ = 19,
        // parsec
        U_PARSEC = 20,
        cLPC = 20,
        // metric unit system (the drawing is metric)
        iMETRIC = 101,
        kMETRIC = 101,
        kMetric = 101,
        acad_metric = 101,
        ALUNI_METRIC = 101,
        // imperial unit system
        iENGLISH = 102,
        kIMPERIAL = 102,
        imperial = 102,
        // plain text, no unit conversion
        iTEXT = 103,
        // the drawing's own unit (INSUNITS)
        DRWUNIT = 104,
        lUnitDocument = 104,
        lUnitDefault = 104,
        kRclAcadDrwScl = 104,
        l_ATTACADUNITS_SYSVAR = 104,
        MODEL = 104,
        // paper space unit
        PAPER = 105,
        // angle in degrees
        degrees = 106,
        // basic length unit of the statics
        LINEAR = 107,
        ALUNI_LENGTH = 107,
        STA_BASIC_LENGTH = 107,
        // feet and inches
        UN_FEET_AND_INCH = 108,
        // normal
        kNORMAL = 109,
        // engineering
        eng = 110,
        // AM
        AM = 111,
        // kAgrUnit
        kAgrUnit = 112,
        // The German names of inch, foot and mile: callers switch over them beside the English
        // names, so they keep values of their own; conversions treat them as those units.
        UNIT_ZOLL = 201,
        UNIT_FUSS = 202,
        UNIT_MEILE = 203,
    }
}
