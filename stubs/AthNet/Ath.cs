// Stand-in for Ath_Net.Ath, the kernel's program functions used from .NET: presets, favourites,
// object orders and labels kept in the configuration tree; info texts; new records of the project
// tree; the other project attachments, exports and LogiKal functions that need the native core
// answer that nothing was done.
using System;
using System.Collections.Generic;
using System.Linq;
using Cpl_Net;

namespace Ath_Net
{
    public static partial class Ath
    {
        // ---- presets and favourites (configuration tree) ---------------------------------------

        /// <summary>Keeps the data as the preset of the object type.</summary>
        public static bool ObjPresetSave(string type, DataItem data) { return Main.cfgSet(new object[] { "*PRESET*", type }, data == null ? null : new DataItem(data)); }

        /// <summary>Removes the type's preset; 1 when there was one, 0 otherwise.</summary>
        public static int ObjPresetRem(string type)
        {
            if (Main.cfgGet(new object[] { "*PRESET*", type }) == null) return 0;
            Main.cfgSet(new object[] { "*PRESET*", type }, null);
            return 1;
        }

        /// <summary>Removes the leader preset of the subtype.</summary>
        public static int LdrEditPresetRem(string subtype) { return ObjPresetRem("LDR_" + subtype); }

        /// <summary>Saves the dialog's current settings (the type's edit buffer *EDIT*/type) as a favourite.</summary>
        public static bool FavSave(string type, long hWnd)
        {
            DataItem cur = Main.cfgGet(new object[] { "*EDIT*", type });
            return cur != null && Main.cfgSet(new object[] { "*FAV*", type }, cur);
        }

        /// <summary>Copies the type's favourite back into its edit buffer; false when there is none.</summary>
        public static bool FavRestore(string type, long hWnd)
        {
            DataItem fav = Main.cfgGet(new object[] { "*FAV*", type });
            return fav != null && Main.cfgSet(new object[] { "*EDIT*", type }, fav);
        }

        // ---- orders and labels ------------------------------------------------------------------

        /// <summary>The order (ORDER) of the object data.</summary>
        public static bool objOrderGet(ref string order, DataItem obj)
        {
            string o = null;
            if (obj == null || !obj.get("ORDER", ref o)) return false;
            order = o;
            return true;
        }

        /// <summary>The order kept for a key.</summary>
        public static bool objOrderGet(string key, ref string order) { return Main.cfgGet(new object[] { "*ORDER*", key }, ref order); }
        public static bool objOrderSet(string key, string order) { return Main.cfgSet(new object[] { "*ORDER*", key }, order); }
        public static bool objOrderSave(string key, string order) { return objOrderSet(key, order); }
        public static bool prodOrderGet(string key, ref string order) { return Main.cfgGet(new object[] { "*PRODORDER*", key }, ref order); }

        /// <summary>The order menu: no menu can open here, so the object keeps its order.</summary>
        public static string objOrderMenu(DataItem obj)
        {
            string order = "";
            objOrderGet(ref order, obj);
            return order;
        }

        /// <summary>The label of the object data: its LABEL, else its name (BEZ), else its type (TYP).</summary>
        public static string ObjLabel(DataItem obj) { return ObjLabel(obj, null); }
        public static string ObjLabel(DataItem obj, string key)
        {
            if (obj == null) return "";
            string s = null;
            foreach (string k in new[] { key, "LABEL", "BEZ", "TYP" })
                if (!string.IsNullOrEmpty(k) && obj.get(k, ref s) && !string.IsNullOrEmpty(s)) return s;
            return "";
        }

        // ---- info texts ---------------------------------------------------------------------------

        /// <summary>The info text kept for a key (*INFO*), empty when there is none.</summary>
        public static string infoText(string key)
        {
            string s = "";
            Main.cfgGet(new object[] { "*INFO*", key }, ref s);
            return s ?? "";
        }

        /// <summary>Shows the info text (no viewer here) and gives it back.</summary>
        public static string infoTextView(string key) { return infoText(key); }

        // ---- images -------------------------------------------------------------------------------

        /// <summary>Preview of a norm prototype: the geometry its data holds.</summary>
        public static GdxInterface gdx_image_norm_prototype(string prototype, DataItem parent) { return Main.gdx_image_obj(parent, null); }

        // ---- panels ---------------------------------------------------------------------------------

        /// <summary>The seal widths of seal number snr in the panel data (SEAL/snr, a list of numbers).</summary>
        public static double[] panelSealInit(int snr, DataItem panel)
        {
            double[] r = new double[0];
            if (panel != null) panel.get(new object[] { "SEAL", snr }, ref r);
            return r;
        }

        /// <summary>The seal data of edge vxr of a panel: the panel's SN/vxr entry, merged over slim.</summary>
        public static DataItem c3dPanelSnData(DtaFilePointer panel, int vxr, DataItem slim)
        {
            DataItem r = slim == null ? new DataItem() : new DataItem(slim);
            DataItem sn = panel?.get(new object[] { "SN", vxr });
            if (sn != null) r.mergeFrom(sn);
            return r;
        }

        /// <summary>The sources of the scord (cross-section) library kept in the configuration.</summary>
        public static DataItem scordScources() { return Main.cfgGet(new object[] { "*SCORD*", "SOURCES" }) ?? new DataItem(); }

        // ---- project tree (native core) -----------------------------------------------------------

        // A new project is a record of the drawing's BUILD_PROJECT keyed by a new UUID, a lot, group or
        // item a record of BUILD_LOT, BUILD_GROUP or BUILD_ITEM under the next free key; each is typed in
        // its "" entry, links its parent as TOP and is listed in the parent's SUB (a lot) or EL list;
        // a group keeps its PROJECT. Projects, lots and groups are named as the next free "<kind> n"
        // beside their siblings, an item counts once (NBR 1).

        public static Ename buildAttachProject()
        {
            return buildAttachNew("BUILD_PROJECT", Main.strUuidCreate(), "PROJECT", null, Main.msgGet("ATH_BUILD_023", "Auftrag"),
                Main.dictDir("BUILD_PROJECT").Select(k => Main.dictObj(new[] { "BUILD_PROJECT", k })));
        }

        public static Ename buildAttachLot(Ename target) { return buildAttachNew("BUILD_LOT", "*U", "LOT", target, Main.msgGet("ATH_BUILD_033", "Teilauftrag"), null); }
        public static Ename buildAttachGroup(Ename target) { return buildAttachNew("BUILD_GROUP", "*U", "GROUP", target, Main.msgGet("ATH_BUILD_052", "Gruppe"), null); }
        public static Ename buildAttachItem(Ename target) { return buildAttachNew("BUILD_ITEM", "*U", "ITEM", target, null, null); }

        private static Ename buildAttachNew(string dict, string key, string type, Ename target, string kind, IEnumerable<Ename> siblings)
        {
            if (type != "PROJECT" && Ename.isNullOrEmpty(target)) return null;
            string list = type == "LOT" ? "SUB" : "EL";
            var top = type == "PROJECT" ? null : DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, target);
            var children = new Ename[0];
            top?.get(list, ref children);
            Ename record = new Ename();
            if (!Main.dictXRec(ref record, new[] { dict, key }, true)) return null;
            var fp = DtaFilePointer.open(DtaType.Project, DtaFilePointer.kReadWrite, record);
            fp.set(new object[] { "", "TYPE" }, type);
            fp.set(new object[] { "", "CREATE" }, DateTime.Now);
            fp.set(new object[] { "", "CHANGE" }, DateTime.Now);
            if (kind != null)
            {
                var names = new HashSet<string>((siblings ?? children).Select(e =>
                {
                    string n = "";
                    DtaFilePointer.open(DtaType.Project, DtaFilePointer.kRead, e)?.get("NAME", ref n);
                    return n;
                }));
                int i = 1;
                while (names.Contains(kind + " " + i)) i++;
                fp.set("NAME", kind + " " + i);
            }
            else fp.set("NBR", 1);
            if (top != null)
            {
                fp.set("TOP", target);
                if (type == "GROUP") fp.set("PROJECT", Main.buildObjProject(target));
                top.set(list, children.Concat(new[] { record }).ToArray());
                DtaFilePointer.close(ref top);
            }
            DtaFilePointer.close(ref fp);
            return record;
        }

        public static Ename buildAttachAdd(Ename item) { return null; }
        public static bool buildAttachEdit(Ename item) { return false; }
        public static bool barCutlineMenu() { return false; }

        // ---- exports and solids (native modeller) -------------------------------------------------

        public static bool exportFile(Ename obj, ExportType type) { return type == ExportType.CUT_XML_ALL && ExportCutXml(obj); }
        public static bool exportSATEasySheet(Ename obj) { return false; }
        public static bool exportSTEPEasySheet(Ename obj) { return false; }
        public static bool BgrSolidBar(Ename bgr) { return false; }

        // ---- LogiKal link (not installed here) ----------------------------------------------------

        public static bool LogiArxLoad() { return false; }
        public static Ename[][] LogiElemRef(Ename[] elems) { return (elems ?? new Ename[0]).Select(e => new Ename[0]).ToArray(); }
        public static string LogiElemType(Ename elem) { return null; }
    }
}
