/*
 * Supports the elevation element dialog through four static stores: _treeData maps tree paths to
 * field names, with each node's own value under the empty key; _fieldData holds values per field
 * name; _field0Data holds defaults per object; and _elemData carries them as the TREE, FIELD and
 * FIELD0 attributes. The recursive walkers descend a path by appending child keys, skipping the
 * empty key. Each method that changes _treeData, _fieldData or _field0Data then writes it back
 * with att_set, so later readers of _elemData see the change. Defaults come from configuration,
 * and cpl_elem_init_value turns size codes into lengths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cpl_Net;
using QuavaNorSharp.Basics;
using System.Collections;
using NetBase.Views;
using System.Windows.Interactivity;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.Windows.Forms;
using QuavaNorSharp.Dialoge;
using NetBase;

using PRIBEREN.Model;



namespace QuavaNorSharp.Dialoge
{
    using cpl = Cpl_Net.Main;
    public partial class ElemDlg_Elevation : CplForm
    {

        /// <summary>
        /// Lists the fields reachable from the tree path, descending through every child key. An
        /// empty stack starts at the first top-level key.
        /// </summary>
        public static string[] cpl_elem_fields(DataItem tree, int view, string[] stack)
        {
            // With an empty path the walk starts at the first top-level key. If the tree is null
            // or has no keys, the path stays empty and the lookups below use it as it is.
            if (stack.Length == 0)
            {
                object[] objs = new Object[0];
                if (tree != null) { tree.getKeyList(ref objs); }
                if (objs.Length > 0) { stack = new string[] { (string)objs[0] }; }
            }

            string val = "";
            // Appending the empty key reads the node's own value, which is the field name stored
            // at this path. It stays "" when the tree is null or the entry is missing.
            if (tree != null) { tree.get(stack.Append(""), ref val); }

            // The result lists this node's field first and then each child's results in key-list
            // order, so the walk is depth first and pre-order. Empty field names are kept in the
            // result as well.
            string[] cur_fields = new string[] { val };
            // A field named after its own path plus the view suffix brings along its counterpart
            // for the other view, for example "0\1" + "0" adds "0\1" + "1".
            if (val == QuavaNorSharp.cpl.lst_key(stack, "\\") + view.ToString())
            {
                cur_fields = cur_fields.Append(QuavaNorSharp.cpl.lst_key(stack, "\\") + (1 - view).ToString());
            }

            // The subtree at the current path is fetched through a DataKey so that its child keys
            // can be listed. A null tree or a missing node ends the walk here.
            var key = new DataKey();
            if (stack != null && stack.Length != 0) { key.set(stack); }
            var dd = tree != null ? tree.get(key) : null;
            if (dd != null)
            {
                object[] keys = null;
                dd.getKeyList(ref keys);
                // The empty key holds the node's own value, so it is skipped when recursing.
                keys = keys.Remove("");

                foreach (string i in keys)
                {
                    // Each recursive call looks up from the tree root with the path extended by
                    // one key, for example ["0"] and then ["0","1"].
                    var field = cpl_elem_fields(tree, view, stack.Append(i));
                    cur_fields = cur_fields.Append(field);
                }
            }

            return cur_fields;
        }

        /*********************************************************************************/
        /* 確定變異項目資料。
        
        /*------------------------------------------------------------------------------ */
        public static DataItem cpl_elem_variants(string obj)
        {
            // A null object name is treated as empty.
            if (obj == null || obj.Length == 0) { obj = ""; }

            // The empty item is replaced by whichever VARIANT lookup runs below, so the result is
            // whatever elemGet returns for that path.
            DataItem data = new DataItem();
            var ref_obj = "";

            // When the variant entry carries REF, the referenced object's variants are returned
            // instead of the object's own.
            if (cpl.elemGet(new object[] { "ELEVATION", obj, "VARIANT", "REF" }, ref ref_obj))
            {
                // Only one REF step is taken; a REF inside the referenced object's own VARIANT
                // entry is not followed.
                data = cpl.elemGet(new object[] { "ELEVATION", ref_obj, "VARIANT" });
            }
            else
            {
                data = cpl.elemGet(new object[] { "ELEVATION", obj, "VARIANT" });
            }

            return data;
        }

        /*-------------------------------------------------------------------------------*/
        public static void cpl_elem_dlg_field_purge()
        {
            // keys holds the field names that remain in use, and every top-level entry of
            // _fieldData that is not among them is cleared.
            var keys = cpl_elem_dlg_fields(new string[] { });

            // 清理沒用的 key
            object[] objs = new Object[0];
            // A null _fieldData leaves the key list empty, so nothing is cleared and nothing is
            // written back.
            if (_fieldData != null) { _fieldData.getKeyList(ref objs); }
            foreach (string s in objs)
            {
                if (!keys.Contains(s)) { _fieldData.set(s, null); }
            }
            // FIELD is written back only while _fieldData is still a directory after the clearing.
            if (_fieldData != null && _fieldData.isDir()) { _elemData.att_set("FIELD", _fieldData); }
        }

        /// <summary>
        /// Returns the axis keys of the field that run parallel to the given axis, ordered by their
        /// split position from lowest to highest.
        /// </summary>
        public static string[] cpl_elem_axis_parallel(DataItem obj, string cfield, string axis)
        {
            if (obj == null) { return new string[] { }; }

            double? val = null;
            // The ANGLE, START and END of the given axis are the reference for every axis under
            // the same field. START and END default to "VL".
            obj.get(new Object[] { "FIELD", cfield, "AXIS", axis, "ANGLE" }, ref val);

            string val_start = "VL";
            obj.get(new Object[] { "FIELD", cfield, "AXIS", axis, "START" }, ref val_start);

            string val_end = "VL";
            obj.get(new Object[] { "FIELD", cfield, "AXIS", axis, "END" }, ref val_end);

            // 取平行軸
            DataItem dd = null;
            var key = new DataKey();
            // Every axis of the field is a candidate, including the given one. The empty key,
            // which holds the AXIS node's own value, is dropped.
            key.set(new object[] { "FIELD", cfield, "AXIS" });
            dd = obj != null ? obj.get(key) : null;
            object[] keys = new object[] { };
            if (dd != null) { dd.getKeyList(ref keys); }
            keys = keys.Remove("");

            string[] key_sus = null;
            // Collects each matching axis with its split position; only these entries are ordered
            // below.
            DataItem div = new DataItem();
            // Example of a kept axis: the given axis has ANGLE 90 with START and END unset, and
            // _RNDA is 0.001. Axis B has ANGLE 90.0005, no START or END, and ISDIV 1. The
            // difference 0.0005 is within the tolerance and both ends read "VL", so B is recorded
            // with its split position.
            foreach (string s in keys)
            {
                double? val_s = null;
                obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "ANGLE" }, ref val_s);

                string val_start_s = "VL";
                obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "START" }, ref val_start_s);

                string val_end_s = "VL";
                obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "END" }, ref val_end_s);

                Object div_val_s = "";
                // DIVIDE may hold a keyword or a number, so it is read first as an object and then
                // again as a double.
                if (!obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "DIVIDE" }, ref div_val_s))
                {
                    div_val_s = 0.0;
                    if (!obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "DIVIDE" }, ref div_val_s))
                    {
                        div_val_s = null;
                    }
                }

                // "CL", "CC" and "CR" become 0.0, 0.5 and 1.0. Any other non-double value counts
                // as 0.5, so every kept entry holds a number.
                if (div_val_s != null)
                {
                    if (div_val_s.GetType() == typeof(String) && (string)div_val_s == "CC") { div_val_s = 0.5; }
                    else if (div_val_s.GetType() == typeof(String) && (string)div_val_s == "CL") { div_val_s = 0.0; }
                    else if (div_val_s.GetType() == typeof(String) && (string)div_val_s == "CR") { div_val_s = 1.0; }
                    else if (div_val_s.GetType() != typeof(Double)) { div_val_s = 0.5; }
                }

                bool chk_1 = false;
                int isdiv_s = 1;
                // ISDIV keeps the value 1 when the entry is not set.
                obj.get(new Object[] { "FIELD", cfield, "AXIS", s, "ISDIV" }, ref isdiv_s);

                // The given axis always passes this check; any other axis passes only when its
                // ISDIV is nonzero, and a missing ISDIV counts as 1.
                if (s == axis || isdiv_s != 0) { chk_1 = true; }

                bool chk_2 = false;
                // An axis without an ANGLE is never kept, and when the given axis has no ANGLE the
                // result is empty.
                if (val.HasValue && val_s.HasValue)
                {
                    double offset = 0.0;
                    // When _RNDA is not configured, the tolerance stays 0.0, so angles must be
                    // exactly equal.
                    cpl.cfgGet("_RNDA", ref offset);
                    // Angles match within the _RNDA tolerance rather than exactly, and START and
                    // END must match as strings ("VL" when unset).
                    if (Math.Abs(val_s.Value - val.Value) <= offset) { chk_2 = true; }

                    if (chk_1 && chk_2 && val_start == val_start_s && val_end == val_end_s)
                    {
                        key_sus = key_sus.InsertAt(0, s);
                        div.set(s, div_val_s);
                    }
                }
            }


            // Example: A at 0.0, B at 1.0 and C at 0.5 come out as A, C, B.
            SortedList<string, double> src = new SortedList<string, double>();
            keys = new object[] { };
            if (div != null) { div.getKeyList(ref keys); }
            if (keys.Length != 0)
            {
                for (int m = 0; m < keys.Length; ++m)
                {
                    double? val_sel = null;
                    div.get(keys[m], ref val_sel);
                    // An axis whose DIVIDE could be read in neither form was given null above, so
                    // it is skipped here and does not appear in the result.
                    if (val_sel != null) { src.Add((string)keys[m], val_sel.Value); }
                }
            }
            // SortedList orders by key name. The keys and values are copied out into parallel
            // arrays in that same order so that they can be sorted again together.
            var t_keys = src.Keys;
            var val_keys = new string[t_keys.Count];
            t_keys.CopyTo(val_keys, 0);
            var t_vals = src.Values;
            var val_vals = new double[t_vals.Count];
            t_vals.CopyTo(val_vals, 0);

            // Array.Sort with two arrays sorts the split positions and moves each key along with
            // its value. The sort is not stable, so axes with equal split positions may come out
            // in any order.
            Array.Sort(val_vals, val_keys);

            key_sus = new string[] { };
            for (int m = 0; m < val_vals.Length; m++)
            {
                // The keys are sorted together with their values, so the result follows split
                // position, not key name.
                key_sus = key_sus.Append(val_keys[m]);
            }

            return key_sus;
        }

        /// <summary>
        /// Returns true only when the five B values (key "B") or the five FB values (any other key)
        /// are all equal. A missing value after the first is compared as null.
        /// </summary>
        public static bool ath_elem_fb_equal(string key, DataItem data)
        {
            if (data == null) { return false; }

            // Key "B" checks B0 to B4, and every other key checks FB0 to FB4.
            if (key == "B")
            {
                var keys = new string[] { "B0", "B1", "B2", "B3", "B4" };
                double? pre_val = null, cur_val = null;
                for (int i = 0; i < keys.Length; ++i)
                {
                    if (i == 0)
                    {
                        // The first value is the reference, and each later read is compared with
                        // the one before it, so equality has to hold through all five.
                        data.get(keys[i], ref pre_val);
                    }
                    else
                    {
                        // The previous value advances only when the last read found a value.
                        if (cur_val.HasValue) { pre_val = cur_val; }
                        data.get(keys[i], ref cur_val);
                        // Returns false at the first mismatch. Example: for B0 to B4 of 300, 300,
                        // 250, 300 and 300, the third read gives 250 against 300 and the method
                        // stops there.
                        if (pre_val != cur_val) { return false; }
                    }
                }
            }
            else
            {
                var keys = new string[] { "FB0", "FB1", "FB2", "FB3", "FB4" };
                double? pre_val = null, cur_val = null;
                for (int i = 0; i < keys.Length; ++i)
                {
                    if (i == 0)
                    {
                        data.get(keys[i], ref pre_val);
                    }
                    else
                    {
                        if (cur_val.HasValue) { pre_val = cur_val; }
                        data.get(keys[i], ref cur_val);
                        if (pre_val != cur_val) { return false; }
                    }
                }
            }

            // If none of the five values is found and the reads leave them null, each comparison
            // is null against null, which C# treats as equal, so the result is true.
            return true;
        }

        /// <summary>
        /// When a CUT entry exists, CUT is compared together with the four corners; otherwise only
        /// the corners must match.
        /// </summary>
        public static bool ath_elem_cut_equal (DataItem data)
        {
            var sub_key = new DataKey();
            sub_key.set("CUT");
            // data may be null here. The corner-only branch then runs, every read is skipped, all
            // values stay "" and the result is true.
            var sub_dd = data != null ? data.get(sub_key) : null;

            if (sub_dd != null)
            {
                // Example: CUT "G" with TL, TR, BL and BR all "G" gives true. A BR of "S" makes
                // the last comparison fail.
                var keys = new string[] { "CUT", "TL", "TR", "BL", "BR" };
                string pre_val = "", cur_val = "";
                for (int i=0; i<keys.Length; ++i)
                {
                    if (i == 0)
                    {
                        data?.get(keys[i], ref pre_val);
                    }
                    else 
                    {
                        // cur_val starts empty, so at the first comparison the reference stays the
                        // first value read.
                        if (cur_val.Length > 0) { pre_val = cur_val; }
                        data?.get(keys[i], ref cur_val);
                        if (pre_val != cur_val) { return false; }
                    }
                }
            }
            else
            {
                // Without a CUT entry only the four corners are compared, starting from TL.
                var keys = new string[] { "TL", "TR", "BL", "BR" };
                string pre_val = "", cur_val = "";
                for (int i = 0; i < keys.Length; ++i)
                {
                    if (i == 0)
                    {
                        data?.get(keys[i], ref pre_val);
                    }
                    else
                    {
                        if (cur_val.Length > 0) { pre_val = cur_val; }
                        data?.get(keys[i], ref cur_val);
                        if (pre_val != cur_val) { return false; }
                    }
                }
            }

            return true;
        }


        // 檢查主選項的欄位值
        public static DataItem ath_elem_field_data(string field)
        {
            var obj_type = "ELEVATION";
            var obj_sel = "";
            // OBJ names the element object chosen for this field. It stays "" when _fieldData is
            // null or has no entry for the field.
            if(_fieldData != null) { _fieldData.get(new object[] { field, "OBJ" }, ref obj_sel); }

            int? com = null;
            // COMPOUND is read from the object's configuration entry under the empty key. Any
            // value other than 1, or no value, takes the plain branch below.
            cpl.elemGet(new object[] { obj_type, obj_sel, "", "COMPOUND" }, ref com);
            var data = new DataItem();
            if (com == 1)   // 組成複數物件
            {
                // 讀出子物件
                object[] objs = new object[] { };
                // The field's SUB entries name its sub-objects. _fieldData is used without a null
                // check inside the loop, which runs only when this list is non-empty and therefore
                // only when _fieldData is set.
                if (_fieldData != null) { _fieldData.getKeyList(ref objs, new Object[] { field, "SUB" }); }

                foreach (var s in objs)
                {
                    // Each sub-object's values are stored under a child field name made of the
                    // parent name, a backslash and the sub key; for example "0\1" and "2" give
                    // "0\1\2".
                    var cfield = field + @"\" + s;

                    var cobj_sel = "";
                    _fieldData.get(new object[] { cfield, "OBJ" }, ref cobj_sel);

                    var svar = new string[] { };
                    // Attributes named in the sub-object's NOT_EDIT list are not taken from that
                    // sub-object.
                    cpl.elemGet(new object[] { obj_type, cobj_sel, "", "NOT_EDIT" }, ref svar);

                    var obj_fields = new[] { "VT", "DEPTH", "B0", "B1", "B2", "B3", "B4", "FB0", "FB1", "FB2", "FB3", "FB4" };
                    // All sub-objects write into the same item, so when two of them carry the same
                    // attribute, the later one in the SUB list wins.
                    foreach (var obj_field in obj_fields)
                    {
                        if (!svar.Contains(obj_field))
                        {
                            double val = 0.0;
                            // Only values that are actually found are copied; a missing attribute
                            // is left out rather than set to 0.
                            if (_fieldData.get(new Object[] { cfield, obj_field }, ref val))
                            {
                                data.set(obj_field, val);
                            }
                        }
                    }

                    if (!svar.Contains("CUT"))
                    {
                        // CUT is copied as a whole item, not as a single string.
                        var val = _fieldData.get(new Object[] { cfield, "CUT" });
                        if (val != null) { data.set("CUT", val); }
                    }

                    if (!svar.Contains("IS_SYMBOL")) 
                    {
                        int? val = 0;
                        if (_fieldData.get(new Object[] { cfield, "IS_SYMBOL" }, ref val))
                        {
                            data.set("IS_SYMBOL", val);
                        }
                    }

                    if (!svar.Contains("SYMBOL"))
                    {
                        string val = "";
                        if (_fieldData.get(new Object[] { cfield, "SYMBOL" }, ref val))
                        {
                            data.set("SYMBOL", val);
                        }
                    }

                    if (!svar.Contains("IS_FRAME"))
                    {
                        int? val = 0;
                        if (_fieldData.get(new Object[] { cfield, "IS_FRAME" }, ref val))
                        {
                            data.set("IS_FRAME", val);
                        }
                    }
                }
            }
            else
            {
                // For a plain object the field's own subtree is returned. When _fieldData is null,
                // the empty item created above is returned instead.
                if (_fieldData != null) { data = _fieldData.get(field); }
            }

            return data;
        }

        /// <summary>
        /// Only the listed codes are remapped, and only in English or metric units. Each code is
        /// replaced by a metric size, converted to the drawing unit and then to text units.
        /// Example: 80 becomes 3 metric before conversion. Any other value or unit is returned
        /// unchanged.
        /// </summary>
        public static double cpl_elem_init_value(double val)
        {
            // The unit is read on each call, and codes are remapped only in English and metric
            // drawings.
            var unit = cpl.acadUnitGet();
            
            if (unit == lUnit.iENGLISH || unit == lUnit.iMETRIC)
            {
                // The comparison is exact, so only the listed whole-number codes are mapped; a
                // value such as 80.5 passes through unchanged.
                if (val == 80) //3
                {
                    val = 3;
                    // The first conversion turns the metric size into the drawing unit, and the
                    // second turns that result into text units.
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 70) //2.5
                {
                    val = 2.5;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 60) //2.25
                {
                    val = 2.25;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 50) //2
                {
                    val = 2;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 40) //1.5
                {
                    val = 1.5;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 30) //1.25
                {
                    val = 1.25;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 26) //1
                {
                    val = 1;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 20) //0.75
                {
                    val = 0.75;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 15) //0.5
                {
                    val = 0.5;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 13) //0.5
                {
                    // The codes 15, 13 and 10 all map to the same size of 0.5.
                    val = 0.5;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 10) //0.5
                {
                    val = 0.5;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == 5) //0.25
                {
                    val = 0.25;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
                else if (val == -5) //-0.25
                {
                    // -5 is the only negative code and maps to -0.25.
                    val = -0.25;
                    cpl.acad_unit_cv(ref val, lUnit.iMETRIC, unit);
                    cpl.acad_unit_cv(ref val, unit, lUnit.iTEXT);
                }
            }

            return val;
        }

        /// <summary>
        /// CONGENIAL may be stored as a list or as a single string; both forms come back as an
        /// array, and neither form gives an empty array.
        /// </summary>
        public static string[] cpl_elem_cogenial(string obj)
        {
            var obj_type = "ELEVATION";
            string[] congeial = new string[] { };
            // The list form is tried first. Only when that read fails is a single string read and
            // wrapped as a one-element array.
            if (!cpl.elemGet(new object[] { obj_type, obj, "", "CONGENIAL" }, ref congeial))
            {
                string val = "";
                if (cpl.elemGet(new object[] { obj_type, obj, "", "CONGENIAL" }, ref val))
                {
                    congeial = new string[] { val };
                }
            }
            // When neither form is found, the empty array created at the start is returned.
            return congeial;
        }

        // 設定同類項欄位初值
        public static void cpl_elem_dlg_param_congenial_set()
        {
            var obj_type = "ELEVATION";

            _elemData.gen_from_cfg(true);

            int? view = 0;
            _elemData.att_get("VIEW", ref view);

            var pre_stack = new string[] { };
            // STACK is the tree path of the field open in the dialog. With an empty or missing
            // path, cfield stays "" and the lookups below use that name.
            _elemData.att_get("STACK", ref pre_stack);

            var cfield = "";
            if (pre_stack != null && pre_stack.Length > 0)
            {
                _treeData.get(pre_stack.Append(""), ref cfield);
            }

            var obj = "";
            _fieldData.get(new object[] { cfield, "OBJ" }, ref obj);
            // fb is the current field's whole subtree. When it is null, the panel copy stays empty
            // and the FRAME copies are skipped.
            var fb = _fieldData.get(cfield);

            var congenial = cpl_elem_cogenial(obj);

            string[] cur_congenial = null;
            // CONGENIAL holds the names of the congenial objects chosen for this field. A missing
            // list becomes empty, so both loops below do nothing.
            _elemData.att_get("CONGENIAL", ref cur_congenial);
            if (cur_congenial == null) { cur_congenial = new string[] { }; }

            // Only the numeric values of the current field are copied to congenial items; FRAME is
            // copied separately below.
            DataItem p_fb = new DataItem();
            object[] fb_keys = new object[] { };
            if (fb != null) { fb.getKeyList(ref fb_keys); }
            fb_keys = fb_keys.Remove("");
            foreach (string s in fb_keys)
            {
                double? val = null;
                if (fb.get(s, ref val))
                {
                    p_fb.set(s, val);
                }
            }

            // 預設項目使用指定值
            foreach (string s in cur_congenial)
            {
                // Configuration defaults are built only for items that have no FIELD0 entry yet.
                // An existing entry keeps its values until the panel copy below.
                if (_field0Data.get(s) == null)
                {
                    // The OBJ of the new entry is the item's own name.
                    _field0Data.set(new Object[] { s, "OBJ" }, s);
                    // The top-level default keys come from FIELD\0 of the item's element entry. A
                    // missing directory gives no keys.
                    fb_keys = cpl.elemDir(new string[] { "ELEVATION", s, "FIELD", "0" });
                    if (fb_keys == null) { fb_keys = new object[] { }; }
                    // FRAME is a subtree and is filled separately below, not as a flat value.
                    if (fb_keys.Length > 0) { fb_keys = fb_keys.Remove("FRAME"); }
                    foreach (Object obj_fb_key in fb_keys)
                    {
                        double? val = null;
                        cpl.elemGet(new object[] { "ELEVATION", s, "FIELD", "0", (string)obj_fb_key }, ref val);
                        // ANGLE is converted with gRad; other numbers pass through the unit
                        // mapping for default values.
                        if ((string)obj_fb_key == "ANGLE" && val != null)
                        {
                            val = cpl.gRad(val.Value);
                        }
                        else if (val != null)
                        {
                            val = cpl_elem_init_value(val.Value);
                        }
                        // A key whose value could not be read is still written, with null as its
                        // value.
                        _field0Data.set(new Object[] { s, (string)obj_fb_key }, val);
                    }

                    // frame
                    fb_keys = new object[] { };
                    // Each FRAME child is copied one level deeper, with the same handling for
                    // ANGLE and for unit values.
                    fb_keys = cpl.elemDir(new string[] { "ELEVATION", s, "FIELD", "0", "FRAME" });
                    if (fb_keys == null) { fb_keys = new object[] { }; }
                    foreach (Object fb_key in fb_keys)
                    {
                        var sub_val_keys = cpl.elemDir(new string[] { "ELEVATION", s, "FIELD", "0", "FRAME", (string)fb_key });

                        foreach (Object val_key in sub_val_keys ?? new object[] { })
                        {
                            double? val = null;
                            cpl.elemGet(new object[] { "ELEVATION", s, "FIELD", "0", "FRAME", (string)fb_key, (string)val_key }, ref val);
                            if ((string)val_key == "ANGLE" && val != null)
                            {
                                val = cpl.gRad(val.Value);
                            }
                            else if (val != null)
                            {
                                val = cpl_elem_init_value(val.Value);
                            }
                            _field0Data.set(new Object[] { s, "FRAME", (string)fb_key, (string)val_key }, val);
                        }
                    }

                    // cut
                    var cut = "";
                    // Corners without a value inherit the CUT value, which is "G" when CUT itself
                    // is unset.
                    if (!_field0Data.get(new Object[] { s, "CUT", "CUT" }, ref cut)) { cut = "G"; }
                    // Example: with CUT\CUT unset, cut is "G", so CUT, TL, TR, BL and BR all
                    // become "G" wherever they are missing. With CUT\CUT "S" and TL missing, TL
                    // becomes "S", and corners that are already set keep their values.
                    foreach (string t in new string[] { "CUT", "TL", "TR", "BL", "BR" })
                    {
                        var cut_var = "";
                        if (!_field0Data.get(new Object[] { s, "CUT", t }, ref cut_var))
                        {
                            _field0Data.set(new Object[] { s, "CUT", t }, cut);
                        }
                    }
                }
            }

            // 指定的同類項目使用面板值
            foreach (string s in cur_congenial)
            {
                // Panel values then overwrite the matching keys of every congenial item, including
                // items that already had entries.
                fb_keys = new object[] { };
                p_fb.getKeyList(ref fb_keys);

                foreach (Object key in fb_keys)
                {
                    _field0Data.set(new Object[] { s, (string)key }, p_fb.get((string)key));
                }

                fb_keys = new object[] { };
                // The current field's FRAME values are copied frame by frame and key by key. Keys
                // that the current field lacks keep their old values in the target.
                if (fb != null) { fb.getKeyList(ref fb_keys, "FRAME"); }
                foreach (string key in fb_keys)
                {
                    var sub_keys = new object[] { };
                    fb.getKeyList(ref sub_keys, new object[] { "FRAME", key });
                    foreach (object sub_key in sub_keys)
                    {
                        _field0Data.set(new Object[] { s, "FRAME", key, (string)sub_key }, fb.get(new object[] { "FRAME", key, (string)sub_key }));
                    }
                }

                // 寫回
                fb_keys = new object[] { };
                if (_fieldData != null) { _fieldData.getKeyList(ref fb_keys); }
                // Every stored field whose OBJ equals this congenial item gets the same panel
                // values, so matching fields stay in step.
                foreach (string s_sub in fb_keys)
                {
                    var s_sub2 = "";
                    // Example: the current field has VT 3.0 and CONGENIAL is ["W2"]. Every stored
                    // field whose OBJ reads "W2" gets VT 3.0 and the current field's FRAME values.
                    if (_fieldData.get(new Object[] { s_sub, "OBJ" }, ref s_sub2) && s_sub2 == s)
                    {
                        var field_keys = new object[] { };
                        p_fb.getKeyList(ref field_keys);
                        foreach (Object key in field_keys)
                        {
                            _fieldData.set(new Object[] { s_sub, (string)key }, p_fb.get((string)key));
                        }

                        field_keys = new object[] { };
                        if (fb != null) { fb.getKeyList(ref field_keys, "FRAME"); }
                        foreach (string key in field_keys)
                        {
                            var val_keys = new object[] { };
                            fb.getKeyList(ref val_keys, new object[] { "FRAME", key });
                            foreach (object val_key in val_keys)
                            {
                                _fieldData.set(new Object[] { s_sub, "FRAME", key, (string)val_key }, fb.get(new object[] { "FRAME", key, (string)val_key }));
                            }
                        }
                    }
                }

                
            }

            // Both stores are published after all items have been processed, and only while they
            // are directories.
            if (_fieldData.isDir()) { _elemData.att_set("FIELD", _fieldData); }
            if (_field0Data.isDir()) { _elemData.att_set("FIELD0", _field0Data); }
        }

        /// <summary>
        /// True only when exactly one distinct value exists across all frames; no frames, or frames
        /// without the key, give false.
        /// </summary>
        public static bool cpl_elem_dlg_frame_param_equal(string cfield, string key)
        {
            var fb_keys = new object[] { };
            // _fieldData is read without a null check. Each key under the field's FRAME entry
            // names one frame.
            _fieldData.getKeyList(ref fb_keys, new object[] { cfield, "FRAME" });

            double[] s_val = new double[] { };
            foreach (var s in fb_keys)
            {
                double val = 0.0;
                // Frames without the key are skipped rather than counted, so a value that is found
                // in only one frame still gives true.
                if (_fieldData.get(new object[] { cfield, "FRAME", s, key }, ref val))
                {
                    s_val = QuavaNorSharp.cpl.lst_cons_uniq(val, s_val, 0);
                }
            }

            if (s_val.Length == 1) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Fills val with a configured default for the attribute at the given key path, and returns
        /// whether such a default was found.
        /// </summary>
        public static bool cpl_elem_init_field_value(string[] key, ref Object val)
        {
            var unit = cpl.acadUnitGet();

            var obj_type = "ELEVATION";

            #region 指定項目要提供欄位初值
            string last_key = "";
            // The last key element decides the default type. An empty key array leaves last_key as
            // "" and val as the caller passed it.
            if (key.Length != 0) { last_key = key[key.Length - 1]; }

            // The default type is set before the lookup; when the configuration has no entry, the
            // method returns false and the caller keeps this default.
            if (last_key == "TYPE" || last_key == "SYMBOL")
            {
                val = "";
            }
            else if (last_key == "VT" ||
                        last_key == "FB0" || last_key == "FB1" || last_key == "FB2" || last_key == "FB3" || last_key == "FB4" ||
                        last_key == "B0" || last_key == "B1" || last_key == "B2" || last_key == "B3" || last_key == "B4" || 
                        last_key == "LENGTH")
            {
                // Keys other than these and TYPE or SYMBOL keep the val passed by the caller.
                val = 0.0;
            }

            // The lookup path is "*ATH_ELEM*", "ELEVATION", followed by the key elements. Example:
            // key ["VT"] with a configured 80 in a metric drawing returns 3 metric converted to
            // text units.
            if (cpl.cfgGet(new[] { "*ATH_ELEM*", obj_type }.Append(key.ToObjects()), ref val))
            {
                // Configured ANGLE values are converted with gRad, and other doubles go through
                // the unit mapping for default values.
                if (last_key == "ANGLE" && val.GetType() == typeof(Double))
                {
                    val = cpl.gRad((Double)val);
                }
                else if (val.GetType() == typeof(Double))
                {
                    val = cpl_elem_init_value((Double)val);
                }
                return true;
            }
            #endregion

            return false;
        }

        /// <summary>
        /// Returns the configured subtree at the key path instead of a single value. val is left
        /// untouched when the path is absent.
        /// </summary>
        public static bool cpl_elem_init_field_value(string[] key, ref DataItem val)
        {
            var obj_type = "ELEVATION";

            #region 指定項目要提供欄位初值
            cpl.cfgGet(new object[] { "*FRONT*", "MODE" });
            // The same path is read twice, once to test whether it exists and once to take the
            // item.
            if (cpl.cfgGet(new[] { "*ATH_ELEM*", obj_type }.Append(key.ToObjects())) != null)
            {
                val = cpl.cfgGet(new[] { "*ATH_ELEM*", obj_type }.Append(key.ToObjects()));
                return true;
            }
            #endregion

            return false;
        }


        // 搜尋追溯修改路徑
        public static void cpl_elem_tree_set(string[] stack, int view)
        {
            // Walks the subtree at the path depth first and renames node field names that are not
            // plain path keys so that they end in the given view digit. An empty path starts at
            // the first top-level key.
            if (stack.Length == 0)
            {
                var top_keys = new Object[] { };
                if (_treeData != null) { _treeData.getKeyList(ref top_keys); }
                if (top_keys.Length != 0) { stack = stack.Append((string)top_keys[0]); }
            }

            var cfield = "";
            _treeData.get(stack.Append(""), ref cfield);
            // Empty names and names equal to the bare path key are left as they are, and any other
            // name is reset. Example: for a path key "0\1" and view 1, a stored "0\10" becomes
            // "0\11".
            if (!(cfield == "" || cfield == QuavaNorSharp.cpl.lst_key(stack, @"\"))) 
            {
                // The path is rebuilt as an object array with the empty key appended, which
                // addresses the node's own value.
                _treeData.set(new object[] { }.Append(stack).Append(""), QuavaNorSharp.cpl.lst_key(stack, @"\") + view.ToString());
                // TREE is republished after each change, not once at the end of the walk.
                _elemData.att_set("TREE", _treeData);
            }

            var key = new DataKey();
            key.set(stack);
            var dd = _treeData != null ? _treeData.get(key) : null;

            object[] keys = new Object[] { };
            if (dd != null) { dd.getKeyList(ref keys); }
            keys = keys.Remove("");

            foreach (string s in keys)
            {
                // The children of every node are visited, whether or not that node's name changed.
                cpl_elem_tree_set(stack.Append(s), view);
            }
        }

        /// <summary>
        /// For a compound object the value is written to the top field and its object. This happens
        /// only when that object's NOT_EDIT list does not name the attribute.
        /// </summary>
        public static object ath_elem_field_set(string[] stack, string[] key, Object val)
        {
            var cfield = "";
            // With a null or empty path, cfield stays "" and the field and object lookups use that
            // name.
            if (stack != null && stack.Length != 0) { _treeData.get(stack.Append(""), ref cfield); }

            var obj_type = "ELEVATION";
            var obj = "";
            _fieldData.get(new object[] { cfield, "OBJ" }, ref obj);

            int? com = null;
            cpl.elemGet(new object[] { obj_type, obj, "", "COMPOUND" }, ref com);
            if (com == 1)   // 組成複數物件
            {
                // 取得主目錄記錄
                object[] objs = new object[] { };
                // The children of the path are listed in order to find the top field that the
                // writes below target.
                if (_treeData != null) { _treeData.getKeyList(ref objs, new Object[] { }.Append(stack)); }

                string top_cfield = "";
                // When there are several entries, the last one read decides top_cfield.
                foreach (string s in objs)
                {
                    _treeData.get(stack.Append(s).Append(""), ref top_cfield);
                }

                string top_obj = "";
                _fieldData.get(new object[] { top_cfield, "OBJ" }, ref top_obj);

                string[] not_edit = new string[] { };
                cpl.elemGet(new object[] { obj_type, top_obj, "", "NOT_EDIT" }, ref not_edit);

                // key must hold at least one element, because its last element names the attribute
                // that is checked against NOT_EDIT.
                var attr_k = key[key.Length - 1];
                if (!not_edit.Contains(attr_k))
                {
                    // The value goes both to the field's entry in _fieldData and to the object's
                    // entry in _field0Data, so the per-object defaults follow the edit.
                    _fieldData.set(CFG.Path(top_cfield, key), val);
                    _field0Data.set(CFG.Path(top_obj, key), val);
                }
            }
            else
            {
                // For a plain object the same pair of writes uses the field at the path and that
                // field's own object.
                _fieldData.set(CFG.Path(cfield, key), val);
                _field0Data.set(CFG.Path(obj, key), val);
            }

            if (_fieldData.isDir()) { _elemData.att_set("FIELD", _fieldData); }
            if (_field0Data.isDir()) { _elemData.att_set("FIELD0", _field0Data); }

            // The value is returned as it was passed, whether or not it was written.
            return val;
        }

        /// <summary>
        /// Returns the other fields at the same depth that use the same object. A field named after
        /// its own path has no associates.
        /// </summary>
        public static string[] cpl_elem_dlg_field_view_assoc(string[] stack, string cfield)
        {
            var val = new string[] { };

            if (cfield != QuavaNorSharp.cpl.lst_key(stack, @"\"))
            {
                var obj = "";
                _fieldData.get(new Object[] { cfield, "OBJ" }, ref obj);
                var tag_key = QuavaNorSharp.cpl.lst_key(stack, @"\");

                var keys = new object[] { };
                if (_fieldData != null) { _fieldData.getKeyList(ref keys); }
                foreach (string s in keys)
                {
                    // A field's depth is the number of backslash-separated parts in its name, and
                    // it is compared with the path length. Example: with a two-key path, "0\11"
                    // can match, but "0\1\1" with three parts cannot.
                    var s_split = s.Split(@"\".ToCharArray());
                    var item_obj = "";
                    _fieldData.get(new Object[] { s, "OBJ" }, ref item_obj);
                    if (cfield != s && stack.Length == s_split.Length && obj == item_obj)
                    {
                        // Matches are prepended, so they come out in reverse key-list order.
                        val = val.InsertAt(0, s);
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// Records every path with its field name, depth first. Children of a compound object are
        /// not visited, and an empty stack starts at "0".
        /// </summary>
        public static CplMap_Unsorted<string[], string> cpl_elem_tree_obj (DataItem tree, string[] stack, CplMap_Unsorted<string[], string> lst)
        {
            // When gen_from_cfg gives null or the tree is null, a new empty map is returned and
            // the map passed in is not filled.
            if (_elemData.gen_from_cfg(true) == null || tree == null)
            {
                return new CplMap_Unsorted<string[], string>();
            }

            var obj_type = "ELEVATION";
            // Unlike the other walkers, an empty path starts at the literal key "0" rather than at
            // the first top-level key.
            if (stack.Length == 0) { stack = stack.Append("0"); }

            var val = "";
            if(stack != null&&stack.Length!=0) { tree.get(stack.Append(""), ref val); }

            // The path array is used as the map key.
            lst.Add(stack, val);

            var obj = "";
            // The OBJ of the field at this node decides whether its children are walked.
            if (_fieldData != null) { _fieldData.get(new Object[] { val, "OBJ" }, ref obj); }
            bool com = false;
            int? com_t = null;
            cpl.elemGet(new object[] { obj_type, obj, "", "COMPOUND" }, ref com_t);
            if (com_t == 1) { com = true; }

            var key = new DataKey();
            key.set(stack);

            var dd = tree != null ? tree.get(key) : null;

            object[] keys = new Object[] { };
            if (!com) 
            {
                if (dd != null) { dd.getKeyList(ref keys); }
                keys = keys.Remove("");
            }

            foreach (string s in keys)
            {
                // Each call adds to the same map and returns it, so the caller's map ends up
                // holding every visited path.
                lst = cpl_elem_tree_obj(tree, stack.Append(s), lst);
            }

            return lst;
        }


    }
}
