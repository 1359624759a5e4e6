using System.Linq;

using Cpl_Net;

using NetBase.Model.Bar;
using NetBase.Model.Bar.Interfaces;
using NetBase.Model.General;

namespace QuavaNorSharp.Models.BarDefEditor
{
    /// <summary>
    /// Reads and writes the bar definition the bar definition editor edits, kept in the data of
    /// the drawing's BAR object: the definition's own values at the root, one entry per part under
    /// the part's key. A definition whose parts are of a kind the editor does not know (kept by
    /// the classic editor) is not supported.
    /// Written for this part: the first commit names it (BarDefEditorCmd) but holds it nowhere;
    /// its members are those its callers use, its layout follows AsmDefReader's.
    /// </summary>
    public class BarDefReader
    {
        private const string _TypePart = "PART";
        private const string _TypeContour = "CONTOUR";
        private const string _TypeAxis = "AXIS";

        private static readonly DataKey _KeyType = new DataKey("TYPE");
        private static readonly DataKey _KeyName = new DataKey("NAME");
        private static readonly DataKey _KeyLabel = new DataKey("LABEL");
        private static readonly DataKey _KeyItemNumber = new DataKey("ITEMNR");
        private static readonly DataKey _KeySupplier = new DataKey("SUPPLIER");
        private static readonly DataKey _KeyUnit = new DataKey("UNIT");
        private static readonly DataKey _KeyMaterial = new DataKey("MATERIAL");
        private static readonly DataKey _KeyCut = new DataKey("CUT");
        private static readonly DataKey _KeyLabelSource = new DataKey("LABEL_SOURCE");
        private static readonly DataKey _KeyEvaluateInList = new DataKey("LIST");
        private static readonly DataKey _KeyCrossSection = new DataKey("CROSS_SECTION");
        private static readonly DataKey _KeyMachining = new DataKey("MACHINING");
        private static readonly DataKey _KeyExtends = new DataKey("EXTENDS");
        private static readonly DataKey _KeyContour = new DataKey("CONTOUR");
        private static readonly DataKey _KeyCutContour = new DataKey("CUT_CONTOUR");
        private static readonly DataKey _KeySimplified = new DataKey("SIMPLIFIED");
        private static readonly DataKey _KeyTranslation = new DataKey("TRANSLATION");
        private static readonly DataKey _KeyRotation = new DataKey("ROTATION");
        private static readonly DataKey _KeyScale = new DataKey("SCALE");

        private static DataKey Key(string part, DataKey field) => DataKey.concat(new DataKey(part), field);

        public BarDefReader(Ename source)
        {
            Source = source;
        }

        /// <summary>The BAR object holding the definition.</summary>
        public Ename Source { get; }

        /// <summary>
        /// Only an entity with a closed outline that is no bar itself can become a part.
        /// </summary>
        public static bool CanAddToBarDefinition(Ename e)
        {
            if (Ename.isNullOrEmpty(e) || Main.barType(e) || Main.normBarType(e))
                return false;
            var outline = Main.gEVl(e, false);
            return outline != null && outline.isClosed();
        }

        /// <summary>
        /// Reads the definition; a part of unknown kind throws BarDefinitionNotSupportedException.
        /// A BAR object without data gives an empty definition in the drawing's unit.
        /// </summary>
        public BarDef ReadFromSource()
        {
            var definition = new BarDef();
            using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kRead, Source))
            {
                definition.DefinitionUnit = fp.TryGetValue(_KeyUnit, out lUnit unit) ? unit : Main.acad_insunit();
                if (fp.TryGetValue(_KeyName, out string name))
                    definition.Name = name;
                if (fp.TryGetValue(_KeyLabel, out string label))
                    definition.ParseFormattedLabel(label);
                if (fp.TryGetValue(_KeyItemNumber, out string itemNumber))
                    definition.ItemNumber = itemNumber;
                if (fp.TryGetValue(_KeySupplier, out string supplier))
                    definition.Supplier = supplier;

                var keys = new object[] { };
                fp.dir(default, ref keys);
                foreach (var key in keys.OfType<string>().Where(k => !string.IsNullOrWhiteSpace(k)))
                {
                    definition.AddPart(ReadPart(fp, key, definition.DefinitionUnit), key);
                }
            }
            return definition;
        }

        private static IBarPartDef ReadPart(DtaFilePointer fp, string key, lUnit unit)
        {
            fp.TryGetValue(Key(key, _KeyType), out string type);
            BarPartBase part;
            switch (type)
            {
                case _TypePart:
                    part = new BarPartDef(key, unit);
                    break;
                case _TypeContour:
                    part = new BarContourPart(key, unit);
                    break;
                case _TypeAxis:
                    part = new BarAxisPart(key, unit);
                    break;
                default:
                    throw new BarDefinitionNotSupportedException($"part {key} of kind {type} not supported");
            }

            // Contour parts keep their label source fixed and refuse any other; labels are read
            // only into parts whose label can be edited.
            if (fp.TryGetValue(Key(key, _KeyLabelSource), out int labelSource) && part.LabelSource != (LabelSource)labelSource)
                part.LabelSource = (LabelSource)labelSource;
            if (fp.TryGetValue(Key(key, _KeyLabel), out string label) && part.CanEditLabel())
                part.ParseFormattedLabel(label);
            if (fp.TryGetValue(Key(key, _KeyItemNumber), out string itemNumber) && !(part is BarAxisPart))
                part.ItemNumber = itemNumber;
            if (fp.TryGetValue(Key(key, _KeyMaterial), out string material) && part.IsMaterialEditable)
                part.Material = material;
            if (fp.TryGetValue(Key(key, _KeyCut), out CutClass cut))
                part.Cut = cut;
            if (fp.TryGetValue(Key(key, _KeyEvaluateInList), out bool evaluateInList))
                part.EvaluateInList = evaluateInList;
            if (fp.TryGetValue(Key(key, _KeyCrossSection), out bool crossSection))
                part.DisplayInCrossSection = crossSection;
            if (fp.TryGetValue(Key(key, _KeyMachining), out bool machining))
                part.UseAsMachining = machining;
            if (fp.TryGetValue(Key(key, _KeyExtends), out string extends))
                part.ExtendedPartId = extends;

            Vertex3Array contour = null;
            if (fp.get(Key(key, _KeyContour), ref contour) && !(part is BarAxisPart))
                part.Contour = contour;
            Vertex2Array cutContour = null;
            if (fp.get(Key(key, _KeyCutContour), ref cutContour) && !(part is BarAxisPart))
                part.CutContour = cutContour;
            Vertex3Array simplified = null;
            if (fp.get(Key(key, _KeySimplified), ref simplified) && !(part is BarAxisPart))
                part.SimplifiedContour = simplified;

            if (fp.TryGetValue(Key(key, _KeyTranslation), out Vector3d translation) && translation != null)
                part.Translation = translation;
            if (fp.TryGetValue(Key(key, _KeyRotation), out Radians rotation))
                part.Rotation = rotation;
            if (fp.TryGetValue(Key(key, _KeyScale), out Point3d scale) && scale != null)
                part.Scale = scale;
            return part;
        }

        /// <summary>
        /// Writes the definition back; entries of parts the definition no longer holds are
        /// removed.
        /// </summary>
        public void WriteToSource(BarDef definition)
        {
            using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source))
            {
                fp.SetValue(_KeyUnit, definition.DefinitionUnit);
                fp.SetValue(_KeyName, definition.Name);
                fp.SetValue(_KeyLabel, definition.ToFormattedLabel());
                fp.SetValue(_KeyItemNumber, definition.ItemNumber);
                fp.SetValue(_KeySupplier, definition.Supplier);

                var keys = new object[] { };
                fp.dir(default, ref keys);
                foreach (var key in keys.OfType<string>())
                {
                    if (!string.IsNullOrWhiteSpace(key) && !definition.Parts.ContainsKey(key))
                        fp.Remove(new DataKey(key));
                }

                foreach (var pair in definition.Parts)
                {
                    WritePart(fp, pair.Key, pair.Value);
                }
            }
        }

        private static void WritePart(DtaFilePointer fp, string key, IBarPartDef part)
        {
            string type = part is BarContourPart ? _TypeContour : part is BarAxisPart ? _TypeAxis : _TypePart;
            fp.SetValue(Key(key, _KeyType), type);
            fp.SetValue(Key(key, _KeyLabelSource), (int)part.LabelSource);
            fp.SetValue(Key(key, _KeyLabel), part.ToFormattedLabel());
            fp.SetValue(Key(key, _KeyItemNumber), part.ItemNumber);
            fp.SetValue(Key(key, _KeyMaterial), part.Material);
            fp.SetValue(Key(key, _KeyCut), part.Cut);
            fp.SetValue(Key(key, _KeyEvaluateInList), part.EvaluateInList);
            fp.SetValue(Key(key, _KeyCrossSection), part.DisplayInCrossSection);
            fp.SetValue(Key(key, _KeyMachining), part.UseAsMachining);
            fp.SetValue(Key(key, _KeyExtends), part.ExtendedPartId);
            fp.set(Key(key, _KeyContour), part.Contour);
            fp.set(Key(key, _KeyCutContour), part.CutContour);
            fp.set(Key(key, _KeySimplified), part.SimplifiedContour);
            fp.SetValue(Key(key, _KeyTranslation), part.Translation);
            fp.SetValue(Key(key, _KeyRotation), part.Rotation);
            fp.SetValue(Key(key, _KeyScale), part.Scale);
        }

        /// <summary>
        /// Drops the stored definition, so the next read starts from an empty one (a new bar in
        /// place of one the editor cannot show).
        /// </summary>
        public void Reset()
        {
            using (var fp = DtaFilePointer.open(DtaType.ent, DtaFilePointer.kReadWrite, Source))
            {
                var keys = new object[] { };
                fp.dir(default, ref keys);
                foreach (var key in keys)
                {
                    fp.set(key, null);
                }
            }
        }
    }
}
