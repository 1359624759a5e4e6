/*
 * Builds the display image of one element into a Gdx display list. cpl_dcl_image_elem calculates
 * the element's geometry and reads drawing options from parm. It then resolves colours for the
 * standard, frame, sash and symbol layers and draws four groups in order: tagged vertex lists,
 * plain keyed lists, axis lists and symbol lists. image_elem_vl picks the colour mode, flags and
 * colour for one list, while the two filter methods regroup the tagged lists by axis key and by
 * symbol alias. cpl_dcl_image_elem_interface and cpl_gdx_image_elem_profiles wrap this drawing for
 * a standalone interface and for calculated profiles.
 */
namespace QuavaNorSharp.Dialoge
{
    using Cpl_Net;
    using System;
    using static Cpl_Net.Main;
    using QuavaNorSharp.VMs.GdxFolder;
    using QuavaNorSharp.Basics;
    using NetBase.GdxFolder;

    public partial class ElemDlg : CplForm
    {
        /// <summary>
        /// Draws nothing when obj is null or elemCalc fails. Options are read from parm only when
        /// it is a directory; otherwise every option keeps the default set below.
        /// </summary>
        public static void cpl_dcl_image_elem(Gdx gdx, DataItem obj, DataItem parm)
        {
            if (obj == null) { return; }

            // get data
            DataItem elem = new DataItem();
            Vertex3ArrayEx vars = new Vertex3ArrayEx();
            if (!elemCalc(obj, ref elem, ref vars)) { return; }
            elemCalcSet(elem, vars);

            Matrix3d mtx = new Matrix3d();
            // Empty arrays rather than null, so the Length checks and joins below work when parm
            // lacks ACT, AXIS_COLIN or FIELD.
            string[] act = new string[] { };
            int? axis = null;
            string[] axis_colin = new string[] { };
            string[] field = new string[] { };
            Gdx.color cmode = Gdx.color.STD;
            if (parm != null && parm.isDir())
            {
                parm.get("MTX", ref mtx);
                parm.get("ACT", ref act);
                parm.get("AXIS", ref axis);
                parm.get("AXIS_COLIN", ref axis_colin);
                parm.get("FIELD", ref field);
                int i = 0;
                // CMODE is stored as an int and cast to Gdx.color; when it is absent the mode
                // stays STD.
                if (parm.get("CMODE", ref i)) { cmode = (Gdx.color)i; }
            }
            // The act path is joined with backslashes, e.g. {"A","B"} gives "A\B"; an empty act
            // gives "". This key is compared with list sub-paths to mark the active part.
            string skey = act.Length > 0 ? act[0] : "";
            for (int i = 1; i < act.Length; i++) { skey += "\\" + act[i]; }
            // The field path is joined the same way and compared with FIELD sub-paths to decide
            // selectability.
            string skey0 = field.Length > 0 ? field[0] : "";
            for (int i = 1; i < field.Length; i++) { skey0 += "\\" + field[i]; }

            // Layer names default to "0"; frame, sash and symbol names are overwritten from the
            // object or the configuration.
            string key = "0";
            string frame = "0";
            string sash = "0";
            string symb = "0";
            Color col = new Color();
            Color col_frame = new Color();
            Color col_sash = new Color();
            Color col_symb = new Color();

            int li = 0;
            // layerColor is tried first; only when it returns false is a colour index taken from
            // parm STYLE\LAYER\<layer>\color. li is reused for all four lookups, but it is applied
            // only right after a successful get.
            if (!layerColor(ref col, key) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", key, (int)EntColor.Typ.color }, ref li))
            {
                col.setColorIndex(li);
            }
            // The frame layer comes from the object's PART_FRAME, else from config
            // *ELEM*\PART_FRAME, else stays "0"; sash and symbol follow the same pattern.
            if (!obj.get("PART_FRAME", ref frame)) { cfgGet(new object[] { "*ELEM*", "PART_FRAME" }, ref frame); }
            if (!layerColor(ref col_frame, frame) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", frame, (int)EntColor.Typ.color }, ref li))
            {
                col_frame.setColorIndex(li);
            }
            if (!obj.get("PART_SASH", ref sash)) { cfgGet(new object[] { "*ELEM*", "PART_SASH" }, ref sash); }
            if (!layerColor(ref col_sash, sash) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", sash, (int)EntColor.Typ.color }, ref li))
            {
                col_sash.setColorIndex(li);
            }
            if (!obj.get("PART_SYMBOL", ref symb)) { cfgGet(new object[] { "*ELEM*", "PART_SYMBOL" }, ref symb); }
            if (!layerColor(ref col_symb, symb) && parm != null && parm.isDir() && parm.get(new object[] { "STYLE", "LAYER", symb, (int)EntColor.Typ.color }, ref li))
            {
                col_symb.setColorIndex(li);
            }

            // Each tagged list's string has the form "<kind>\<sub-path>" and is split at the first
            // backslash, e.g. "FRAME\A\B" gives key0 "FRAME" and skey2 "A\B". The string must
            // contain a backslash, because Remove(-1) throws.
            for (int l = 0; l < vars.len(); l++)
            {
                Vertex2ArrayEx vlla = vars.getVertex2ArrayEx(l);
                for (int i = 0; i < vlla.len(); i++)
                {
                    VertexArrayEx vlla0 = vlla.getVertexArrayEx(i);
                    VertexArray vl = vlla0.getVl();
                    if (vl.len() <= 0) { continue; }
                    string f = vlla0.getStr();
                    int pos = f.IndexOf("\\");
                    string key0 = f.Remove(pos);
                    string skey2 = f.Substring(pos + 1);
                    // Argument order matters: the act key goes in as skey0, the field key as
                    // field0, and the list's own sub-path as skey.
                    image_elem_vl(gdx, skey, skey0, axis, cmode, mtx, col, col_frame, col_sash, vl, key0, skey2);
                }
            }

            object[] keys = new object[] { };
            // Only string keys with non-empty lists are drawn. They get an empty sub-path, so they
            // can reach SEL_2 only when the act key is also empty.
            if (elem != null && elem.isDir()) { elem.getKeyList(ref keys); }
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i].GetType() != typeof(string)) { continue; }
                VertexArray vl = new VertexArray();
                if (!elem.get(keys[i], ref vl) || vl.len() <= 0) { continue; }
                string key0 = (string)keys[i];
                image_elem_vl(gdx, skey, skey0, axis, cmode, mtx, col, col_frame, col_sash, vl, key0, "");
            }

            // Axis lists are drawn only when an axis number was given and act is non-empty. Under
            // the active act key, the chosen axis gets SEL_2 and axes named in axis_colin
            // (compared as strings) get SEL_3; every other list is FURN, always drawn with colour
            // index 7.
            if (axis != null && act.Length > 0)
            {
                DataItem axi = cpl_elem_axis_filter(vars);
                object[] keys0 = new object[] { };
                if(axi != null && axi.isDir()) { axi.getKeyList(ref keys0); }
                for (int i = 0; i < keys0.Length; i++)
                {
                    object key0 = keys0[i];
                    DataItem dta0 = axi.get(new DataKey(keys0[i]));
                    object[] keys1 = new object[] { };
                    dta0.getKeyList(ref keys1);
                    for (int l = 0; l < keys1.Length; l++)
                    {
                        object key1 = keys1[l];
                        VertexArray vl = new VertexArray();
                        if (!dta0.get(key1, ref vl) || vl.len() <= 0) { continue; }
                        // A list of a single vertex whose bulgLen is zero is skipped.
                        if (vl.len() == 1 && vl.getVertex(0).bulgLen() == 0) { continue; }
                        Gdx.color cmode2;
                        if (key0.GetType() == typeof(string) && skey == (string)key0 &&  key1.GetType() == typeof(int) && axis == (int)key1)
                        {
                            cmode2 = Gdx.color.SEL_2;
                        }
                        else if (key0.GetType() == typeof(string) && skey == (string)key0 && key1.GetType() == typeof(int) && axis_colin.Contains(((int)key1).ToString()))
                        {
                            cmode2 = Gdx.color.SEL_3;
                        }
                        else
                        {
                            cmode2 = Gdx.color.FURN;
                        }
                        Color col2 = new Color();
                        col2.setColorIndex(7);
                        gdx.imageVl(null, AthGdxBasics.flag_make(0, cmode2), vl, col2, mtx);
                    }
                }
            }

            // Symbol lists are grouped per alias. vl2 is transformed by mtx in place, so imageVl
            // gets no matrix here; the alias equal to the act key is drawn as SEL_2 when act is
            // non-empty.
            DataItem symb2 = cpl_elem_symbol_filter(vars, obj);
            object[] keys2 = new object[] { };
            if (symb2 != null && symb2.isDir()) { symb2.getKeyList(ref keys2); }
            for (int i = 0; i < keys2.Length; i++)
            {
                object key0 = keys2[i];
                Vertex2Array vl2 = new Vertex2Array();
                if (!symb2.get(key0, ref vl2) || vl2.len() <= 0) { continue; }
                Gdx.color cmode2 = act.Length > 0 && key0.GetType() == typeof(string) && (string)key0 == skey ? Gdx.color.SEL_2 : cmode;
                vl2.transformBy(mtx);
                for (int l = 0; l < vl2.len(); l++)
                {
                    VertexArray vl3 = vl2.getVertexArray(l);
                    if (vl3.len() <= 0) { continue; }
                    gdx.imageVl(null, AthGdxBasics.flag_make(0, cmode2), vl3, col_symb);
                }
            }
        }

        /// <summary>
        /// Kinds in the skip list are not drawn here; axis and symbol lists are drawn by the
        /// caller's own loops. The mode is SEL for FIELD, otherwise SEL_1 whenever an axis is set,
        /// otherwise SEL_2 when the act key is non-empty and equals the sub-path, otherwise cmode0.
        /// </summary>
        private static void image_elem_vl(Gdx gdx,
            string skey0, string field0, int? axis, Gdx.color cmode0,
            Matrix3d mtx0, Color clr_std, Color clr_frame, Color clr_sash,
            VertexArray vl, string key, string skey)
        {
            if (new string[] { "AXIS", "ACHSE", "FRM_EXT", "FLD_EXT", "ERROR", "SYMBOL" }.Contains(key)) { return; }
            Gdx.color cmode_vl = key == "FIELD" ? Gdx.color.SEL : axis != null ? Gdx.color.SEL_1 : skey0.Length > 0 && skey0 == skey ? Gdx.color.SEL_2 : cmode0;
            uint flag = AthGdxBasics.flag_make(0, cmode_vl);
            // FIELD lists become unselectable unless their sub-path equals the field path, or an
            // axis is set and the act key equals the sub-path. Example: field "F1", sub-path "F2",
            // no axis gives UNSELECTABLE.
            if (key == "FIELD" && field0 != skey && !(axis != null && skey0 == skey))
            {
                setBits(ref flag, (uint)(Gdx.flag.UNSELECTABLE));
            }
            // FRAME lists use the frame colour and SASH lists the sash colour; every other kind
            // uses the standard colour.
            Color col = key == "FRAME" ? clr_frame : key == "SASH" ? clr_sash : clr_std;
            gdx.imageVl(null, flag, vl, col, mtx0);
        }

        /// <summary>
        /// Returns null when the drawing produced no entries (lenGet is 0), otherwise an interface
        /// holding the display list.
        /// </summary>
        public static GdxInterface cpl_dcl_image_elem_interface(
            DataItem obj, DataItem parm)
        {
            GdxInterface gdxint = null;
            Gdx gdx = new Gdx();
            cpl_dcl_image_elem(gdx, obj, parm);
            if (gdx.lenGet() > 0)
            {
                gdxint = new GdxInterface();
                gdxint.setDisplayList(gdx.getDisplayList());
            }
            return gdxint;
        }

        /// <summary>
        /// Collects lists whose string starts with "AXIS\", keyed by the rest of the string plus
        /// the list's int data. Example: "AXIS\A\B" with data 2 gives key ("A\B", 2), matched by
        /// the caller against the act key and axis. For duplicate keys the first list wins.
        /// </summary>
        public static DataItem cpl_elem_axis_filter(Vertex3ArrayEx vlla2)
        {
            DataItem ax_elem = new DataItem();
            for (int i = 0; i < vlla2.len(); i++)
            {
                Vertex2ArrayEx vlla = vlla2.getVertex2ArrayEx(i);
                for (int l = 0; l < vlla.len(); l++)
                {
                    VertexArrayEx vlla0 = vlla.getVertexArrayEx(l);
                    string f = vlla0.getStr();
                    if (!f.StartsWith("AXIS\\")) { continue; }

                    int data = vlla0.getData();
                    VertexArray vl = vlla0.getVl();
                    string key = f.Substring(5);
                    DataKey dk = new DataKey(key, data);
                    if (ax_elem.get(dk) != null) { continue; }
                    ax_elem.set(dk, vl);
                }
            }
            return ax_elem;
        }

        /// <summary>
        /// gen must not be null, as its TREE entry is read directly.
        /// </summary>
        public static DataItem cpl_elem_symbol_filter(
            Vertex3ArrayEx vlla2, DataItem gen)
        {
            // alle Vl der Symbole
            DataItem symb_vl = new DataItem();

            // Teile.Symbolpfade
            CplMap_Unsorted<string[], string> symb_tree = new CplMap_Unsorted<string[], string>();
            cpl_elem_tree_obj(gen.get(new DataKey("TREE")), new string[] { }, symb_tree);

            for (int i = 0; i < vlla2.len(); i++)
            {
                Vertex2ArrayEx vlla = vlla2.getVertex2ArrayEx(i);
                for (int l = 0; l < vlla.len(); l++)
                {
                    VertexArrayEx vlld = vlla.getVertexArrayEx(l);
                    string str = vlld.getStr();
                    // Only non-empty lists tagged "SYMBOL\" are kept; the alias is everything
                    // after those seven characters, backslashes included.
                    if (!str.StartsWith("SYMBOL\\")) { continue; }
                    VertexArray vl = vlld.getVl();
                    if (vl.len() == 0) { continue; }
                    string alias = str.Substring(7);
                    char[] seps = "\\".ToCharArray(); alias.Split(seps);
                    Vertex2Array vll = new Vertex2Array();
                    // When the alias has no entry yet, vll stays empty, so the first list starts a
                    // new group and later lists are appended to it.
                    symb_vl.get(alias, ref vll);
                    vll.append(vl);
                    symb_vl.set(alias, vll);
                }
            }
            return symb_vl;
        }

        /// <summary>
        /// Draws every calculated profile that has an OBJ directory. PARM defaults to an empty
        /// item, and MTX is copied into it. Both are put in VMSLOT file pointers for
        /// gdx_image_by_type and closed after each profile. A BAR gets CMODE 1 when its MODE equals
        /// mode, and a PANEL when mode is "INFILL". Other types draw nothing, though their pointers
        /// are still opened and closed.
        /// </summary>
        public static void cpl_gdx_image_elem_profiles(Gdx gdx, string mode)
        {
            DataItem obj = cpl_elem_profiles_calc();
            object[] keys = new object[] { };
            if (obj != null && obj.isDir()) { obj.getKeyList(ref keys); }
            foreach (object key in keys)
            {
                DataItem dta = obj.get(new object[] { key, "OBJ" });
                if (dta == null || !dta.isDir()) { continue; }
                string type = "";
                dta.get(new string[] { "", "TYPE" }, ref type);
                DataItem parm = obj.get(new object[] { key, "PARM" });
                if (parm == null || !parm.isDir()) { parm = new DataItem(); }
                Matrix3d mtx = new Matrix3d();
                if (obj.get(new object[] { key, "MTX" }, ref mtx))
                {
                    parm.set("MTX", mtx);
                }
                DtaFilePointer flpt = DtaFilePointer.open(DtaType.VMSLOT, DtaFilePointer.kReadWrite);
                flpt.set(null, dta);
                DtaFilePointer flpt1 = DtaFilePointer.open(DtaType.VMSLOT, DtaFilePointer.kReadWrite);
                flpt1.set(null, parm);
                if (type == "BAR")
                {
                    string mode0 = "";
                    obj.get(new object[] { key, "MODE" }, ref mode0);
                    if (mode == mode0) { flpt1.set(new DataKey("CMODE"), 1); }
                    gdx.AddDisplayList(gdx_image_by_type("BAR", flpt, flpt1));
                }
                else if (type == "PANEL")
                {
                    if (mode == "INFILL") { flpt1.set(new DataKey("CMODE"), 1); }
                    gdx.AddDisplayList(gdx_image_by_type("PANEL", flpt, flpt1));
                }
                DtaFilePointer.close(ref flpt);
                DtaFilePointer.close(ref flpt1);
            }
        }
    }
}
