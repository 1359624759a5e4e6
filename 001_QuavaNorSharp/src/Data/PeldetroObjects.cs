/*
 * Defines project-specific definition objects for seals, insulation, leaders, membranes, gaskets
 * and spacers, each adding its own settings on top of a base definition type. Each constructor
 * hands the core dimensions, material and item number to its base constructor and stores the
 * remaining arguments in its own properties. Each class overrides Copy to build a new instance
 * from the current property values through the same constructor. Any new setting therefore has to
 * be added to the constructor parameters, the assignments and the Copy call together, or copies
 * will silently drop it.
 */
using Cpl_Net;
using PRIBEREN.Model.Data.Objects;
using PRIBEREN.Model.Data.Units;
using static PRIBEREN.Model.Data.Objects.LeaderDefinition;

namespace QuavaNorSharp.Data
{
    /// <summary>
    /// Width, angle, material and item number are held by SealDefinition. The remaining flags and
    /// hatch/layer types live only in this class.
    /// </summary>
    public class AthSealDefinition : SealDefinition
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create one directly.
        /// It can still duplicate an existing instance through the public Copy override.
        /// </summary>
        internal AthSealDefinition(bool determineOnScreen, Millimeter width, Radian angle, string material, ProfileItemNumber itemNumber, 
            bool cons, string variantType, bool hatch, bool hatch2, LayerHatchType hatchType, LayerHatchType hatchType2, LayerHatchType layerType) : 
            base(width, angle, material, itemNumber)
        {
            // Every property here has a public setter, so these initial values can change later.
            // Copy always reads the values current at the time of the call.
            DetermineOnScreen = determineOnScreen;
            Cons = cons;
            VariantType = variantType;
            Hatch = hatch;
            Hatch2 = hatch2;
            HatchType = hatchType;
            HatchType2 = hatchType2;
            LayerType = layerType;
        }

        public bool DetermineOnScreen { get; set; }
        public bool Cons { get; set; }
        public string VariantType { get; set; }
        public bool Hatch { get; set; }
        public bool Hatch2 { get; set; }
        public LayerHatchType HatchType { get; set; }
        public LayerHatchType HatchType2 { get; set; }
        public LayerHatchType LayerType { get; set; }

        /// <summary>
        /// Arguments are positional and must follow the constructor order exactly. Hatch and Hatch2
        /// are both bool, and HatchType, HatchType2 and LayerType all share one enum type, so
        /// swapping any of them would still compile but mix up the copy. The result is typed as
        /// DefinitionObject, so callers cast it back to reach these properties.
        /// </summary>
        public override DefinitionObject Copy()
        {
            return new AthSealDefinition(DetermineOnScreen, Width, Angle, Material, ItemNumber, Cons, VariantType, Hatch, Hatch2, HatchType, HatchType2, LayerType);
        }
    }

    /// <summary>
    /// Unlike the other variants, this constructor is public. cornerJointType and isTurn are not
    /// stored here: they go to the InsulationDefinition constructor, and Copy reads them back
    /// through the inherited CornerJointType and IsTurn.
    /// </summary>
    public class AthInsulationDefinition : InsulationDefinition
    {
        public AthInsulationDefinition(InsulType insulType, Millimeter thickness, Millimeter startThickness, Millimeter endThickness, 
            string material, ProfileItemNumber itemNumber, ConstructionType constructionType, bool isIsle, CornerJointType cornerJointType,
            bool isTurn, FormType formType, LayerHatchType hatchType, double widthFactor, bool dividingLines, LayerHatchType layerType) : 
            base(insulType, thickness, startThickness, endThickness, material, itemNumber, cornerJointType, isTurn)
        {
            ConstructionType = constructionType;
            IsIsle = isIsle;
            FormType = formType;
            HatchType = hatchType;
            // WidthFactor is stored as given, with no range check; zero or negative values pass
            // through unchanged.
            WidthFactor = widthFactor;
            DividingLines = dividingLines;
            LayerType = layerType;
        }

        public ConstructionType ConstructionType { get; set; }
        public bool IsIsle { get; set; }
        public FormType FormType { get; set; }
        public LayerHatchType HatchType { get; set; }
        public double WidthFactor { get; set; }
        public bool DividingLines { get; set; }
        public LayerHatchType LayerType { get; set; }

        public override DefinitionObject Copy()
        {
            // The argument order must match the constructor. Positions seven and nine take values
            // from this class and the base class in turn, so a reordered parameter list needs this
            // call updated to match.
            return new AthInsulationDefinition(InsulType, Thickness, StartThickness, EndThickness, Material, ItemNumber, ConstructionType, IsIsle, CornerJointType, IsTurn, FormType, HatchType, WidthFactor, DividingLines, LayerType);
        }
    }

    /// <summary>
    /// This class derives directly from DefinitionObject and calls no base constructor with values,
    /// so it holds every leader setting in its own properties.
    /// </summary>
    public class AthLeaderDefinition : DefinitionObject
    {
        /// <summary>
        /// The only constructor always assigns all six colour properties, so these initial values
        /// are replaced during construction.
        /// </summary>
        public Color TextColor { get; set; } = new Color();
        public Color InfillColor { get; set; } = new Color();
        public Color SymbolColor { get; set; } = new Color();
        public Color SymbolTextColor { get; set; } = new Color();
        public Color SymbolFrameColor { get; set; } = new Color();
        public Color ArrowColor { get; set; } = new Color();

        /// <summary>
        /// Many settings come in pairs: an Overwrite flag and the value it goes with. Both halves
        /// are stored exactly as passed, with no checks or defaults. Array arguments are kept by
        /// reference, so a caller that later changes an element of release, scales, txt, txtsequ or
        /// txtline changes this definition too.
        /// </summary>
        public AthLeaderDefinition(
            int[] release, Ename origEname, string subtype, string libtype, Ename editObjEname, VertexArray vl,
            string country, string country1, Direction direction, bool scalable, double[] scales, string layer, bool overwriteDimStyle, string dimstyle,
            string[] txt, int txtgen, int[] txtsequ, int[] txtline, string prefix, string suffix, string xtxt3, string xtxt4, string xtxt5, string xtxt6,
            FrameType frameType, FrameStyle frameStyle, BasePointAlignment basePointAlignment, double textIndent,
            bool overwriteTextStyle, string textStyle, bool overwriteTextHeight, double textHeight, bool overwriteBaselineDistance, double baselineDistance,
            bool overwriteTextColor, Color textColor, int infillColorMode, Color infillColor, TextAlignment textAlignment,
            string symbolTextStyle, Color symbolColor, Color symbolTextColor, int symbolFrameColorMode, Color symbolFrameColor, string symbolPlaceHolder,
            bool overwriteArrowType, ArrowType arrowType, bool overwriteArrowSize, double arrowSize, bool overwriteArrowColor, Color arrowColor)
        {
            // These six values go into get-only properties, and this is the only place they are
            // ever set.
            Release = release;
            OrigEname = origEname;
            Subtype = subtype;
            Libtype = libtype;
            EditObjEname = editObjEname;
            VL = vl;

            Country = country;
            Country1 = country1;
            Direction = direction;
            Scalable = scalable;
            Scales = scales;
            Layer = layer;
            OverwriteDimStyle = overwriteDimStyle;
            DimStyle = dimstyle;

            Txt = txt;
            Txtgen = txtgen;
            Txtsequ = txtsequ;
            Txtline = txtline;
            Prefix = prefix;
            Suffix = suffix;
            Xtxt3 = xtxt3;
            Xtxt4 = xtxt4;
            Xtxt5 = xtxt5;
            Xtxt6 = xtxt6;

            FrameType = frameType;
            FrameStyle = frameStyle;
            BasePointAlignment = basePointAlignment;
            TextIndent = textIndent;

            OverwriteTextStyle = overwriteTextStyle;
            TextStyle = textStyle;
            OverwriteTextHeight = overwriteTextHeight;
            TextHeight = textHeight;
            OverwriteBaselineDistance = overwriteBaselineDistance;
            BaselineDistance = baselineDistance;
            OverwriteTextColor = overwriteTextColor;
            TextColor = textColor;
            InfillColorMode = infillColorMode;
            InfillColor = infillColor;
            TextAlignment = textAlignment;

            SymbolTextStyle = symbolTextStyle;
            SymbolColor = symbolColor;
            SymbolTextColor = symbolTextColor;
            SymbolFrameColorMode = symbolFrameColorMode;
            SymbolFrameColor = symbolFrameColor;
            SymbolPlaceHolder = symbolPlaceHolder;

            OverwriteArrowType = overwriteArrowType;
            ArrowType = arrowType;
            OverwriteArrowSize = overwriteArrowSize;
            ArrowSize = arrowSize;
            OverwriteArrowColor = overwriteArrowColor;
            ArrowColor = arrowColor;
        }

        /// <summary>
        /// Release through VL cannot change after construction. Copy is the only way to carry them
        /// into another instance.
        /// </summary>
        public int[] Release { get; }
        public Ename OrigEname { get; }
        public string Subtype { get; }
        public string Libtype { get; }
        public Ename EditObjEname { get; }
        public VertexArray VL { get; }
        public string Country { get; set; }
        public string Country1 { get; set; }
        public Direction Direction { get; set; }
        public bool Scalable { get; set; }
        public double[] Scales { get; set; }
        public string Layer { get; set; }
        public bool OverwriteDimStyle { get; set; }
        public string DimStyle { get; set; }
        public string[] Txt { get; set; }
        public int Txtgen { get; set; }
        public int[] Txtsequ { get; set; }
        public int[] Txtline { get; set; }
        public string Prefix { get; set; }
        public string Suffix { get; set; }
        public string Xtxt3 { get; set; }
        public string Xtxt4 { get; set; }
        public string Xtxt5 { get; set; }
        public string Xtxt6 { get; set; }
        public FrameType FrameType { get; set; }
        public FrameStyle FrameStyle { get; set; }
        public BasePointAlignment BasePointAlignment { get; set; }
        public double TextIndent { get; set; }
        public bool OverwriteTextStyle { get; set; }
        public string TextStyle { get; set; }
        public bool OverwriteTextHeight { get; set; }
        public double TextHeight { get; set; }
        public bool OverwriteBaselineDistance { get; set; }
        public double BaselineDistance { get; set; }
        public bool OverwriteTextColor { get; set; }
        public int InfillColorMode { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public string SymbolTextStyle { get; set; }
        public int SymbolFrameColorMode { get; set; }
        public string SymbolPlaceHolder { get; set; }
        public bool OverwriteArrowType { get; set; }
        public ArrowType ArrowType { get; set; }
        public bool OverwriteArrowSize { get; set; }
        public double ArrowSize { get; set; }
        public bool OverwriteArrowColor { get; set; }

        public override DefinitionObject Copy()
        {
            // The new instance receives the same array objects for Release, Scales, Txt, Txtsequ
            // and Txtline. Editing an element in one of them therefore also shows up in the other;
            // replacing a whole array through a setter affects only that one instance.
            return new AthLeaderDefinition(Release, OrigEname, Subtype, Libtype, EditObjEname, VL,
            Country, Country1, Direction, Scalable, Scales, Layer, OverwriteDimStyle, DimStyle,
            Txt, Txtgen, Txtsequ, Txtline, Prefix, Suffix, Xtxt3, Xtxt4, Xtxt5, Xtxt6,
            FrameType, FrameStyle, BasePointAlignment, TextIndent,
            OverwriteTextStyle, TextStyle, OverwriteTextHeight, TextHeight, OverwriteBaselineDistance, BaselineDistance,
                OverwriteTextColor, TextColor, InfillColorMode, InfillColor, TextAlignment,
                SymbolTextStyle, SymbolColor, SymbolTextColor, SymbolFrameColorMode, SymbolFrameColor, SymbolPlaceHolder,
                OverwriteArrowType, ArrowType, OverwriteArrowSize, ArrowSize, OverwriteArrowColor, ArrowColor);
        }

    }

    /// <summary>
    /// Thickness, fillet radius, division, material and item number are kept by MembraneDefinition.
    /// Only the layer flag, membrane type, form type and the two hatch/layer types are stored here.
    /// </summary>
    public class AthMembraneDefinition : MembraneDefinition
    {

        internal AthMembraneDefinition(bool isLayer, MembraneType membraneType, Millimeter thickness, Millimeter filletRadius,
            Millimeter division, string material, ProfileItemNumber itemNumber, FormType formType, LayerHatchType hatchType, LayerHatchType layerType) 
            : base(thickness, filletRadius, division, material, itemNumber)
        {
            IsLayer = isLayer;
            MembraneType = membraneType;
            FormType = formType;
            HatchType = hatchType;
            LayerType = layerType;
        }

        /// <summary>
        /// IsLayer has no setter, so it is fixed when the object is built; Copy passes the existing
        /// value on.
        /// </summary>
        public bool IsLayer { get; }
        public MembraneType MembraneType { get; set; }
        public FormType FormType { get; set; }
        public LayerHatchType HatchType { get; set; }
        public LayerHatchType LayerType { get; set; }

        public override DefinitionObject Copy()
        {
            // The argument order follows the constructor: IsLayer and MembraneType come before the
            // base-class dimensions.
            return new AthMembraneDefinition(IsLayer, MembraneType, Thickness, FilletRadius, Division, Material, ItemNumber, FormType, HatchType, LayerType);
        }
    }

    public class AthGasketDefinition : GasketDefinition
    {

        /// <summary>
        /// The view and the on-screen flag come first in the parameter list, but only width,
        /// height, material and item number are passed to GasketDefinition.
        /// </summary>
        internal AthGasketDefinition(GeometryView view, bool determineOnScreen, Millimeter width, Millimeter height,
            string material, ProfileItemNumber itemNumber, FormType formType, LayerHatchType hatchType, LayerHatchType layerType)
            : base(width, height, material, itemNumber)
        {
            View = view;
            DetermineOnScreen = determineOnScreen;
            FormType = formType;
            HatchType = hatchType;
            LayerType = layerType;
        }

        public GeometryView View { get; set; }
        public bool DetermineOnScreen { get; set; }
        public FormType FormType { get; set; }
        public LayerHatchType HatchType { get; set; }
        public LayerHatchType LayerType { get; set; }

        public override DefinitionObject Copy()
        {
            // Width and Height are read from the base class. The other values come from this
            // class's settable properties.
            return new AthGasketDefinition(View, DetermineOnScreen, Width, Height, Material, ItemNumber, FormType, HatchType, LayerType);
        }
    }

    public class AthSpacerDefinition : SpacerDefinition
    {

        /// <summary>
        /// hasChamfer, chamfer and chfFlag are handed to SpacerDefinition along with width and
        /// height. They are not stored in this class.
        /// </summary>
        internal AthSpacerDefinition(GeometryView view, bool determineOnScreen, Millimeter width, Millimeter height, bool hasChamfer, Millimeter chamfer, int chfFlag,
            string material, ProfileItemNumber itemNumber, FormType formType, LayerHatchType hatchType, LayerHatchType layerType)
            : base(width, height, hasChamfer, chamfer, chfFlag, material, itemNumber)
        {
            View = view;
            DetermineOnScreen = determineOnScreen;
            FormType = formType;
            HatchType = hatchType;
            LayerType = layerType;
        }

        public GeometryView View { get; set; }
        public bool DetermineOnScreen { get; set; }
        public FormType FormType { get; set; }
        public LayerHatchType HatchType { get; set; }
        public LayerHatchType LayerType { get; set; }

        public override DefinitionObject Copy()
        {
            // HasChamfer, Chamfer and ChfFlag are read back from the base class so the copy keeps
            // the same chamfer settings.
            return new AthSpacerDefinition(View, DetermineOnScreen, Width, Height, HasChamfer, Chamfer, ChfFlag, Material, ItemNumber, FormType, HatchType, LayerType);
        }
    }
}
