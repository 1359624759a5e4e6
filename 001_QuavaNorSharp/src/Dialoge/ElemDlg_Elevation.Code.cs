/*
 * Draws one element's elevation into a Gdx display. cpl_dcl_image_elem loads the element record
 * and its elevation record and decides whether the stored outline must be mirrored. It then merges
 * the element's keys and the GEN keys into the elevation data, computes the profiles, and draws
 * each outline, axis and symbol with a color mode taken from the selection in parm. image_elem_vl
 * chooses the mode, the ghost bit and the layer color for a single outline. cpl_elem_axis_filter
 * and cpl_elem_symbol_filter regroup the computed "AXIS\..." and "SYMBOL\..." outlines by key, and
 * cpl_elem_field_inverse negates field VT values when the view is mirrored.
 * cpl_gdx_image_elem_profiles is a separate path that hands each BAR or PANEL profile, with its
 * parameters, to Main.gdx_image_by_type for display lists.
 */
using QuavaNorSharp.Basics;
using static QuavaNorSharp.VMs.GdxFolder.AthGdxBasics;
using Cpl_Net;
using PRIBEREN.Model;
using NetBase.GdxFolder;
using NetBase.Views;
using System;
using System.Linq;
using static Cpl_Net.Gdx;
using static Cpl_Net.Gdx.color;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {
        /// <summary>
        /// obj supplies ELEVATION (an element name) and IS_ELEV. parm may supply MTX, ACT, AXIS,
        /// AXIS_COLIN, FIELD, CMODE and STYLE layer colors, and receives MTX_MIR. obj and parm are
        /// reassigned locally, so a replacement item created here is not seen by the caller.
        /// </summary>
        public static void cpl_dcl_image_elem(Gdx gdx, DataItem obj, DataItem parm)
        {
            // <summary>
            // load object for view
            // </summary>
            {
                // open "ELEVATION"
                {
                    // When O_CUR is null or empty, no record is opened and the mirror matrix falls
                    // to one of the identity branches below.
                    Ename O_CUR = new Ename();
                    obj.get("ELEVATION", ref O_CUR);
                    bool IS_ELEV = false;
                    obj.get("IS_ELEV", ref IS_ELEV);
                    object[] OBJ_KEYS = new object[0];
                    Matrix3d MTX_MIR_new = new Matrix3d();
                    // 
                    if (Ename.isNullOrEmpty(O_CUR) == false)
                    {
                        DtaFilePointer psRw = null;
                        DtaFilePointer psRd = null;
                        // 
                        psRw = DtaFilePointer.open(DtaType.ELEM, DtaFilePointer.kReadWrite, O_CUR);
                        // The element record stays open on psRw until its keys have been copied at
                        // the end of this branch. obj_view is read from it and its VIEW is changed
                        // before the close.
                        DataItem obj_view = psRw.get();
                        // 
                        psRd = DtaFilePointer.open(DtaType.ELEV, DtaFilePointer.kReadWrite, O_CUR);
                        // From here on, obj is the elevation record stored under the same name,
                        // replacing the item the caller passed. psRd is only needed for this read.
                        obj = psRd.get();
                        DtaFilePointer.close(ref psRd);
                        // 
                        int view0 = 0;
                        obj_view.get("VIEW", ref view0);   // view0 : external orientation of element
                        int view1 = 0;
                        obj.get("VIEW0", ref view1);    // view1 : internal orientation of object
                        // 
                        VertexArray outl_view1 = new VertexArray();
                        bool status = false;
                        // The outline follows the internal orientation: a VIEW0 of 1 takes OUTL1,
                        // and any other value takes OUTL0. When found, it is stored as VL so that
                        // the VL/OUTL fallback further down keeps it.
                        if (view1 == 1)
                        {
                            status = obj.get("OUTL1", ref outl_view1);
                        }
                        else
                        {
                            status = obj.get("OUTL0", ref outl_view1);
                        }
                        // 
                        if (status)
                        {
                            obj.set("VL", outl_view1);   // second: VL
                        }
                        // 
                        obj_view.set("VIEW", 1 - view1);  // set new external view to element
                        // 
                        bool belMirror = view0 != view1;
                        // Mirroring happens only when the stored external view differs from the
                        // internal one. Example: VIEW 0 and VIEW0 1 give belMirror true, a matrix
                        // from elevationOutlInverseMtx on the chosen outline, and negated FIELD
                        // values. VIEW 1 and VIEW0 1 give the identity matrix. In both cases the
                        // element's VIEW has just been set to 1 - view1, so VIEW0 1 writes VIEW 0.
                        if (belMirror)
                        { // present is not the same as writed in data base
                            Main.elevationOutlInverseMtx(ref MTX_MIR_new, outl_view1);
                        }
                        else
                        {
                            MTX_MIR_new.setToIdentity();
                        }
                        // 
                        DataItem obj_field = obj.get("FIELD");
                        if (belMirror && obj_field != null)
                        {
                            obj_field = cpl_elem_field_inverse(obj_field);
                        }
                        // FIELD is written back in every case, unchanged or null when no inversion
                        // applied.
                        obj.set("FIELD", obj_field);
                        // 
                        // transfer tree vertikal a    
                        OBJ_KEYS = new object[0];
                        // Every top-level key of the element record is copied onto the elevation
                        // data, overwriting keys of the same name, including the VIEW flipped
                        // above.
                        if (obj_view != null && obj_view.get() != null)
                        {
                            obj_view.get().getKeyList(ref OBJ_KEYS);
                        }
                        foreach (string key in OBJ_KEYS)
                        {
                            obj.set(key, obj_view.get(key));
                        }
                        // The element record is closed only after its keys were copied, since
                        // obj_view.get(key) still reads from it.
                        DtaFilePointer.close(ref psRw);
                    }
                    else if (IS_ELEV)
                    {
                        // An elevation passed without a name is flipped in place: VIEW 0 becomes
                        // 1, 1 becomes 0, and any other value v becomes 1 - v, for example 2
                        // becomes -1. No mirroring is applied.
                        int svwInt = 0;
                        obj.get("VIEW", ref svwInt);
                        obj.set("VIEW", 1 - svwInt);
                        MTX_MIR_new.setToIdentity();
                    }
                    else
                    {
                        MTX_MIR_new.setToIdentity();
                    }
                    // outof def
                    if (parm == null)
                    {
                        // A fresh parm ensures MTX_MIR can always be stored. A parm created here
                        // exists only inside this method.
                        parm = new DataItem();
                    }
                    parm.set("MTX_MIR", MTX_MIR_new);
                    // more elements                
                    OBJ_KEYS = new object[0];
                    // Sub-keys of GEN are lifted to the top level of obj and overwrite existing
                    // keys with the same name.
                    if (obj.get("GEN") != null)
                    {
                        obj.get("GEN").getKeyList(ref OBJ_KEYS);
                    }
                    foreach (string key in OBJ_KEYS)
                    {
                        obj.set(key, obj.get("GEN", key));
                    }
                    // outline
                    VertexArray vl = new VertexArray();
                    // OUTL becomes VL only when VL is missing, so an outline already chosen from
                    // OUTL0 or OUTL1 wins.
                    if (obj.get("VL", ref vl) == false && obj.get("OUTL", ref vl) == true)
                    {
                        obj.set("VL", vl);
                    }
                }
            }
            // 
            if(obj is null)
            {
                return;
            }
            // 
            DataItem profiles = new DataItem();
            Vertex3ArrayEx vlla2 = new Vertex3ArrayEx();
            // elemCalc fills profiles and the three-level outline tree vlla2. If it returns false,
            // nothing is drawn. On success both results are passed to elemCalcSet before drawing.
            if (Main.elemCalc(obj, ref profiles, ref vlla2) == false)
            {
                return;
            }
            Main.elemCalcSet(profiles, vlla2);
            // ..............................................................................................
            Matrix3d MTX = new Matrix3d();
            Matrix3d mtxMirror = new Matrix3d();
            string[] ACT = new string[0];
            int? axis0 = null;
            string[] axisColin0 = new string[0];
            string[] field0 = new string[0];
            color cmode0 = 0;
            // The view matrix is MTX.multiply(mtxMirror). Without a directory parm, MTX and
            // mtxMirror stay as newly constructed matrices and ACT, AXIS, AXIS_COLIN and FIELD
            // stay empty.
            if (parm != null && parm.isDir())
            {       // parm is a Directory-DataItem
                parm.get("MTX", ref MTX);
                parm.get("MTX_MIR", ref mtxMirror);
                MTX = MTX.multiply(mtxMirror);
                parm.get("ACT", ref ACT);       // search for active elevation
                parm.get("AXIS", ref axis0);    // search  for active external axis
                parm.get("AXIS_COLIN", ref axisColin0);
                parm.get("FIELD", ref field0);
                int cmode0_i = (int)cmode0;
                if (parm.get("CMODE", ref cmode0_i) == true)
                {         // grid or wall
                    cmode0 = (color)cmode0_i;
                }
            }
            // The ACT path is joined with backslashes, so {"W1","A"} gives "W1\A". An empty ACT
            // gives "", which image_elem_vl treats as no active elevation.
            string skey0 = ACT.Length > 0 ? ACT[0] : "";
            for (int i = 1; i < ACT.Length; i++)
            {
                skey0 = skey0 + "\\" + ACT[i];
            }
            // The FIELD path is joined the same way and compared with the sub-key of FIELD
            // outlines.
            string fk = field0.Length > 0 ? field0[0] : "";
            for (int i = 1; i < field0.Length; i++)
            {
                fk = fk + "\\" + field0[i];
            }
            // ..............................
            string sLayerStd = "0";
            string sLayerFrame = "0";
            string sLayerSash = "0";
            string sLayerSymbol = "0";
            Color clrStd = new Color();
            Color clrFrame = new Color();
            Color clrSash = new Color();
            Color clrSymbol = new Color();
            {
                // workspace from layer
                int iclr = 0;
                // A color comes from the layer first. Only when layerColor fails is the index
                // under STYLE/LAYER/<layer> in parm used. If both fail, the Color stays as
                // constructed.
                if (Main.layerColor(ref clrStd, sLayerStd) == false)
                {
                    if (parm != null && parm.isDir() && parm.get("STYLE", "LAYER", sLayerStd, 62, ref iclr) == true)
                        clrStd.setColorIndex(iclr);
                }
                //..........
                if (obj.get("PART_FRAME", ref sLayerFrame) == false)
                    Main.cfgGet("*ELEM*", "PART_FRAME", ref sLayerFrame);
                if (Main.layerColor(ref clrFrame, sLayerFrame) == false)
                {
                    if (parm != null && parm.isDir() && parm.get("STYLE", "LAYER", sLayerFrame, 62, ref iclr) == true)
                        clrFrame.setColorIndex(iclr);
                }
                //..........
                if (obj.get("PART_SASH", ref sLayerSash) == false)
                    Main.cfgGet("*ELEM*", "PART_SASH", ref sLayerSash);
                if (Main.layerColor(ref clrSash, sLayerSash) == false)
                {
                    if (parm != null && parm.isDir() && parm.get("STYLE", "LAYER", sLayerSash, 62, ref iclr) == true)
                        clrSash.setColorIndex(iclr);
                }
                //..........
                if (obj.get("PART_SYMBOL", ref sLayerSymbol) == false)
                    Main.cfgGet("*ELEM*", "PART_SYMBOL", ref sLayerSymbol);
                if (Main.layerColor(ref clrSymbol, sLayerSymbol) == false)
                {
                    if (parm != null && parm.isDir() && parm.get("STYLE", "LAYER", sLayerSymbol, 62, ref iclr) == true)
                        clrSymbol.setColorIndex(iclr);
                }
            }
            // ..............................
            // loop over all profiles
            for (int i0 = 0; i0 < vlla2.len(); i0++)
            {
                // vlla2 is walked at all three levels. Each leaf string is split at its first
                // backslash, so "FRAME\W1\A" gives key "FRAME" and sub-key "W1\A". The split
                // relies on every leaf string containing a backslash.
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i0);
                for (int i1 = 0; i1 < vlla1.len(); i1++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(i1);
                    VertexArray vl = new VertexArray();
                    vl = vlla0.getVl();
                    // Empty outlines are not drawn.
                    if (vl.len() > 0)
                    {
                        string str_full = vlla0.getStr();
                        int ix = str_full.IndexOf("\\");
                        string elem_key = str_full.Remove(ix);
                        string elem_skey = str_full.Substring(ix + 1);
                        image_elem_vl(gdx, skey0, fk, axis0, cmode0, MTX, clrStd, clrFrame, clrSash, vl, elem_key, elem_skey);
                    }
                }
            }
            // more types ...............................................................................
            {
                // Second pass over profiles itself. Only string keys holding a non-empty
                // VertexArray are drawn. Their sub-key is "", so they never match a non-empty
                // active path.
                object[] iKeys = new object[0];
                if (profiles != null && profiles.isDir())
                {
                    profiles.getKeyList(ref iKeys);
                }
                for (int i0 = 0; i0 < iKeys.Length; i0++)
                {
                    if (iKeys[i0].GetType() != typeof(string))
                    {
                        continue;
                    }
                    VertexArray vl = new VertexArray();
                    if (profiles.get(iKeys[i0], ref vl) == false || vl.len() == 0)
                    {
                        continue;
                    }
                    string elem_key = (string)iKeys[i0];
                    image_elem_vl(gdx, skey0, fk, axis0, cmode0, MTX, clrStd, clrFrame, clrSash, vl, elem_key, "");
                }
                {
                    // SYMBOL defaults to 1, so symbols are drawn unless obj sets SYMBOL to 0.
                    int day = 1;
                    obj.get("SYMBOL", ref day);
                    bool belSym = day != 0;
                    color cmode;
                    // Axes are drawn only when parm named an axis and ACT is non-empty.
                    if (axis0 != null && ACT.Length > 0)
                    {           // active axis
                        DataItem symbols = cpl_elem_axis_filter(vlla2);
                        // draw axis
                        object[] iKeys_axis = new object[0];
                        if (symbols != null && symbols.isDir())
                        {
                            symbols.getKeyList(ref iKeys_axis);
                        }
                        for (int i0 = 0; i0 < iKeys_axis.Length; i0++)
                        {
                            object key0 = iKeys_axis[i0];
                            // Each entry of symbols holds the outlines of one axis key, keyed by
                            // the data value of the axis.
                            DataItem k1Data = symbols.get(new DataKey(iKeys_axis[i0]));
                            // 
                            object[] iKeys_skey = new object[0];
                            k1Data.getKeyList(ref iKeys_skey);
                            for (int i1 = 0; i1 < iKeys_skey.Length; i1++)
                            {
                                object key1 = iKeys_skey[i1];
                                VertexArray vl = new VertexArray();
                                if (k1Data.get(key1, ref vl) == false || vl.len() == 0)
                                {
                                    continue;
                                }
                                // A single vertex with bulgLen 0 is treated as a dimension and
                                // skipped.
                                if (vl.len() == 1 && vl.getVertex(0).bulgLen() == 0)
                                {  // skip dimensions
                                    continue;
                                }
                                // Example with skey0 "W1", AXIS 3 and AXIS_COLIN {"5"}: key "W1"
                                // with axis 3 gives active, "W1" with 5 gives active2, and every
                                // other axis or elevation gives hotrack.
                                if (key0.GetType() == typeof(string) && skey0 == (string)key0 && key1.GetType() == typeof(int) && axis0 == (int)key1)
                                {
                                    cmode = active;   // active elevation and axis
                                }
                                else if (key0.GetType() == typeof(string) && skey0 == (string)key0 && key1.GetType() == typeof(int) && axisColin0.Contains(((int)key1).ToString()))
                                {
                                    cmode = active2;  // active elevation, axis at same position 
                                }
                                else
                                {
                                    cmode = hotrack;   // active elevation, wrong axis, ignore axis of other elevations
                                }
                                Color style = new Color();
                                // All axes use the fixed color index 7 rather than a layer color.
                                style.setColorIndex(7);
                                gdx.imageVl(null, flag_make(0, cmode), vl, style, MTX);
                            }
                        }
                    }
                    {
                        // The symbol filter runs even when belSym is false; its result is then
                        // left unused.
                        DataItem symbols = cpl_elem_symbol_filter(vlla2, obj);
                        // draw symbol;
                        if (belSym)
                        {
                            object[] iKeys_axis = new object[0];
                            if (symbols != null && symbols.isDir())
                            {
                                symbols.getKeyList(ref iKeys_axis);
                            }
                            for (int key_i = 0; key_i < iKeys_axis.Length; key_i++)
                            {
                                object key = iKeys_axis[key_i];
                                Vertex2Array vl = new Vertex2Array();
                                if (symbols.get(key, ref vl) == false || vl.len() == 0)
                                {
                                    continue;
                                }
                                // Symbols whose key equals the active path get active, and all
                                // others get the mode from parm's CMODE.
                                cmode = (ACT.Length > 0 && key.GetType() == typeof(string) && ((string)key == skey0)) ? active : cmode0;
                                // The symbols are transformed in place by MTX, so imageVl below is
                                // called without a matrix, unlike the other draw calls.
                                vl.transformBy(MTX);
                                for (int j = 0; j < vl.len(); j++)
                                {
                                    VertexArray vl2 = new VertexArray();
                                    vl2 = vl.getVertexArray(j);
                                    if (vl2.len() > 0)
                                    {
                                        gdx.imageVl(null, flag_make(0, cmode), vl2, clrSymbol);        // symbol color standard
                                    }
                                }
                            }
                        }
                    }
                } 
            }
        }

        /// <summary>
        /// Negates VT on every field and on every axis under that field's AXIS, modifying the
        /// passed item and returning it. Example: VT 120 becomes -120. Fields without VT are left
        /// alone, and every key is cast to string by the foreach.
        /// </summary>
        private static DataItem cpl_elem_field_inverse(DataItem fields)
        {
            object[] iKeys = new object[0];
            fields.getKeyList(ref iKeys);
            foreach (string fKey in iKeys)
            {
                double x0 = 0;
                if (fields.get(fKey, "VT", ref x0) == true)
                {
                    fields.set(fKey, "VT", -x0);
                }
                // 
                DataItem fAxis = fields.get(fKey, "AXIS");
                object[] aKeys = new object[0];
                if (fAxis != null)
                {
                    fAxis.getKeyList(ref aKeys);
                }
                foreach (string aKey in aKeys)
                {
                    x0 = 0;
                    if (fields.get(fKey, "AXIS", aKey, "VT", ref x0) == true)
                    {
                        fields.set(fKey, "AXIS", aKey, "VT", -x0);
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// Keys in the special list are not drawn here; axes and symbols have their own passes in
        /// cpl_dcl_image_elem. Mode priority: a FIELD key gets symbol, then any selected axis makes
        /// everything gray, then a sub-key equal to a non-empty skey0 gets active, and otherwise
        /// cmode0 is used.
        /// </summary>
        private static void image_elem_vl(Gdx gdx, string skey0, string field0, int? axis, color cmode0, Matrix3d mtx0, Color clr_std, Color clr_frame, Color clr_sash, VertexArray vl, string key, string skey)
        {
            if (new string[] { "AXIS", "ACHSE", "FRM_EXT", "FLD_EXT", "ERROR", "SYMBOL" }.Contains(key) == false)
            {  // special selections
                color cmode;
                if (key == "FIELD")
                {
                    cmode = symbol;
                }
                else if (axis != null)
                {
                    cmode = gray;
                }
                else if (skey0.Length > 0 && skey0 == skey)
                {
                    cmode = active;
                }
                else
                {
                    cmode = cmode0; // standard 
                }
                uint flags = flag_make(0, cmode);
                // A FIELD outline whose sub-key differs from the selected field path gets bit 4
                // set. The exception is when an axis is selected and the field belongs to the
                // active elevation. Example: field0 "" and skey "W1\F1" with no axis sets the bit.
                if (key == "FIELD" && field0 != skey)
                {
                    if (axis == null || skey0 != skey)
                    {
                        Main.setBits(ref flags, 4);  // ghost
                    }
                }
                // 
                Color style;
                // FRAME and SASH keys take their layer colors, and every other key takes the
                // standard layer color.
                if (key == "FRAME")
                {
                    style = clr_frame;
                }
                else if (key == "SASH")
                {
                    style = clr_sash;
                }
                else
                {
                    style = clr_std;
                }
                gdx.imageVl(null, flags, vl, style, mtx0);
            }
        }
        /// <summary>
        /// Collects leaves whose string starts with "AXIS\" under DataKey(id, data), where
        /// Substring(5) strips "AXIS\". Example: "AXIS\W1" with data 2 gives key ("W1", 2). When
        /// the same key occurs again, the first outline is kept.
        /// </summary>
        public static DataItem cpl_elem_axis_filter(Vertex3ArrayEx vlla2)
        {
            DataItem viewData = new DataItem();
            // 
            for (int i0 = 0; i0 < vlla2.len(); i0++)
            {
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i0);
                for (int i1 = 0; i1 < vlla1.len(); i1++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(i1);
                    string key = vlla0.getStr();
                    if (key.StartsWith("AXIS\\"))
                    {
                        int data = vlla0.getData();
                        VertexArray vl = vlla0.getVl();
                        string id = key.Substring(5);
                        DataKey key1 = new DataKey(id, data);
                        if (viewData.get(key1) == null)
                        {
                            viewData.set(key1, vl);
                        }
                    }
                }
            }
            return viewData;
        }

        /// <summary>
        /// Collects leaves whose string starts with "SYMBOL\" into Vertex2Arrays keyed by the rest
        /// of the string. Example: two non-empty leaves "SYMBOL\W1" give one entry "W1" with two
        /// outlines. The TREE of gen is walked into key2item first.
        /// </summary>
        public static DataItem cpl_elem_symbol_filter(Vertex3ArrayEx vlla2, DataItem gen)
        {
            DataItem symbols = new DataItem();
            // hinge symbol
            CplMap_Unsorted<string[], string> key2item = new CplMap_Unsorted<string[], string>();
            cpl_elem_tree_obj(gen.get(new DataKey("TREE")), new string[] { }, key2item);
            for (int i0 = 0; i0 < vlla2.len(); i0++)
            {
                Vertex2ArrayEx vlla1 = vlla2.getVertex2ArrayEx(i0);
                for (int i1 = 0; i1 < vlla1.len(); i1++)
                {
                    VertexArrayEx vlla0 = vlla1.getVertexArrayEx(i1);
                    string skey = vlla0.getStr();
                    if (skey.StartsWith("SYMBOL\\"))
                    {
                        VertexArray vl = new VertexArray();
                        vl = vlla0.getVl();
                        if (vl.len() != 0)
                        {
                            // Substring(7) removes the "SYMBOL\" prefix.
                            string skey1 = skey.Substring(7);
                            string[] sname = skey1.Split("\\".ToCharArray());
                            Vertex2Array vll = new Vertex2Array();
                            symbols.get(skey1, ref vll);
                            vll.append(vl);
                            symbols.set(skey1, vll);
                        }
                    }
                }
            }
            return symbols;
        }

        /// <summary>
        /// Draws every directory entry of cpl_elem_profiles_calc that has an OBJ directory. BAR
        /// entries get CMODE 1 when their MODE equals mode, and PANEL entries when mode is
        /// "INFILL". Other types open and close the pointers but add no display list.
        /// </summary>
        public static void cpl_gdx_image_elem_profiles(Gdx gdx, string mode)
        {
            DataItem profiles = cpl_elem_profiles_calc();
            // display
            object[] KEYS = new object[] { };
            if (profiles != null && profiles.isDir())
            {
                profiles.getKeyList(ref KEYS);
            }
            foreach (object key in KEYS)
            {
                DataItem obj = profiles.get(key, "OBJ");
                if (obj != null && obj.isDir())
                {
                    string TYPE = "";
                    obj.get(new string[] { "", "TYPE" }, ref TYPE);       // object type: BAR | PANEL
                    // get additional params
                    DataItem parm = profiles.get(key, "PARM");
                    // A missing or non-directory PARM is replaced so the entry's MTX can still be
                    // passed on.
                    if (parm == null || parm.isDir() == false)
                    {
                        parm = new DataItem();
                    }
                    Matrix3d mtx0 = new Matrix3d();
                    if (profiles.get(key, "MTX", ref mtx0) == true)
                    {
                        parm.set("MTX", mtx0);
                    }
                    // display
                    DtaFilePointer psObj = DtaFilePointer.open(DtaType.YPROF_OBJ, DtaFilePointer.kReadWrite);
                    psObj.set(obj);
                    DtaFilePointer psParm = DtaFilePointer.open(DtaType.YPROF_OBJ, DtaFilePointer.kReadWrite);
                    psParm.set(parm);
                    if (TYPE == "BAR")
                    {
                        string sMode = "";
                        profiles.get(key, "MODE", ref sMode);
                        if (mode == sMode)
                            psParm.set(new DataKey("CMODE"), 1);
                        gdx.AddDisplayList(Main.gdx_image_by_type("BAR", psObj, psParm));
                    }
                    else if (TYPE == "PANEL")
                    {
                        if (mode == "INFILL")
                            psParm.set(new DataKey("CMODE"), 1);
                        gdx.AddDisplayList(Main.gdx_image_by_type("PANEL", psObj, psParm));
                    }
                    DtaFilePointer.close(ref psObj);
                    DtaFilePointer.close(ref psParm);
                }
            }
        }
    }
}
