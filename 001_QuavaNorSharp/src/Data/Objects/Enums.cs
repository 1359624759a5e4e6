// The choices of the element definitions; Data/Factory maps each to and from the code the
// drawing's store keeps (HATCH, CONS, DRAW, JOIN, ALIGN, IS_HATCH, IS_LAY).
namespace PRIBEREN.Model.Data.Objects
{
    public enum LayerHatchType
    {
        None,
        System,
        MaterialSpecific,
        Custom,
        Layer1,
        Layer2,
        Layer3,
    }

    public enum FormType
    {
        Rectangle,
        CircularSegment,
        Spiral,
        Contour,
        Insulation,
        Other,
    }

    public enum MembraneType
    {
        Standard,
        Extended,
        Partial,
    }

    public enum InsulType
    {
        Door,
        Cassette,
    }

    public enum ConstructionType
    {
        General,
        Standard,
        Corner,
        Inserted,
        Rbd,
        Ribbbed,
        BevelCut,
        EndCut_EndCut,
        EndCut_BevelCut,
        BevelCut_EndCut,
    }

    public enum CornerJointType
    {
        Rbl0_45,
        Rbl45,
        Rbl90_45,
        Rbl90,
        Rbl135,
    }

    public enum BasePointAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }
}
