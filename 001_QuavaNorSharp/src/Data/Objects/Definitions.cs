using PRIBEREN.Model.Data.Units;

// The editable definitions of the drawing elements (spacer, insulation, leader, membrane, gasket,
// seal) as the element editors and Data/Factory see them. The tree held only their derived halves
// (QuavaNorSharp.Data.Ath*Definition); these bases carry what those halves hand to them.
namespace PRIBEREN.Model.Data.Objects
{
    public abstract class DefinitionObject
    {
        /// <summary>
        /// A new object with the same settings.
        /// </summary>
        public abstract DefinitionObject Copy();
    }

    /// <summary>
    /// Base of the leader definition; the leader keeps all its settings in its derived class.
    /// </summary>
    public abstract class LeaderDefinition : DefinitionObject
    {
    }

    /// <summary>
    /// An item (order) number of a profile; the value is kept as the store has it, null when none.
    /// </summary>
    public class ProfileItemNumber
    {
        public ProfileItemNumber(string value) { Value = value; }

        public string Value { get; set; }
    }

    public abstract class SealDefinition : DefinitionObject
    {
        protected SealDefinition(Millimeter width, Radian angle, string material, ProfileItemNumber itemNumber)
        {
            Width = width;
            Angle = angle;
            Material = material;
            ItemNumber = itemNumber;
        }

        public Millimeter Width { get; set; }
        public Radian Angle { get; set; }
        public string Material { get; set; }
        public ProfileItemNumber ItemNumber { get; set; }
    }

    public abstract class InsulationDefinition : DefinitionObject
    {
        protected InsulationDefinition(InsulType insulType, Millimeter thickness, Millimeter startThickness, Millimeter endThickness,
            string material, ProfileItemNumber itemNumber, CornerJointType cornerJointType, bool isTurn)
        {
            InsulType = insulType;
            Thickness = thickness;
            StartThickness = startThickness;
            EndThickness = endThickness;
            Material = material;
            ItemNumber = itemNumber;
            CornerJointType = cornerJointType;
            IsTurn = isTurn;
        }

        public InsulType InsulType { get; set; }
        public Millimeter Thickness { get; set; }
        public Millimeter StartThickness { get; set; }
        public Millimeter EndThickness { get; set; }
        public string Material { get; set; }
        public ProfileItemNumber ItemNumber { get; set; }
        public CornerJointType CornerJointType { get; set; }
        public bool IsTurn { get; set; }
    }

    public abstract class MembraneDefinition : DefinitionObject
    {
        protected MembraneDefinition(Millimeter thickness, Millimeter filletRadius, Millimeter division, string material, ProfileItemNumber itemNumber)
        {
            Thickness = thickness;
            FilletRadius = filletRadius;
            Division = division;
            Material = material;
            ItemNumber = itemNumber;
        }

        public Millimeter Thickness { get; set; }
        public Millimeter FilletRadius { get; set; }
        public Millimeter Division { get; set; }
        public string Material { get; set; }
        public ProfileItemNumber ItemNumber { get; set; }
    }

    public abstract class GasketDefinition : DefinitionObject
    {
        protected GasketDefinition(Millimeter width, Millimeter height, string material, ProfileItemNumber itemNumber)
        {
            Width = width;
            Height = height;
            Material = material;
            ItemNumber = itemNumber;
        }

        public Millimeter Width { get; set; }
        public Millimeter Height { get; set; }
        public string Material { get; set; }
        public ProfileItemNumber ItemNumber { get; set; }
    }

    public abstract class SpacerDefinition : DefinitionObject
    {
        protected SpacerDefinition(Millimeter width, Millimeter height, bool hasChamfer, Millimeter chamfer, int chfFlag, string material, ProfileItemNumber itemNumber)
        {
            Width = width;
            Height = height;
            HasChamfer = hasChamfer;
            Chamfer = chamfer;
            ChfFlag = chfFlag;
            Material = material;
            ItemNumber = itemNumber;
        }

        public Millimeter Width { get; set; }
        public Millimeter Height { get; set; }
        public bool HasChamfer { get; set; }
        public Millimeter Chamfer { get; set; }
        public int ChfFlag { get; set; }
        public string Material { get; set; }
        public ProfileItemNumber ItemNumber { get; set; }
    }
}
