// Stand-in for the kernel's reading of the drawing's tables through the host: layers (colour and
// line type), layouts, dimension styles, blocks (external references) and the table walk tblNext.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Cpl_Net
{
    public static partial class Main
    {
        private static IEnumerable<SymbolTableRecord> TableRecords(ObjectId tableId)
            => Obj(tableId) is SymbolTable t ? t.Cast<ObjectId>().Select(id => Obj(id) as SymbolTableRecord).Where(r => r != null) : new SymbolTableRecord[0];

        private static LayerTableRecord Layer(string name)
            => Dwg == null || string.IsNullOrEmpty(name) ? null : TableRecords(Dwg.LayerTableId).OfType<LayerTableRecord>().FirstOrDefault(l => string.Equals(l.Name, name, System.StringComparison.OrdinalIgnoreCase));

        private static LayerProp ToLayerProp(LayerTableRecord l)
        {
            var p = new LayerProp { color = l.Color.ColorIndex };
            p.name(l.Name);
            p.lineType((Obj(l.LinetypeObjectId) as SymbolTableRecord)?.Name ?? "");
            return p;
        }

        /// <summary>The colour of the layer; false, colour unchanged, where the drawing has no such layer.</summary>
        public static bool layerColor(ref Color color, string layer)
        {
            var l = Layer(layer);
            if (l == null) return false;
            color = new Color(l.Color.ColorIndex);
            return true;
        }

        /// <summary>The drawing's layers; false where it has none.</summary>
        public static bool layerGet(ref LayerProp[] layers)
        {
            layers = Dwg == null ? new LayerProp[0] : TableRecords(Dwg.LayerTableId).OfType<LayerTableRecord>().Select(ToLayerProp).ToArray();
            return layers.Length > 0;
        }

        /// <summary>The layers of the drawing file (a template or prototype); false where it cannot be read.</summary>
        public static bool layerGet(string file, ref LayerProp[] layers)
        {
            if (string.IsNullOrEmpty(file) || !System.IO.File.Exists(file)) return false;
            using (var db = new Database(false, true))
            {
                try { db.ReadDwgFile(file, FileOpenMode.OpenForReadAndAllShare, true, ""); }
                catch (Autodesk.AutoCAD.Runtime.Exception) { return false; }
                layers = TableRecords(db.LayerTableId).OfType<LayerTableRecord>().Select(ToLayerProp).ToArray();
            }
            return true;
        }

        public static bool layerPropGet(string layer, ref LayerProp prop)
        {
            var l = Layer(layer);
            if (l == null) return false;
            prop = ToLayerProp(l);
            return true;
        }

        /// <summary>The names of the drawing's layouts (model space first).</summary>
        public static void acad_layouts(ref string[] names)
        {
            var db = Dwg;
            names = db == null ? new string[0] : Obj(db.LayoutDictionaryId) is DBDictionary d
                ? d.Cast<DBDictionaryEntry>().Select(e => Obj(e.Value) as Layout).Where(l => l != null).OrderBy(l => l.TabOrder).Select(l => l.LayoutName).ToArray()
                : new string[0];
        }

        /// <summary>The names of the drawing's dimension styles.</summary>
        public static string[] acad_dimstyles(bool all)
            => Dwg == null ? new string[0] : TableRecords(Dwg.DimStyleTableId).Select(r => r.Name).Where(n => all || !n.Contains("|")).ToArray();

        /// <summary>Whether the block is an external reference.</summary>
        public static bool blkIsXref(string block)
            => Dwg != null && !string.IsNullOrEmpty(block) && TableRecords(Dwg.BlockTableId).OfType<BlockTableRecord>().Any(b => string.Equals(b.Name, block, System.StringComparison.OrdinalIgnoreCase) && b.IsFromExternalReference);

        private static readonly Dictionary<string, int> _tblPos = new Dictionary<string, int>(System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The next record of the drawing's table (LAYER, LTYPE, STYLE, DIMSTYLE, BLOCK, UCS, VIEW,
        /// APPID, VPORT) as a DataItem with NAME (and for layers COLOR and LTYPE); `rewind` starts
        /// at the first. Null after the last.
        /// </summary>
        public static DataItem tblNext(string table, bool rewind)
        {
            var id = TableId(table);
            if (id.IsNull) return null;
            if (rewind || !_tblPos.ContainsKey(table)) _tblPos[table] = 0;
            var rec = TableRecords(id).Skip(_tblPos[table]).FirstOrDefault();
            if (rec == null) return null;
            _tblPos[table]++;
            var d = new DataItem();
            d.set("NAME", rec.Name);
            if (rec is LayerTableRecord l)
            {
                d.set("COLOR", (int)l.Color.ColorIndex);
                d.set("LTYPE", (Obj(l.LinetypeObjectId) as SymbolTableRecord)?.Name ?? "");
            }
            return d;
        }

        /// <summary>The record of that name in the drawing's table; an empty name where there is none.</summary>
        public static Ename tblObjName(string table, string name)
        {
            var rec = TableRecords(TableId(table)).FirstOrDefault(r => string.Equals(r.Name, name, System.StringComparison.OrdinalIgnoreCase));
            return rec == null ? new Ename() : new Ename(rec.ObjectId);
        }

        private static ObjectId TableId(string table)
        {
            var db = Dwg;
            if (db == null || table == null) return ObjectId.Null;
            ObjectId id;
            switch (table.ToUpperInvariant())
            {
                case "LAYER": id = db.LayerTableId; break;
                case "LTYPE": id = db.LinetypeTableId; break;
                case "STYLE": id = db.TextStyleTableId; break;
                case "DIMSTYLE": id = db.DimStyleTableId; break;
                case "BLOCK": id = db.BlockTableId; break;
                case "UCS": id = db.UcsTableId; break;
                case "VIEW": id = db.ViewTableId; break;
                case "APPID": id = db.RegAppTableId; break;
                case "VPORT": id = db.ViewportTableId; break;
                default: return ObjectId.Null;
            }
            return id;
        }
    }
}
