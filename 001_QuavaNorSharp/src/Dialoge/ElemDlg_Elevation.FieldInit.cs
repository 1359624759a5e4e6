/*
 * Builds the text and data behind an elevation element dialog. A list of field paths becomes
 * indented label lines. A field tree node is filled from cached type data, element definitions and
 * the chosen variant, recursing into sub-fields and adjusting axes flagged by DLO. The stores
 * _fieldData, _field0Data and _treeData are shared across calls and recursion, and each pass
 * republishes them as TREE, FIELD and FIELD0 attributes on _elemData, whose generated data is
 * returned. A confirmed reset and a preview redraw complete the dialog support.
 */
using System;
using Cpl_Net;
using QuavaNorSharp.Basics;
using Cpl_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : CplForm
    {

        /// <summary>
        /// Returns one display line per obj_lst entry, in obj_lst order. The key array sets the
        /// indent depth and the value is the field key looked up under FIELD in gen. For example,
        /// key {"A","B"} gives one tab before the label.
        /// </summary>
        public static string[] cpl_elem_tree_txt(DataItem gen, CplMap_Unsorted<string[], string> obj_lst)
        {
            // Stays empty and is returned unchanged when gen is null, so callers always get an
            // array.
            string[] res = { };
            if (gen == null)
                return res;

            string elem = "ELEVATION";
            int? view = null;
            gen.get("VIEW", ref view);

            string data;
            string[] key;
            string obj_key;
            foreach (var pair in obj_lst)
            {
                key = pair.Key;
                obj_key = pair.Value;
                object sub = null;
                if (gen != null)
                    sub = gen.get(new object[] { "FIELD", obj_key, "SUB" });
                // A field counts as a sub-field when it has a SUB entry, but only if its object
                // type is not a compound (COMPOUND != 1). A null COMPOUND value also passes,
                // because null != 1 is true.
                bool is_sub = sub != null;
                var istyp = "";
                gen.get(new object[] { "FIELD", obj_key, "OBJ" }, ref istyp);
                int? istyp_typen = null;

                Main.elemGet(new object[] { elem, istyp, "", "COMPOUND" }, ref istyp_typen);
                is_sub = is_sub && istyp_typen != 1;
                data = "";
                // An empty OBJ means no type is assigned, so the line shows the message text for
                // an unassigned field instead of a type label.
                if (istyp == "")
                    data = Main.msgGet("PELDETRO_DRAW_014", "nicht zugeordnet");
                else
                    Main.elemGet(new object[] { elem, istyp, "", "LABEL" }, ref data);
                var txt = "";
                for (int i = 0; i < key.Length - 1; i++)
                {
                    txt += "\t";
                }
                txt += is_sub ? "-" : "";
                // The label is passed as both message key and default, so labels that are message
                // ids are translated and any other text passes through unchanged.
                txt += Main.msgGet(data, data);

                // Cleared so the LIST check below starts from null. A null LIST still adds the
                // line, because null != 0 is true; only an explicit 0 hides the entry.
                istyp_typen = null;
                Main.elemGet(new object[] { elem, istyp, "", "LIST" }, ref istyp_typen);
                if (istyp_typen != 0)
                    res = CplArray.Append(res, txt);
            }
            return res;
        }

        /// <summary>
        /// Fills the field entry for one tree position from the element type named by source, then
        /// returns _elemData's generated data. Sub-fields that carry their own FIELD labels are
        /// initialised by recursive calls into the same shared stores.
        /// </summary>
        public static DataItem cpl_elem_init_field(string[] stack, string source, string cvar, string view)
        {
            // The field key comes from stack via cpl.lst_key with a backslash separator, and any
            // view string is appended with no separator. For example, view "1" adds a trailing
            // "1", which keeps per-view copies of one position apart.
            string elem = "ELEVATION";
            string field = cpl.lst_key(stack, "\\");
            if (view != null && view.Length > 0)
                field += view;
            // Resets this field's entry to null before refilling, so values from an earlier type
            // or variant are not merged into the new one.
            _fieldData.set(field, null);

            DataKey stackk = new DataKey();
            if (stack != null && stack.Length != 0)
                stackk.set(stack);

            DataItem tree = null;
            if (_treeData != null)
                tree = _treeData.get(stackk);

            // Every non-empty child of the existing tree node is set to null in _treeData, and
            // TREE is republished, so sub-positions from a previous initialisation are dropped
            // before the recursion rebuilds them.
            object[] tree_lst = new object[] { };
            if (tree != null)
            {
                tree?.getKeyList(ref tree_lst);
                tree_lst = CplArray.Remove<object>(tree_lst, "");
                foreach (var item in tree_lst)
                {
                    _treeData.set(CplArray.Append(stack, (string)item), null);
                    _elemData.att_set("TREE", _treeData);
                }
            }

            tree_lst = Main.elemDir(new string[] { elem });
            if (tree_lst == null)
                tree_lst = new object[] { };
            // The source must be one of the element types listed under ELEVATION. Otherwise the
            // else branch marks the tree node as empty and no field values are written.
            if (tree_lst != null && tree_lst.Length != 0 && CplArray.Contains(tree_lst, source))
            {
                object[] sub_lst = new object[] { };

                _fieldData.set(new object[] { field, "OBJ" }, source);

                // FRAME is removed from the template list because frames are nested one level
                // deeper and are handled by the separate loop below.
                sub_lst = Main.elemDir(new string[] { elem, source, "FIELD", "0" });
                if (sub_lst == null)
                    sub_lst = new object[] { };
                if (sub_lst != null && sub_lst.Length != 0)
                    sub_lst = CplArray.Remove<object>(sub_lst, "FRAME");
                // double_val persists across iterations. TYPE or SYMBOL switches into value mode
                // and CUT switches back to subtree mode, while the numeric names only reset vl to
                // 0d. Names therefore inherit the mode of the last switch before them in elemDir
                // order; names before any switch are read as subtrees, and unlisted names reuse
                // the previous vl.
                bool double_val = false;

                object vl = null;
                DataItem wrd = null;
                foreach (string item in sub_lst)
                {
                    if (item == "TYPE" || item == "SYMBOL")
                    {
                        vl = "";
                        double_val = true;
                    }
                    else if (item == "DEPTH" || item == "VT" || item == "FB0" || item == "FB1" || item == "FB2" || item == "FB3" || item == "FB4" || item == "B0" || item == "B1" || item == "B2" || item == "B3" || item == "B4" || item == "LENGTH")
                        vl = 0d;
                    else if (item == "CUT")
                        double_val = false;

                    bool set = false;
                    if (double_val)
                        set = _field0Data.get(new object[] { source, item }, ref vl);
                    else
                    {
                        wrd = _field0Data.get(new object[] { source, item });
                        set = wrd != null;
                    }

                    if (!set)
                    {
                        if (double_val)
                            set = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", item }, ref vl);
                        else
                            set = cpl_elem_init_field_value(new string[] { source, "FIELD", "0", item }, ref wrd);
                    }

                    // Names found in neither place are left out of the field entry entirely.
                    if (set)
                    {
                        if (double_val)
                            _fieldData.set(new object[] { field, item }, vl);
                        else
                            _fieldData.set(new object[] { field, item }, wrd);
                    }
                }
                foreach (string frame in Main.elemDir(new string[] { elem, source, "FIELD", "0", "FRAME" }) ?? new object[] { })
                {
                    object[] frame_lst = Main.elemDir(new string[] { elem, source, "FIELD", "0", "FRAME", frame });
                    if (frame_lst == null)
                        frame_lst = new object[] { };

                    // Unlike the plain items, every frame item is written even when nothing is
                    // found, with null as its value.
                    foreach (string item in frame_lst)
                    {
                        double? vl_set = null;
                        if (!_field0Data.get(new object[] { source, "FRAME", frame, item }, ref vl_set))
                        {
                            object vl_set_obj = 0d;
                            if (cpl_elem_init_field_value(new string[] { source, "FIELD", "0", "FRAME", frame, item }, ref vl_set_obj))
                                vl_set = (double?)vl_set_obj;
                        }
                        _fieldData.set(new object[] { field, "FRAME", frame, item }, vl_set);
                    }
                }

                string txt = "";
                // TYPE, DUMMY and DOOR are copied from the element definition only when it defines
                // them.
                if (Main.elemGet(new object[] { "ELEVATION", source, "", "TYPE" }, ref txt))
                    _fieldData.set(new object[] { field, "TYPE" }, txt);
                int num = 0;
                if (Main.elemGet(new object[] { "ELEVATION", source, "", "DUMMY" }, ref num))
                    _fieldData.set(new object[] { field, "DUMMY" }, num);
                num = 0;
                if (Main.elemGet(new object[] { "ELEVATION", source, "", "DOOR" }, ref num))
                    _fieldData.set(new object[] { field, "DOOR" }, num);

                // The five CUT corners are completed from CUT/CUT, or from "G" when that is
                // absent. For example, with CUT/CUT = "X" and TL missing, TL becomes "X"; with
                // nothing set, all five become "G". Corners that already exist keep their values.
                string cut = "G";
                _fieldData.get(new object[] { field, "CUT", "CUT" }, ref cut);

                string[] cut_lst = new string[] { "CUT", "TL", "TR", "BL", "BR" };

                string cut2 = "";
                foreach (string item in cut_lst)
                {
                    if (!_fieldData.get(new object[] { field, "CUT", item }, ref cut2))
                        _fieldData.set(new object[] { field, "CUT", item }, cut);
                }

                // The first time a type is initialised, its completed field entry is cached in
                // _field0Data under the type name, so later fields of the same type take their
                // values from the cache.
                if (_fieldData.get(source) == null)
                {
                    tree = null;
                    tree = _fieldData.get(field);
                    if (tree != null)
                        _field0Data.set(source, tree);
                }

                // The node's "" child links this tree position to its field key; the empty-source
                // branch stores "" instead.
                _treeData.set(CplArray.Append(stack, ""), field);
                _elemData.att_set("TREE", _treeData);

                // Variant data falls back to an empty item. A requested cvar that is not among the
                // variant keys is replaced by the first key.
                DataItem elem_dta = cpl_elem_variants(source);

                if (elem_dta == null)
                    elem_dta = new DataItem();
                tree_lst = new object[] { };
                if (elem_dta != null)
                    elem_dta.getKeyList(ref tree_lst);
                tree_lst = CplArray.Remove(tree_lst, "");
                if (tree_lst.Length != 0 && !CplArray.Contains(tree_lst, cvar))
                    cvar = (string)tree_lst[0];
                bool variant1 = elem_dta != null && elem_dta.get(new object[] { cvar, "SUB" }) != null;
                bool variant2 = elem_dta != null && elem_dta.get(new object[] { cvar, "SUB0" }) != null;
                // With no usable variant name, variant "0" is built straight from the element's
                // AXIS and SUB subtrees.
                if (cvar == null || cvar.Length == 0)
                {
                    cvar = "0";
                    tree = Main.elemGet(new object[] { "ELEVATION", source, "AXIS" });
                    elem_dta.set(new object[] { cvar, "AXIS" }, tree);

                    tree = Main.elemGet(new object[] { "ELEVATION", source, "SUB" });
                    elem_dta.set(new object[] { cvar, "SUB" }, tree);
                }
                else
                {

                    // A variant that has neither SUB nor SUB0 gets the element's SUB entries
                    // copied in, one key at a time.
                    if (!variant1 && !variant2)
                    {
                        tree_lst = Main.elemDir(new string[] { "ELEVATION", source, "SUB" });
                        if (tree_lst == null)
                            tree_lst = new object[] { };

                        foreach (var frame in tree_lst)
                        {
                            tree = Main.elemGet(new object[] { "ELEVATION", source, "SUB", frame });
                            elem_dta.set(new object[] { cvar, "SUB", (string)frame }, tree);
                        }
                    }
                    else if (Main.elemGet(new object[] { "ELEVATION", source, "AXIS" }) != null && Main.elemGet(new object[] { "ELEVATION", source, "SUB" }) == null)
                    {
                        tree_lst = Main.elemDir(new string[] { "ELEVATION", source, "AXIS" });
                        if (tree_lst == null)
                            tree_lst = new object[] { };

                        foreach (var frame in tree_lst)
                        {
                            tree = Main.elemGet(new object[] { "ELEVATION", source, "AXIS", frame });
                            elem_dta.set(new object[] { cvar, "AXIS", (string)frame }, tree);
                        }
                    }
                }
                // Applies to every variant choice. When the element defines AXIS but no SUB, each
                // AXIS entry is copied into the variant, overwriting what the branches above
                // wrote.
                if (Main.elemGet(new object[] { "ELEVATION", source, "AXIS" }) != null && Main.elemGet(new object[] { "ELEVATION", source, "SUB" }) == null)
                {
                    tree_lst = Main.elemDir(new string[] { "ELEVATION", source, "AXIS" });
                    if (tree_lst == null)
                        tree_lst = new object[] { };

                    foreach (var frame in tree_lst)
                    {
                        tree = Main.elemGet(new object[] { "ELEVATION", source, "AXIS", frame });
                        elem_dta.set(new object[] { cvar, "AXIS", (string)frame }, tree);
                    }
                }
                _fieldData.set(new object[] { field, "VARIANT" }, cvar);

                // Copies nine properties per axis of the chosen variant. Each read is tried first
                // with a string and then with 0d, and null is stored when both fail. ANGLE doubles
                // pass through Main.gRad; VT, DEPTH, B0 and OFFSET doubles pass through
                // cpl_elem_init_value; the other properties are stored as read.
                if (cvar != null && cvar.Length > 0)
                {
                    if (elem_dta != null)
                        tree = elem_dta.get(new object[] { cvar, "AXIS" });

                    tree_lst = new object[] { };
                    if (tree != null)
                        tree.getKeyList(ref tree_lst);
                    tree_lst = CplArray.Remove(tree_lst, "");
                    foreach (var axis in tree_lst)
                    {
                        foreach (var item in new string[] { "ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END", "OFFSET", "DLO" })
                        {
                            object vl_double = "";
                            if (!elem_dta.get(new object[] { cvar, "AXIS", (string)axis, item }, ref vl_double))
                            {
                                vl_double = 0d;
                                if (!elem_dta.get(new object[] { cvar, "AXIS", (string)axis, item }, ref vl_double))
                                    vl_double = null;
                            }
                            if (vl_double != null)
                            {
                                if (item == "ANGLE" && vl_double is double)
                                    vl_double = Main.gRad((double)vl_double);
                                else if (vl_double is double && CplArray.Contains(new string[] { "VT", "DEPTH", "B0", "OFFSET" }, item))
                                    vl_double = cpl_elem_init_value((double)vl_double);
                            }
                            _fieldData.set(new object[] { field, "AXIS", (string)axis, item }, vl_double);
                            int flag = 1;
                            // IS_DIV is copied only when it is explicitly 0, so a missing flag
                            // leaves the field without an IS_DIV entry.
                            if (elem_dta.get(new object[] { cvar, "AXIS", (string)axis, "IS_DIV" }, ref flag) && flag == 0)
                                _fieldData.set(new object[] { field, "AXIS", (string)axis, "IS_DIV" }, 0);
                        }
                    }
                }

                // SUB0 entries are copied for every item of every sub. Unlike the axis loop there
                // is no item filter: every double except ANGLE passes through cpl_elem_init_value.
                if (cvar != null && cvar.Length > 0)
                {
                    if (elem_dta != null)
                        tree = elem_dta.get(new object[] { cvar, "SUB0" });
                    tree_lst = new object[] { };
                    if (tree != null)
                        tree.getKeyList(ref tree_lst);
                    tree_lst = CplArray.Remove(tree_lst, "");
                    foreach (var sub in tree_lst)
                    {
                        if (elem_dta != null)
                            tree = elem_dta.get(new object[] { cvar, "SUB0", (string)sub });
                        object[] frame_lst2 = new object[] { };
                        if (tree != null)
                            tree.getKeyList(ref frame_lst2);
                        foreach (string item in frame_lst2)
                        {
                            object vl_double = "";
                            if (!elem_dta.get(new object[] { cvar, "SUB0", (string)sub, item }, ref vl_double))
                            {
                                vl_double = 0d;
                                if (!elem_dta.get(new object[] { cvar, "SUB0", (string)sub, item }, ref vl_double))
                                    vl_double = null;
                            }
                            if (vl_double != null)
                            {
                                if (item == "ANGLE" && vl_double is double)
                                    vl_double = Main.gRad((double)vl_double);
                                else if (vl_double is double)
                                    vl_double = cpl_elem_init_value((double)vl_double);
                            }

                            _fieldData.set(new object[] { field, "SUB0", (string)sub, item }, vl_double);
                        }
                    }
                }

                // SUB entries are converted the same way as SUB0. Afterwards each sub's own FIELD
                // labels decide whether a nested field is initialised.
                if (cvar != null && cvar.Length > 0)
                {
                    if (elem_dta != null)
                        tree = elem_dta.get(new object[] { cvar, "SUB" });
                    tree_lst = new object[] { };
                    if (tree != null)
                        tree.getKeyList(ref tree_lst);
                    tree_lst = CplArray.Remove(tree_lst, "");
                    foreach (var sub in tree_lst)
                    {
                        if (elem_dta != null)
                            tree = elem_dta.get(new object[] { cvar, "SUB", (string)sub });
                        object[] frame_lst2 = new object[] { };
                        if (tree != null)
                            tree.getKeyList(ref frame_lst2);
                        foreach (string item in frame_lst2)
                        {
                            object vl_double = "";
                            if (!elem_dta.get(new object[] { cvar, "SUB", (string)sub, item }, ref vl_double))
                            {
                                vl_double = 0d;
                                if (!elem_dta.get(new object[] { cvar, "SUB", (string)sub, item }, ref vl_double))
                                    vl_double = null;
                            }
                            if (vl_double != null)
                            {
                                if (item == "ANGLE" && vl_double is double)
                                    vl_double = Main.gRad((double)vl_double);
                                else if (vl_double is double)
                                    vl_double = cpl_elem_init_value((double)vl_double);
                            }

                            _fieldData.set(new object[] { field, "SUB", (string)sub, item }, vl_double);
                        }

                        // A FIELD label alone yields a single child field without a view suffix.
                        // Both FIELD0 and FIELD1 yield one child per view. If only one of FIELD0
                        // and FIELD1 is present, no child is created.
                        variant1 = false; variant2 = false;
                        bool is_fb = false;

                        string label = "";
                        if (_fieldData.get(new object[] { field, "SUB", (string)sub, "FIELD" }, ref label))
                            is_fb = true;

                        if (_fieldData.get(new object[] { field, "SUB", (string)sub, "FIELD0" }) != null)
                            variant1 = true;
                        if (_fieldData.get(new object[] { field, "SUB", (string)sub, "FIELD1" }) != null)
                            variant2 = true;
                        if (variant1 && variant2)
                        {
                            int? ansicht = null;
                            _elemData.att_get("VIEW", ref ansicht);
                            if (ansicht != null)
                            {
                                // The pair {1-v, v} covers both views when VIEW is 0 or 1, and the
                                // current view runs last. For example, VIEW = 1 initialises view 0
                                // and then view 1, each with the label of its own FIELDn.
                                foreach (var stack_view in new int[] { 1 - (int)ansicht, (int)ansicht })
                                {
                                    string label_key = "FIELD" + (stack_view).ToString();

                                    _fieldData.get(new object[] { field, "SUB", (string)sub, label_key }, ref label);
                                    cpl_elem_init_field(CplArray.Append(stack, (string)sub), label, "", (stack_view).ToString());
                                }
                            }
                        }
                        else if (is_fb && !variant1 && !variant2)
                        {
                            cpl_elem_init_field(CplArray.Append(stack, (string)sub), label, "", "");
                        }
                    }
                }

                string[] axis_parall_lst = new string[] { };

                object[] axis_lst = new object[] { };
                if (_fieldData != null)
                    _fieldData.getKeyList(ref axis_lst, new object[] { field, "AXIS" });
                // Collects axes whose DLO equals 1. InsertAt 0 puts them in reverse key order.
                foreach (var axis in axis_lst)
                {
                    double val_double = 0d;
                    if (_fieldData.get(new object[] { field, "AXIS", (string)axis, "DLO" }, ref val_double) && val_double == 1d)
                        axis_parall_lst = CplArray.InsertAt(axis_parall_lst, 0, (string)axis);
                }

                VertexArray vl_ext = null;
                if (axis_parall_lst.Length != 0)
                {
                    DataItem gen;
                    DataItem tag = new DataItem();
                    Vertex3ArrayEx vl3 = new Vertex3ArrayEx();
                    Ename parent = new Ename();
                    _elemData.att_get("ORIG", ref parent);
                    bool is_lh;
                    // The left-hand flag comes from the parent object when there is one, otherwise
                    // from the ELEVATIONTYPE setting. When it is set, the view is flipped: view
                    // "1" becomes 0, and an empty view counts as 0 and becomes 1.
                    if (!Ename.isNullOrEmpty(parent))
                        is_lh = cpl.elevationType(parent) || cpl.elevationModel(parent);
                    else
                    {
                        int view_lhs = 0;
                        Main.cfgGet("ELEVATIONTYPE", ref view_lhs);
                        is_lh = view_lhs == 1;
                    }
                    int view_sel = view == "" ? 0 : Convert.ToInt32(view);
                    int view_eff = is_lh ? 1 - view_sel : view_sel;
                    gen = _elemData.gen_from_cfg(true);
                    gen.set("VIEW", view_eff);
                    // Geometry is computed for the effective view. The vertex list whose string
                    // matches "FIELD\" plus this field's stack key (without any view suffix) is
                    // taken, and the last match wins.
                    Main.elemCalc(gen, ref tag, ref vl3);
                    var fldtxt = "FIELD\\" + cpl.lst_key(stack, "\\");
                    vl_ext = null;
                    for (int i = 0; i < vl3.len(); i++)
                    {
                        var vert = vl3.getVertex2ArrayEx(i);
                        for (int j = 0; j < vert.len(); j++)
                        {
                            if (vert.getVertexArrayEx(j).getStr() == fldtxt)
                                vl_ext = vert.getVertexArrayEx(j).getVl();
                        }
                    }

                }

                // Each DLO axis gets its minimum from the field geometry and its own ANGLE. The
                // axis is skipped when the angle is missing or no minimum is returned.
                foreach (var axis in axis_parall_lst)
                {
                    var cpl = cpl_elem_axis_parallel(_elemData.gen_from_cfg(true), field, axis);
                    double? angle = null;
                    _fieldData.get(new object[] { field, "AXIS", (string)axis, "ANGLE" }, ref angle);
                    double? dlo_min = null;
                    if (angle != null)
                        dlo_min = Main.gVlExtmaxX(vl_ext, (double)angle);
                    if (dlo_min != null)
                        Main.elemAxisDloSet(_elemData.gen_from_cfg(true), field, (double)dlo_min, cpl, false);
                }
            }
            else
            {
                // For an unknown type the position maps to "" and its field entry stays null.
                _treeData.set(CplArray.Append(stack, ""), "");
                _elemData.att_set("TREE", _treeData);
            }

            // FIELD and FIELD0 are published only when the stores hold a directory.
            if (_fieldData.isDir())
                _elemData.att_set("FIELD", _fieldData);
            if (_field0Data.isDir())
                _elemData.att_set("FIELD0", _field0Data);

            return _elemData.gen_from_cfg(true);
        }

        /// <summary>
        /// After a Yes, the configuration is reset from Main.elemUpd2011(). The VL attribute is
        /// saved beforehand and restored afterwards so the current geometry survives the reset. If
        /// an ELEM object is selected through Main.editObj, its naming fields are cleared and its
        /// CREATE and CHANGE times are set to now. Main.elemInit runs whether or not an object was
        /// selected.
        /// </summary>
        public static void peldetro_elem_reset()
        {
            if (System.Windows.Forms.MessageBox.Show(Main.msgGet("PELDETRO_DRAW_020", "Alle Einstellungen zurücksetzen"), Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                VertexArray vl = new VertexArray();
                _elemData.att_get("VL", ref vl);
                _elemData.gen_to_cfg(Main.elemUpd2011(), false);
                _elemData.att_set("VL", vl);

                Ename selection = new Ename();
                DtaFilePointer objDta = new DtaFilePointer();
                if (Main.editObj(ref selection, "ELEM"))
                {
                    objDta = DtaFilePointer.open(DtaType.DIR, DtaFilePointer.kReadWrite, selection, null);
                    objDta.set(new object[] { "", "NAME" }, "");
                    objDta.set(new object[] { "", "ORDER" }, "");
                    objDta.set(new object[] { "", "LABEL" }, "");
                    objDta.set(new object[] { "", "OBJ" }, null);
                    objDta.lobjSet(new object[] { "", "CREATE" }, System.DateTime.Now);
                    objDta.lobjSet(new object[] { "", "CHANGE" }, System.DateTime.Now);
                }
                Main.elemInit();
            }
        }

        /// <summary>
        /// Clears the image's graphics, delegates the drawing to the overload that takes img.gdx(),
        /// and then zooms the image to fit its content.
        /// </summary>
        public static void cpl_dcl_image_elem(CplDisplayImage img, DataItem obj, DataItem parm = null)
        {
            img.gdx().clear();
            cpl_dcl_image_elem(img.gdx(), obj, parm);
            img.zoomExtents();
        }
    }
}
