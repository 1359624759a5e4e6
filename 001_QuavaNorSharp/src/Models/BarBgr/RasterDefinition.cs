/*
 * Describes a pattern of repeated placements (element count, spacing distances, alignment, node
 * handling and a placement transform) and moves it between an in-memory model and a keyed data
 * store. RasterDefinition.Read builds an instance from a DataItem, converting every stored length
 * from the record's definition unit to millimetres, and WriteTo writes it back, converting the
 * other way. AsmDefReference resolves an optional linked definition record and accepts it only if
 * its type is "BGR". Allocation and Alignment share one rule: under FreeDistance allocation only
 * Start or End alignment is accepted, so Allocation must be set before Alignment. The placement
 * transform is kept as separate translation, rotation and mirror values and rebuilt into a matrix
 * on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PRIBEREN.Model.Data.Units;

using Cpl_Net;
using Matrix = NetBase.Model.General.Transformation3d;
using static NetBase.Model.General.DataHelper;
using NetBase.Model.General;
using System.Windows;

namespace QuavaNorSharp.Models.BarBgr
{
    /// <summary>
    /// Lightweight handle to a linked definition record: its id plus the label read from it when
    /// the handle was made. Instances exist only through Create, so every non-null handle points at
    /// a record whose type was "BGR" at creation time.
    /// </summary>
    public sealed class AsmDefReference
    {
        internal static AsmDefReference Create(Ename id)
        {
            // An empty or null id means no link; callers such as Read get null and store it
            // directly as AssemblyDefinition.
            if (Ename.isNullOrEmpty(id))
            {
                return null;
            }

            // Declared outside the using block so the parsed label survives after the record
            // pointer is disposed.
            NetBase.Model.General.Interfaces.IReadonlyLabel label;
            // The record is opened for reading only and disposed before the handle is built, so
            // the handle never holds the pointer open.
            using (var bgrObj = DtaFilePointer.open(DtaType.OBJECT_DEFINITION_RASTER, DtaFilePointer.kRead, id))
            {
                DataHelper.TryGetValue(bgrObj, DataKeys.EmptyType, out string type);
                // Any record whose type is not exactly "BGR", including one with no type value, is
                // rejected with null rather than an exception.
                if (type != "BGR")
                {
                    return null;
                }

                DataHelper.TryGetValue(bgrObj, DataKeys.EmptyLabel, out string bgrLabel);
                label = NetBase.Model.General.Label.Parse(bgrLabel);
            }

            return new AsmDefReference()
            {
                AssemblyDefinitionId = id,
                Label = label
            };
        }

        /// <summary>
        /// Private so that Create, with its type check, is the only way to obtain a handle.
        /// </summary>
        private AsmDefReference()
        {

        }

        public Ename AssemblyDefinitionId { get; private set; }

        public NetBase.Model.General.Interfaces.IReadonlyLabel Label { get; private set; }
    }

    /// <summary>
    /// Mutable model of one placement definition; Read, CreateDefault and Copy are the ways to
    /// obtain one because the constructor is private.
    /// </summary>
    public class RasterDefinition
    {
        /// <summary>
        /// Backing field written directly by Read so that the Allocation setter's side effect on
        /// Alignment is skipped while loading.
        /// </summary>
        private PositioningType _Allocation;

        /// <summary>
        /// Backing field guarded by the Alignment setter, which checks it against _Allocation.
        /// </summary>
        private AlignmentType _Alignment;

        private RasterDefinition()
        {

        }

        /// <summary>
        /// Gets or sets the name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The label
        /// </summary>
        public Label Label { get; private set; }

        /// <summary>
        /// The libray object
        /// </summary>
        public Ename LibraryObject { get; private set; }

        /// <summary>
        /// The definition unit
        /// </summary>
        public lUnit DefinitionUnit { get; set; } = lUnit.acUnitMillimeter;

        /// <summary>
        /// The assembly definition
        /// </summary>
        public AsmDefReference AssemblyDefinition { get; set; }

        /// <summary>
        /// Gets or sets the apply method
        /// </summary>
        public ApplyType Apply { get; set; }

        /// <summary>
        /// <para>
        /// Gets or sets the type of the element count.
        /// </para>
        /// <para>
        /// Type == Automatic, count is calculated automatically
        /// </para>
        /// <para>
        /// Type == Manual, count is provided the others are ignored
        /// </para>
        /// </summary>
        /// 
        /// <value>
        /// The type of the element count.
        /// </value>
        public GeneratingType ElemCountType { get; set; }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The number.
        /// </value>
        public int Nbr { get; set; }

        /// <summary>
        /// Gets or sets the dlist.
        /// </summary>
        /// <value>
        /// The dlist.
        /// </value>
        public System.Collections.Generic.IReadOnlyList<Millimeter> Distances { get; set; } = new System.Collections.Generic.List<Millimeter>();

        /// <summary>
        /// Gets or sets the translation x.
        /// </summary>
        /// <value>
        /// The translation x.
        /// </value>
        public Millimeter TranslationX { get; set; }

        /// <summary>
        /// Gets or sets the translation y.
        /// </summary>
        /// <value>
        /// The translation y.
        /// </value>
        public Millimeter TranslationY { get; set; }

        /// <summary>
        /// Gets or sets the translation z.
        /// </summary>
        /// <value>
        /// The translation z.
        /// </value>
        public Millimeter TranslationZ { get; set; }

        /// <summary>
        /// Gets or sets the rotation x.
        /// </summary>
        /// <value>
        /// The rotation x.
        /// </value>
        public Radian RotationX { get; set; }

        /// <summary>
        /// Gets or sets the rotation y.
        /// </summary>
        /// <value>
        /// The rotation y.
        /// </value>
        public Radian RotationY { get; set; }

        /// <summary>
        /// Gets or sets the rotation z.
        /// </summary>
        /// <value>
        /// The rotation z.
        /// </value>
        public Radian RotationZ { get; set; }

        /// <summary>
        /// Gets or sets the mirror x.
        /// </summary>
        /// <value>
        /// The mirror x.
        /// </value>
        public bool MirrorX { get; private set; }

        /// <summary>
        /// Gets or sets the mirror y.
        /// </summary>
        /// <value>
        /// The mirror y.
        /// </value>
        public bool MirrorY { get; private set; }

        /// <summary>
        /// Gets or sets the mirror z.
        /// </summary>
        /// <value>
        /// The mirror z.
        /// </value>
        public bool MirrorZ { get; private set; }

        /// <summary>
        /// Gets or sets the node status.
        /// </summary>
        /// <value>
        /// The node status.
        /// </value>
        public NodeStatusType NodeStatus { get; set; }

        /// <summary>
        /// Gets or sets the distance to node.
        /// </summary>
        /// <value>
        /// The distance to node.
        /// </value>
        public Millimeter DistanceToNode { get; set; }

        /// <summary>
        /// Gets or sets the distance nominal.
        /// </summary>
        /// <value>
        /// The distance nominal.
        /// </value>
        public Millimeter DistanceNominal { get; set; }

        /// <summary>
        /// Gets or sets the distance minimum.
        /// </summary>
        /// <value>
        /// The distance minimum.
        /// </value>
        public Millimeter DistanceMinimum { get; set; }

        /// <summary>
        /// Gets or sets the distance to start.
        /// </summary>
        /// <value>
        /// The distance to start.
        /// </value>
        public Millimeter DistanceToStart { get; set; }

        /// <summary>
        /// Gets or sets the distance to end.
        /// </summary>
        /// <value>
        /// The distance to end.
        /// </value>
        public Millimeter DistanceToEnd { get; set; }

        /// <summary>
        /// True when start and end distances are not taken as fixed inputs: either the spacing list
        /// drives placement (FreeDistance) or the alignment lets them vary.
        /// </summary>
        public bool AreStartAndEndAutomatic => this.Allocation == PositioningType.FreeDistance || this.Alignment == AlignmentType.StartEndDistanceVariable;

        /// <summary>
        /// Gets or sets the allocation.
        /// </summary>
        /// <value>
        /// The allocation.
        /// </value>
        public PositioningType Allocation
        {
            // Setting the allocation may also change Alignment, so assigning Allocation after
            // Alignment can overwrite an alignment chosen earlier.
            get => this._Allocation; set
            {
                this._Allocation = value;

                // Switching to FreeDistance forces Start alignment so the pair stays valid;
                // switching away from FreeDistance leaves Alignment untouched.
                if (value == PositioningType.FreeDistance)
                {
                    this.Alignment = AlignmentType.Start;
                }
            }
        }

        /// <summary>
        /// Gets or sets the alignment.
        /// </summary>
        /// <value>
        /// The alignment.
        /// </value>
        public AlignmentType Alignment
        {
            get => this._Alignment; set
            {
                // Enforces the rule from the Allocation setter: with FreeDistance, values such as
                // Middle or Centered throw InvalidOperationException and the old alignment is
                // kept.
                if (this._Allocation == PositioningType.FreeDistance && value != AlignmentType.Start && value != AlignmentType.End)
                {
                    throw new InvalidOperationException("FreeDistance can only be used with alignment start or end");
                }

                this._Alignment = value;
            }
        }

        /// <summary>
        /// Builds a definition for the current drawing unit with a single automatically counted
        /// element, raster allocation, start alignment, no transform and no mirroring.
        /// </summary>
        public static RasterDefinition CreateDefault()
        {
            // The drawing's insertion unit becomes DefinitionUnit, so later writes store lengths
            // in that unit.
            lUnit defUnit = Main.acad_insunit();
            Millimeter defaultMillimeter;
            // Imperial drawings get a default distance of 4 inches expressed in millimetres (101.6
            // mm); others get 100 mm, so the default looks round in the user's own units.
            if (Main.acad_unit_imperial(defUnit))
            {
                double inchDistance = 0;
                Main.acad_unit_cv(4, lUnit.acUnitInches, lUnit.acUnitMillimeter, ref inchDistance);
                defaultMillimeter = new Millimeter(inchDistance);
            }
            else
            {
                defaultMillimeter = new Millimeter(100);
            }

            // Initializer assignments run in order, so Allocation is set to Raster before
            // Alignment is checked against it.
            return new RasterDefinition()
            {
                Name = string.Empty,
                Label = new Label(),
                LibraryObject = null,
                Allocation = PositioningType.Raster,
                Alignment = AlignmentType.Start,
                Apply = ApplyType.Profile,
                NodeStatus = NodeStatusType.Ignore,
                AssemblyDefinition = null,
                Distances = new List<Millimeter>(),
                ElemCountType = GeneratingType.Automatic,
                Nbr = 1,
                DefinitionUnit = defUnit,
                DistanceToStart = defaultMillimeter,
                DistanceToEnd = defaultMillimeter,
                DistanceMinimum = defaultMillimeter,
                DistanceNominal = defaultMillimeter,
                DistanceToNode = defaultMillimeter,
                TranslationX = new Millimeter(0),
                TranslationY = new Millimeter(0),
                TranslationZ = new Millimeter(0),
                RotationX = Radian.R0,
                RotationY = Radian.R0,
                RotationZ = Radian.R0,
                MirrorX = false,
                MirrorY = false,
                MirrorZ = false
            };
        }

        /// <summary>
        /// Rebuilds a definition from stored data. Every length is read in the record's definition
        /// unit and converted to millimetres, so the in-memory model is always in millimetres
        /// whatever unit the record uses.
        /// </summary>
        public static RasterDefinition Read(DataItem rasterData)
        {
            RasterDefinition rDef = new RasterDefinition();
            DataHelper.TryGetValue(rasterData, DataKeys.EmptyName, out string name);
            // A missing name becomes an empty string rather than null.
            rDef.Name = name ?? string.Empty;
            DataHelper.TryGetValue(rasterData, DataKeys.EmptyLabel, out string rasterLabel);
            rDef.Label = Label.Parse(rasterLabel);
            DataHelper.TryGetValue(rasterData, DataKeys.EmptyObj, out Ename object_def);
            rDef.LibraryObject = object_def;
            // Older or incomplete records without a stored unit fall back to the current drawing
            // unit, and that unit is then used for every length conversion below.
            if (!DataHelper.TryGetValue(rasterData, DataKeys.EmptyInsunit, out lUnit definitionUnit))
            {
                definitionUnit = Main.acadUnitGet();
            }

            rDef.DefinitionUnit = definitionUnit;
            DataHelper.TryGetValue(rasterData, DataKeys.Bgr, out Ename assemblyDefinitionId);
            // Returns null when no link is stored or the linked record is not of type "BGR".
            rDef.AssemblyDefinition = AsmDefReference.Create(assemblyDefinitionId);

            string type = null;
            rasterData.get("ALLOC", ref type);
            // Written to the field, not the property, so a stored allocation does not reset the
            // alignment before it is read; unknown or missing values become Raster.
            rDef._Allocation = ConvertPositioning(type);
            double[] distances = new double[0];
            // WriteTo stores FreeDistance as "CALC" plus a DLIST entry, so the presence of DLIST
            // is what turns a Raster allocation back into FreeDistance. Allocations such as Start
            // or End keep their value even if a list is present, though the list is still loaded.
            if (rasterData.get("DLIST", ref distances))
            {
                rDef._Allocation = rDef._Allocation == PositioningType.Raster ? PositioningType.FreeDistance : rDef._Allocation;
                rDef.Distances = new List<Millimeter>(distances.Select(d => FromDefinitionUnit(d, definitionUnit)));
            }

            int appl = 0;
            rasterData.get("APPL", ref appl);
            rDef.Apply = ConvertApply(appl);
            string alignment = null;
            rasterData.get("ALI", ref alignment);
            // Goes through the property setter, so a FreeDistance record whose stored alignment is
            // not "S" or "E" makes Read throw InvalidOperationException.
            rDef.Alignment = ConvertAlignment(alignment);
            double distanceStart = 0;
            rasterData.get("DSTART", ref distanceStart);
            rDef.DistanceToStart = FromDefinitionUnit(distanceStart, definitionUnit);
            double distanceEnd = 0;
            rasterData.get("DEND", ref distanceEnd);
            rDef.DistanceToEnd = FromDefinitionUnit(distanceEnd, definitionUnit);
            double distanceMinimum = 0;
            rasterData.get("DMIN", ref distanceMinimum);
            rDef.DistanceMinimum = FromDefinitionUnit(distanceMinimum, definitionUnit);
            double distanceNominal = 0;
            rasterData.get("DNORM", ref distanceNominal);
            rDef.DistanceNominal = FromDefinitionUnit(distanceNominal, definitionUnit);
            double distanceToNode = 0;
            rasterData.get("DCOLL", ref distanceToNode);
            rDef.DistanceToNode = FromDefinitionUnit(distanceToNode, definitionUnit);
            string nodding = null;
            rasterData.get("COLL", ref nodding);
            rDef.NodeStatus = ConvertNodeStatus(nodding);
            int nBool = 0;
            rasterData.get("IS_NBR", ref nBool);
            // Any non-zero flag means the count is given manually; zero or a missing flag means it
            // is computed.
            rDef.ElemCountType = nBool == 0 ? GeneratingType.Automatic : GeneratingType.Manual;
            // Starts at 1, the same count CreateDefault uses.
            int nbr = 1;
            rasterData.get("NBR", ref nbr);
            rDef.Nbr = nbr;

            DataHelper.TryGetValue(rasterData, DataKeys.Mov, out Vector3d origin);
            DataHelper.TryGetValue(rasterData, DataKeys.Rot, out double angle);
            // A missing scale is treated as no scaling and no mirroring.
            if (!DataHelper.TryGetValue(rasterData, DataKeys.Scal, out Point3d scale))
            {
                scale = new Point3d(1, 1, 1);
            }

            // A stored movement or rotation entry means the placement is taken from the record's
            // full local matrix; WriteTo removes both entries, so records it wrote take the else
            // branch.
            if (origin != null || angle != 0)
            {
                var insertionMatrix = Main.gMtxLocal(rasterData);
                var scaleMatrix = new Matrix3d();
                scaleMatrix.setToSRM(scale);

                // Multiplying by the inverse of the scale matrix strips the scale, including
                // negative mirror factors, so only translation and rotation are decomposed;
                // mirroring is taken from the scale signs below.
                insertionMatrix = insertionMatrix.multiply(scaleMatrix.invert());
                var transformation = new Matrix();
                transformation.SetTransformation(insertionMatrix);

                // Matrix translations are in the definition unit and are converted to millimetres
                // like every other length.
                rDef.TranslationX = FromDefinitionUnit(transformation.Translation.x, definitionUnit);
                rDef.TranslationY = FromDefinitionUnit(transformation.Translation.y, definitionUnit);
                rDef.TranslationZ = FromDefinitionUnit(transformation.Translation.z, definitionUnit);
                rDef.RotationX = new Radian(transformation.RotationX.Value);
                rDef.RotationY = new Radian(transformation.RotationY.Value);
                rDef.RotationZ = new Radian(transformation.RotationZ.Value);
            }
            else
            {
                // Records written by WriteTo carry the origin and rotation angles directly; a
                // missing origin becomes zero translation.
                if (!DataHelper.TryGetValue(rasterData, DataKeys.Orig, out Vector3d translation))
                {
                    translation = new Vector3d();
                }

                rDef.TranslationX = FromDefinitionUnit(translation.x, definitionUnit);
                rDef.TranslationY = FromDefinitionUnit(translation.y, definitionUnit);
                rDef.TranslationZ = FromDefinitionUnit(translation.z, definitionUnit);

                DataHelper.TryGetValue(rasterData, DataKeys.Hvc, out RotationAngles hvc);
                rDef.RotationX = new Radian(hvc.X.Value);
                rDef.RotationY = new Radian(hvc.Y.Value);
                rDef.RotationZ = new Radian(hvc.Z.Value);
            }

            // A negative scale component marks a mirror on that axis; the magnitude is not kept,
            // matching WriteTo, which stores only 1 or -1.
            rDef.MirrorX = scale.x < 0;
            rDef.MirrorY = scale.y < 0;
            rDef.MirrorZ = scale.z < 0;

            return rDef;
        }

        /// <summary>
        /// Stores the definition under dataKey, converting millimetre lengths to the definition
        /// unit. Identity fields go under the sub-key built from DataKeys.Empty, the placement
        /// parameters directly under dataKey. Entries that do not apply to the current state are
        /// removed so Read does not pick up stale values.
        /// </summary>
        public static void WriteTo(DtaFilePointer targetFp, DataKey dataKey, RasterDefinition what)
        {
            DataKey calcDataKey = DataKey.concat(dataKey, DataKeys.Empty);
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "LABEL"), what.Label.ToFormattedLabel());
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "NAME"), what.Name);
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "INSUNIT"), what.DefinitionUnit);

            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "TYPE"), "RASTER");

            // A fresh GUID is written on every call, so each write gets a different value even
            // when nothing else changed.
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "VERS"), cpl.version());
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "VERSIONGUID"), Guid.NewGuid().ToString());
            
            DataHelper.SetValue(targetFp, DataKey.concat(calcDataKey, "OBJ"), what.LibraryObject);

            if (what.AssemblyDefinition != null)
            {
                // The link key is removed when no linked definition is set, so a stale link is not
                // read back by Read.
                DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "BGR"), what.AssemblyDefinition.AssemblyDefinitionId);
            }
            else
            {
                DataHelper.Remove(targetFp, DataKey.concat(dataKey, "BGR"));
            }

            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "DSTART"), ToDefinitionUnit(what.DistanceToStart, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "DEND"), ToDefinitionUnit(what.DistanceToEnd, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "DMIN"), ToDefinitionUnit(what.DistanceMinimum, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "DNORM"), ToDefinitionUnit(what.DistanceNominal, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "DCOLL"), ToDefinitionUnit(what.DistanceToNode, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "COLL"), ConvertNodeStatusBack(what.NodeStatus));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "APPL"), ConvertApplyBack(what.Apply));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "ALI"), ConvertAlignmentBack(what.Alignment));
            // FreeDistance is written as "CALC", the same as Raster; the DLIST entry written below
            // is what lets Read tell them apart.
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "ALLOC"), ConvertPositioningBack(what.Allocation));
            if (what.Allocation == PositioningType.FreeDistance)
            {
                // Distances are converted one by one into the definition unit; for example with
                // inches, 254 mm is stored as 10.
                targetFp.set(DataKey.concat(dataKey, "DLIST"), what.Distances.Select(d => ToDefinitionUnit(d, what.DefinitionUnit)).ToArray());
            }
            else
            {
                DataHelper.Remove(targetFp, DataKey.concat(dataKey, "DLIST"));
            }

            // NBR is stored only for a manual count; for an automatic count it is removed and Read
            // falls back to 1.
            if (what.ElemCountType == GeneratingType.Manual)
            {
                DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "IS_NBR"), 1);
                DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "NBR"), what.Nbr);
            }
            else
            {
                DataHelper.SetValue(targetFp, DataKey.concat(dataKey, "IS_NBR"), 0);
                DataHelper.Remove(targetFp, DataKey.concat(dataKey, "NBR"));
            }

            // Movement and rotation entries are removed so that Read takes the origin, angle and
            // scale branch instead of decomposing the local matrix.
            DataHelper.Remove(targetFp, DataKey.concat(dataKey, DataKeys.Mov));
            DataHelper.Remove(targetFp, DataKey.concat(dataKey, DataKeys.Rot));

            var origin = new Vector3d(
                ToDefinitionUnit(what.TranslationX, what.DefinitionUnit),
                ToDefinitionUnit(what.TranslationY, what.DefinitionUnit),
                ToDefinitionUnit(what.TranslationZ, what.DefinitionUnit));
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, DataKeys.Orig), origin);

            // Rotation angles are stored as raw radian values in a point, one per axis, which Read
            // takes back from the same key.
            var rotation = new Point3d(what.RotationX.Value, what.RotationY.Value, what.RotationZ.Value);
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, DataKeys.Hvc), rotation);

            // Mirroring is stored as a unit scale of 1 or -1 per axis, which Read turns back into
            // the three mirror flags.
            var scale = new Point3d(what.MirrorX ? -1 : 1, what.MirrorY ? -1 : 1, what.MirrorZ ? -1 : 1);
            DataHelper.SetValue(targetFp, DataKey.concat(dataKey, DataKeys.Scal), scale);
        }

        /// <summary>
        /// "CALC" and any unknown or missing value both map to Raster; Read may later turn Raster
        /// into FreeDistance when a distance list is present.
        /// </summary>
        private static PositioningType ConvertPositioning(string value)
        {
            switch (value)
            {
                case "START":
                    return PositioningType.Start;
                case "END":
                    return PositioningType.End;
                case "NODES":
                    return PositioningType.Node;
                case "CALC":
                    return PositioningType.Raster;
                default:
                    return PositioningType.Raster;
            }
        }

        /// <summary>
        /// Raster and FreeDistance share "CALC", so this mapping alone does not round-trip
        /// FreeDistance.
        /// </summary>
        private static string ConvertPositioningBack(PositioningType value)
        {
            switch (value)
            {
                case PositioningType.Start:
                    return "START";
                case PositioningType.End:
                    return "END";
                case PositioningType.Node:
                    return "NODES";
                case PositioningType.Raster:
                    return "CALC";
                case PositioningType.FreeDistance:
                    return "CALC";
                default:
                    return "CALC";
            }
        }

        /// <summary>
        /// Stored codes 1 to 3 select the apply target; 0, a missing value or any other number
        /// falls back to Profile.
        /// </summary>
        private static ApplyType ConvertApply(int value)
        {
            switch (value)
            {
                case 1:
                    return ApplyType.Profile;
                case 2:
                    return ApplyType.Panel;
                case 3:
                    return ApplyType.ProfileAndPanel;
                default:
                    return ApplyType.Profile;
            }
        }

        private static int ConvertApplyBack(ApplyType value)
        {
            switch (value)
            {
                case ApplyType.Profile:
                    return 1;
                case ApplyType.Panel:
                    return 2;
                case ApplyType.ProfileAndPanel:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Single-letter codes map to alignments; unknown or missing codes fall back to Start.
        /// </summary>
        private static AlignmentType ConvertAlignment(string value)
        {
            switch (value)
            {
                case "S":
                    return AlignmentType.Start;
                case "E":
                    return AlignmentType.End;
                case "M":
                    return AlignmentType.Middle;
                case "C":
                    return AlignmentType.Centered;
                case "Q":
                    return AlignmentType.EqualSegments;
                case "F":
                    return AlignmentType.DistanceLessThanNominalDistance;
                case "V":
                    return AlignmentType.StartEndDistanceVariable;
                default:
                    return AlignmentType.Start;
            }
        }

        /// <summary>
        /// Exact inverse of ConvertAlignment for every named alignment.
        /// </summary>
        private static string ConvertAlignmentBack(AlignmentType value)
        {
            switch (value)
            {
                case AlignmentType.Start:
                    return "S";
                case AlignmentType.End:
                    return "E";
                case AlignmentType.Middle:
                    return "M";
                case AlignmentType.Centered:
                    return "C";
                case AlignmentType.EqualSegments:
                    return "Q";
                case AlignmentType.DistanceLessThanNominalDistance:
                    return "F";
                case AlignmentType.StartEndDistanceVariable:
                    return "V";
                default:
                    return "S";
            }
        }

        /// <summary>
        /// Unknown or missing codes mean the node status is Ignore.
        /// </summary>
        private static NodeStatusType ConvertNodeStatus(string value)
        {
            switch (value)
            {
                case "N":
                    return NodeStatusType.Ignore;
                case "M":
                    return NodeStatusType.Move;
                case "D":
                    return NodeStatusType.Remove;
                case "P":
                    return NodeStatusType.Segments;
                default:
                    return NodeStatusType.Ignore;
            }
        }

        private static string ConvertNodeStatusBack(NodeStatusType value)
        {
            switch (value)
            {
                case NodeStatusType.Ignore:
                    return "N";
                case NodeStatusType.Move:
                    return "M";
                case NodeStatusType.Remove:
                    return "D";
                case NodeStatusType.Segments:
                    return "P";
                default:
                    return "N";
            }
        }

        /// <summary>
        /// Delegates the count entirely to Main.g_raster_calc for the given id and raw data; no
        /// RasterDefinition instance is involved.
        /// </summary>
        public static int GetElementCount(Ename barID, DataItem rasterData)
        {
            return Main.g_raster_calc(barID, rasterData);
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy, so only the Label is given a separate instance;
        /// the Distances list and AssemblyDefinition handle are shared with the original.
        /// </summary>
        internal RasterDefinition Copy()
        {
            RasterDefinition copiedRasterDefinition = this.MemberwiseClone() as RasterDefinition;
            copiedRasterDefinition.Label = new Label(copiedRasterDefinition.Label);
            return copiedRasterDefinition;
        }

        /// <summary>
        /// Splits a matrix into translation, rotation and mirror flags. The matrix translation is
        /// read as being in DefinitionUnit, so DefinitionUnit must be set before calling.
        /// </summary>
        internal void SetTransformation(Matrix3d transformation)
        {
            var matrix = new Matrix();
            matrix.SetTransformation(transformation);

            TranslationX = FromDefinitionUnit(matrix.Translation.x, this.DefinitionUnit);
            TranslationY = FromDefinitionUnit(matrix.Translation.y, this.DefinitionUnit);
            TranslationZ = FromDefinitionUnit(matrix.Translation.z, this.DefinitionUnit);
            RotationX = new Radian(matrix.RotationX.Value);
            RotationY = new Radian(matrix.RotationY.Value);
            RotationZ = new Radian(matrix.RotationZ.Value);

            this.MirrorX = matrix.MirrorX;
            this.MirrorY = matrix.MirrorY;
            this.MirrorZ = matrix.MirrorZ;
        }

        /// <summary>
        /// Inverse of SetTransformation: translations are converted back to the definition unit, so
        /// with inches a TranslationX of 25.4 mm appears as 1 in the result.
        /// </summary>
        public Matrix3d GetTransformation()
        {
            var matrix = new Matrix()
            {
                Translation = new Vector3d(
                    ToDefinitionUnit(TranslationX, this.DefinitionUnit),
                    ToDefinitionUnit(TranslationY, this.DefinitionUnit),
                    ToDefinitionUnit(TranslationZ, this.DefinitionUnit)),
                RotationX = new Radians(RotationX.Value),
                RotationY = new Radians(RotationY.Value),
                RotationZ = new Radians(RotationZ.Value),
                MirrorX = MirrorX,
                MirrorY = MirrorY,
                MirrorZ = MirrorZ
            };

            return matrix.Transformation;
        }

        /// <summary>
        /// Converts a millimetre length into the given unit through the platform converter, for
        /// example 100 mm to inches gives about 3.937.
        /// </summary>
        internal static double ToDefinitionUnit(Millimeter length, lUnit defUnit)
        {
            double value = 0;
            Main.acad_unit_cv(length.Value, lUnit.acUnitMillimeter, defUnit, ref value);
            return value;
        }

        /// <summary>
        /// Converts a value given in the given unit into millimetres, for example 2 inches becomes
        /// 50.8 mm; with millimetres as the unit the value is unchanged.
        /// </summary>
        internal static Millimeter FromDefinitionUnit(double length, lUnit defUnit)
        {
            double value = 0;
            Main.acad_unit_cv(length, defUnit, lUnit.acUnitMillimeter, ref value);
            return new Millimeter(value);
        }
    }
}
