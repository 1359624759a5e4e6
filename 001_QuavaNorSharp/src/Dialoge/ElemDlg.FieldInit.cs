/*
 * Builds and reads the element setup kept under the "*ELEM*" config root, where a TREE item maps
 * stack paths to field keys and FIELD entries hold each field's object, values, cut corners,
 * variant and axis data copied from the "*ATH_ELEM*" ELEVATION templates. cpl_elem_init_field
 * fills one field from a template and recurses into its sub fields, saving the tree before it
 * descends because each nested call reloads TREE from the config. cpl_elem_tree_obj walks that
 * tree depth first into an ordered map of stack to field key, and cpl_elem_tree_txt turns the map
 * into indented label lines. The remaining helpers find the field or axis under a point in
 * computed outlines, reset the whole setup after a yes/no prompt, and draw an element into the
 * dialog's image control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using static Cpl_Net.Main;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg : CplForm

    {
        /// <summary>
        /// Returns the keys of the other fields at the same depth that use the same template object
        /// as cfield, newest insert first because each match goes to index 0. The result stays
        /// empty when cfield equals the key cpl.lst_key builds from the stack. Keys that
        /// cpl_elem_init_field creates with a view suffix differ from the plain stack key, so such
        /// a field can be matched with its siblings.
        /// </summary>
        public static string [] cpl_elem_field_view_assoc (string [] stack, string cfield)
        {
            string [] lst = { };
            if (cfield != cpl.lst_key (stack, "\\"))
            {
                string obj = "";
                cfgGet (new object[]{"*ELEM*","FIELD",cfield,"OBJ"}, ref obj);
                DataItem item = null;
                item = cfgGet (new object[]{"*ELEM*","FIELD"});
                object [] key = { };
                if (item != null) item.getKeyList (ref key);
                foreach (string key1 in key)
                {
                    // Depth is counted in backslash-separated parts, so a key "0\2" splits into
                    // two parts and matches only a stack of length 2.
                    string [] lstKeys = key1.Split ("\\".ToCharArray ());
                    string new_obj = "";
                    cfgGet (new object [] { "*ELEM*", "FIELD", key1, "OBJ" }, ref new_obj);
                    // A candidate needs a different key, the same depth and the same OBJ value;
                    // two fields whose OBJ lookups both fail keep "" and therefore also match.
                    if (cfield != key1 && stack.Length == lstKeys.Length && obj == new_obj)
                    {
                        lst = lst.InsertAt (0, key1);
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// Walks the TREE item depth first and adds one entry per node, mapping the node's stack
        /// path to the field key stored under its empty sub key. Children are visited in key-list
        /// order after their parent, and the walk stops below any node whose template is marked
        /// COMPOUND = 1. The same map is passed down and returned, so the caller gets parents
        /// before their descendants. When "*ELEM*" or the tree is missing, a new empty map is
        /// returned instead of the one passed in.
        /// </summary>
        public static CplMap_Unsorted <string [], string> cpl_elem_tree_obj (DataItem tree, string [] stack, CplMap_Unsorted <string [], string> lst)
        {
            DataItem eItem = cfgGet ("*ELEM*");
            if (eItem == null || tree == null) return new CplMap_Unsorted <string [], string> ();
            // An empty stack starts the walk at the root node "0".
            if (stack.Length == 0) stack = stack.Append ("0");
            string new_key = "";
            // The field key of a node lives under the empty sub key, the same slot
            // cpl_elem_init_field writes with tree.set (stack.Append (""), lst_key).
            if (stack != null && stack.Length > 0) tree.get (stack.Append (""), ref new_key);
            lst.Add (stack, new_key);
            string obj = "";
            eItem.get (new object [] { "FIELD", new_key, "OBJ" }, ref obj);
            string order = "ELEVATION";
            bool compound = false;
            int? ord = null;
            // A COMPOUND value of 1 in the template header (empty sub key) marks the object as
            // compound; any other value or a missing entry leaves compound false.
            cfgGet (new object [] { "*ATH_ELEM*", order, obj, "", "COMPOUND" }, ref ord);
            if (ord == 1) compound = true;
            DataKey key = new DataKey ();
            key.set (stack);
            DataItem item = null;
            if (tree != null) item = tree.get (key);
            object [] lstSubRead = { };
            if (!compound)
            {
                if (item != null) item.getKeyList (ref lstSubRead);
                // The empty key holds the node's own field key, not a child, so it is dropped
                // before recursing.
                lstSubRead = lstSubRead.Remove ("");
            }
            foreach (string sub1 in lstSubRead)
            {
                lst = cpl_elem_tree_obj (tree, stack.Append (sub1), lst);
            }
            return lst;
        }

        /// <summary>
        /// Turns the map from cpl_elem_tree_obj into one text line per listed field: one tab per
        /// level below the root, a "-" when the field has SUB data and its template is not
        /// compound, then the label. Example: a stack {"0","1","3"} with sub fields gives two tabs,
        /// "-", then the label. The label is the template's LABEL, or message ATH_DRAW_014 when the
        /// field has no object, and is then passed through msgGet as a message key with itself as
        /// the default.
        /// </summary>
        public static string [] cpl_elem_tree_txt (DataItem gen, CplMap_Unsorted <string [], string> obj_lst)
        {
            string [] ret = { };
            if (gen == null) return ret;
            string order = "ELEVATION";
            int ? view = null;
            gen.get ("VIEW", ref view);
            foreach (KeyValuePair <string [], string> item in obj_lst)
            {
                string [] v = item.Key;
                string key = item.Value;
                DataKey key1 = new DataKey ();
                key1.set (new object [] { "FIELD", key, "SUB" });
                DataItem eItem1 = null;
                if (gen != null) eItem1 = gen.get (key1);
                bool HasSubs = (eItem1 != null);
                string obj = "";
                gen.get (new object [] { "FIELD", key, "OBJ" }, ref obj);
                int? ord = null;
                cfgGet (new object [] { "*ATH_ELEM*", order, obj, "", "COMPOUND" }, ref ord);
                // Compound templates are shown without the "-" marker, in line with
                // cpl_elem_tree_obj not descending into them.
                if (HasSubs && ord == 1) HasSubs = false;
                string label_def = "";
                if (obj.Length == 0)
                {
                    label_def = msgGet ("ATH_DRAW_014", "nicht zugeordnet");
                }
                else
                {
                    cfgGet (new object [] { "*ATH_ELEM*", order, obj, "", "LABEL" }, ref label_def);
                }
                string obj_line = "";
                for (int i = 0; i < v.Length - 1; i++)
                {
                    obj_line += "\t";
                }
                obj_line += HasSubs ? "-" : "";
                // The label is used as a message key; when msgGet has no text for it, the label
                // itself is shown.
                obj_line += msgGet(label_def, label_def);
                ord = null;
                cfgGet (new object [] { "*ATH_ELEM*", order, obj, "", "LIST" }, ref ord);
                // A null ord compares unequal to 0 in C#, so templates without a LIST entry are
                // listed and only an explicit LIST = 0 hides a line.
                if (ord != 0)
                {
                    ret = ret.Append (obj_line);
                }
            }
            return ret;
        }

        /// <summary>
        /// Initializes the field at the given stack from template source and returns the "*ELEM*"
        /// item. The field key is the stack key plus the view suffix, if one is given. The field
        /// entry and the node's children are cleared first. When source is an ELEVATION template,
        /// the code sets OBJ, copies the base values, TYPE, DUMMY, DOOR and cut corners, registers
        /// the node in TREE, and picks a variant. It then copies that variant's AXIS, SUB0 and SUB
        /// data with unit conversion, recurses into sub fields, and adjusts axes flagged DLO
        /// against the computed outline. Any other source only marks the node with an empty field
        /// key.
        /// </summary>
        public static DataItem cpl_elem_init_field (string [] stack, string source, string cvar, string view)
        {
            string order = "ELEVATION";
            string lst_key = cpl.lst_key (stack, "\\");
            if (view != null && view.Length > 0) lst_key += view;
            DataItem tree = cfgGet (new object [] { "*ELEM*", "TREE" });
            if (tree == null) tree = new DataItem ();
            // Resets the field entry before refilling it; every value below is then written for
            // the current source.
            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key }, null);
            DataKey key = new DataKey();
            key.set (stack);
            DataItem item = null;
            if (tree != null) item = tree.get (key);
            object [] lstKeys = { };
            if (item != null) item.getKeyList (ref lstKeys);
            lstKeys = lstKeys.Remove ("");
            // Clears every child node of this stack in the tree; sub fields registered again below
            // by the recursive calls replace them.
            foreach (string key2 in lstKeys)
            {
                tree.set (stack.Append (key2), null);
            }
            item = null;
            item = cfgGet (new object [] {"*ATH_ELEM*", order });
            lstKeys = new object [] { };
            if (item != null) item.getKeyList (ref lstKeys);
            // Only sources listed under the ELEVATION templates are initialized; anything else
            // goes to the else branch at the end.
            if (lstKeys.Length != 0 && lstKeys.Contains (source))
            {
                lstKeys = new object [] { };
                cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "OBJ" }, source);
                item = null;
                item = cfgGet (new object [] {"*ATH_ELEM*", order, source, "FIELD" ,"0" });
                lstKeys = new object [] { };
                if (item != null) item.getKeyList (ref lstKeys);
                lstKeys = lstKeys.Remove ("");
                bool bLstSet = false;
                object vlSet = null;
                DataItem eItem = null;
                // bLstSet carries over between iterations: TYPE or SYMBOL switch to scalar copying
                // and CUT switches back to copying whole items. The numeric keys only preset vlSet
                // to 0.0. Keys seen before any TYPE or SYMBOL are therefore copied as items.
                // Example with key order DEPTH, TYPE, CUT: DEPTH is copied as an item, TYPE as a
                // string and CUT as an item.
                foreach (string key3 in lstKeys)
                {
                    if (key3 == "TYPE" || key3 == "SYMBOL")
                    {
                        vlSet = "";
                        bLstSet = true;
                    }
                    else if (key3 == "DEPTH" || key3 == "VT" || key3 == "FB0" || key3 == "FB1" || key3 == "FB2" || key3 == "FB3" || key3 == "FB4" || key3 == "B0" || key3 == "B1" || key3 == "B2" || key3 == "B3" || key3 == "B4" || key3 == "LENGTH")
                    {
                        vlSet = 0.0;
                    }
                    else if (key3 == "CUT")
                    {
                        bLstSet = false;
                    }
                    // Values are taken first from the per-source FIELD0 cache and otherwise
                    // derived by cpl_elem_init_field_value from the template path
                    // source/FIELD/0/key; a key found in neither place is not written.
                    bool ok = false;
                    if (bLstSet)
                    {
                        ok = cfgGet (new object [] { "*ELEM*", "FIELD0", source, key3 }, ref vlSet);
                    }
                    else
                    {
                        eItem = cfgGet (new object [] { "*ELEM*", "FIELD0", source, key3 });
                        ok = eItem != null;
                    }
                    if (!ok)
                    {
                        if (bLstSet)
                        {
                            ok = cpl_elem_init_field_value (new string [] { source, "FIELD", "0", key3 }, ref vlSet);
                        }
                        else
                        {
                            ok = cpl_elem_init_field_value (new string [] { source, "FIELD", "0", key3 }, ref eItem);
                        }
                    }
                    if (ok)
                    {
                        if (bLstSet)
                        {
                            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, key3 }, vlSet);
                        }
                        else
                        {
                            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, key3 }, eItem);
                        }
                    }
                }
                string label = "";
                // The template header's TYPE is written after the loop, so it replaces any TYPE
                // copied from the field values.
                if (cfgGet (new object [] { "*ATH_ELEM*", "ELEVATION", source, "", "TYPE" }, ref label))
                {
                    cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "TYPE" }, label);
                }
                int dummy = 0;
                if (cfgGet (new object [] { "*ATH_ELEM*", "ELEVATION", source, "", "DUMMY" }, ref dummy))
                {
                    cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "DUMMY" }, dummy);
                }
                int door = 0;
                if (cfgGet (new object [] { "*ATH_ELEM*", "ELEVATION", source, "", "DOOR" }, ref door))
                {
                    cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "DOOR" }, door);
                }
                // Each of the five cut slots that is still missing gets the field's CUT/CUT value,
                // or "G" when that is missing too. Example: CUT/CUT = "X" and TL missing gives TL
                // = "X"; with no CUT data all five slots, CUT included, become "G".
                string c_cut = "G";
                cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "CUT", "CUT" }, ref c_cut);
                string cut_value = "";
                foreach (string c_cut1 in new string [] { "CUT", "TL", "TR", "BL", "BR" })
                {
                    if (!cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "CUT", c_cut1 }, ref cut_value))
                    {
                        cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "CUT", c_cut1 }, c_cut);
                    }
                }
                item = null;
                // The first field initialized from a source stores its values as that source's
                // FIELD0 cache, which later calls read at the top of the value loop instead of
                // deriving the values again.
                item = cfgGet (new object [] { "*ELEM*", "FIELD0", source });
                lstKeys = new object [] { };
                if (item != null) item.getKeyList (ref lstKeys);
                if (lstKeys.Length == 0)
                {
                    item = null;
                    item = cfgGet (new object [] { "*ELEM*", "FIELD", lst_key });
                    if (item != null)
                    {
                        cfgSet (new object [] { "*ELEM*", "FIELD0", source }, item);
                    }
                }
                // The tree is saved here, before any sub field recursion, because each nested call
                // reloads TREE from the config and would otherwise not see this node.
                tree.set (stack.Append (""), lst_key);
                cfgSet (new object [] { "*ELEM*", "TREE" }, tree);
                DataItem axis_item = cpl_elem_variants (source);
                if (axis_item == null)
                {
                    axis_item = new DataItem ();
                }
                lstKeys = new object [] { };
                if (axis_item != null) axis_item.getKeyList (ref lstKeys);
                lstKeys = lstKeys.Remove ("");
                // A requested variant not among the template's variants is replaced by the first
                // one. Because "" was removed from the list, an empty or null cvar is replaced
                // too, so cvar stays empty below only when the template has no variants.
                if (lstKeys.Length != 0 && !lstKeys.Contains (cvar))
                {
                    cvar = (string) lstKeys [0];
                }
                bool bDefault = false;
                bool bDefault1 = false;
                DataKey key_axis = new DataKey ();
                key_axis.set (new object [] { cvar, "SUB" });
                if (axis_item != null && axis_item.get (key_axis) != null)
                {
                    bDefault = true;
                }
                key_axis.set (new object [] { cvar, "SUB0" });
                if (axis_item != null && axis_item.get (key_axis) != null)
                {
                    bDefault1 = true;
                }
                // Without variants, slot "0" is filled with the template's own AXIS and SUB items.
                if (cvar == null || cvar.Length == 0)
                {
                    cvar = "0";
                    item = cfgGet (new object [] { "*ATH_ELEM*", order, source, "AXIS" });
                    axis_item.set (new object [] { cvar, "AXIS" }, item);
                    item = cfgGet (new object [] { "*ATH_ELEM*", order, source, "SUB" });
                    axis_item.set (new object [] { cvar, "SUB" }, item);
                }
                else if (!bDefault && !bDefault1)
                {
                    item = null;
                    item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"SUB" });
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    foreach (string key4 in lstKeys)
                    {
                        item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"SUB" ,key4 });
                        axis_item.set (new object [] { cvar, "SUB", key4 }, item);
                    }
                }
                else if (cfgGet (new object [] { "*ATH_ELEM*", order, source ,"AXIS" }) != null && cfgGet (new object [] {"*ATH_ELEM*", order, source ,"SUB" }) == null)
                {
                    item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"AXIS" });
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    foreach (string key5 in lstKeys)
                    {
                        item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"AXIS" ,key5 });
                        axis_item.set (new object [] { cvar, "AXIS", key5 }, item);
                    }
                }
                // Whenever the template has AXIS but no SUB, its axis entries are written into the
                // variant slot again, whichever branch ran above.
                if (cfgGet (new object [] { "*ATH_ELEM*", order, source ,"AXIS" }) != null && cfgGet (new object [] {"*ATH_ELEM*", order, source ,"SUB" }) == null)
                {
                    item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"AXIS" });
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    foreach (string key6 in lstKeys)
                    {
                        item = cfgGet (new object [] {"*ATH_ELEM*", order, source ,"AXIS" ,key6 });
                        axis_item.set (new object [] { cvar, "AXIS", key6 }, item);
                    }
                }
                // The chosen variant is stored with the field so later reads know which slot the
                // axis data came from.
                cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "VARIANT" }, cvar);
                if (cvar != null && cvar.Length > 0)
                {
                    key_axis.set (new object [] { cvar, "AXIS" });
                    item = null;
                    if (axis_item != null) item = axis_item.get (key_axis);
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    lstKeys = lstKeys.Remove ("");
                    foreach (string key7 in lstKeys)
                    {
                        // Each listed property is read first as a string and then as a double; a
                        // property found neither way is written as null. Double angles go through
                        // gRad, while VT, DEPTH, B0 and OFFSET go through cpl_elem_init_value.
                        // DIVIDE, START, END and DLO are stored as read.
                        foreach (string key1 in new string [] { "ANGLE", "DIVIDE", "VT", "DEPTH", "B0", "START", "END", "OFFSET", "DLO" })
                        {
                            object value = "";
                            if (!axis_item.get (new object [] { cvar, "AXIS", key7, key1 }, ref value))
                            {
                                value = 0.0;
                                if (!axis_item.get (new object [] { cvar, "AXIS", key7, key1 }, ref value))
                                {
                                    value = null;
                                }
                            }
                            if (value != null)
                            {
                                if (key1 == "ANGLE" && value.GetType () == typeof(double))
                                {
                                    value = ((double) value).gRad ();
                                }
                                else if (value.GetType () == typeof(double) && new string [] { "VT", "DEPTH", "B0", "OFFSET" }.Contains (key1))
                                {
                                    value = cpl_elem_init_value ((double) value);
                                }
                            }
                            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "AXIS", key7, key1 }, value);
                            int set_div = 1;
                            // IS_DIV is copied only when the variant sets it to 0; set_div starts
                            // at 1, so a missing entry writes nothing.
                            if (axis_item.get (new object [] { cvar, "AXIS", key7, "IS_DIV" }, ref set_div) && set_div == 0)
                            {
                                cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "AXIS", key7, "IS_DIV" }, 0);
                            }
                        }
                    }
                }
                if (cvar != null && cvar.Length > 0)
                {
                    key_axis.set (new object [] { cvar, "SUB0" });
                    item = null;
                    if (axis_item != null) item = axis_item.get (key_axis);
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    lstKeys = lstKeys.Remove ("");
                    foreach (string key8 in lstKeys)
                    {
                        key_axis.set (new object [] { cvar, "SUB0", key8 });
                        item = null;
                        if (axis_item != null) item = axis_item.get (key_axis);
                        object [] lstKeys1 = { };
                        if (item != null) item.getKeyList (ref lstKeys1);
                        // Unlike AXIS, SUB0 copies every key it finds, and every double except
                        // ANGLE goes through cpl_elem_init_value.
                        foreach (string key1 in lstKeys1)
                        {
                            object value = "";
                            if (!axis_item.get (new object [] { cvar, "SUB0", key8, key1 }, ref value))
                            {
                                value = 0.0;
                                if (!axis_item.get (new object [] { cvar, "SUB0", key8, key1 }, ref value))
                                {
                                    value = null;
                                }
                            }
                            if (value != null)
                            {
                                if (key1 == "ANGLE" && value.GetType() == typeof(double))
                                {
                                    value = ((double) value).gRad ();
                                }
                                else if (value.GetType () == typeof(double))
                                {
                                    value = cpl_elem_init_value ((double) value);
                                }
                            }
                            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB0", key8, key1 }, value);
                        }
                    }
                }
                if (cvar != null && cvar.Length > 0)
                {
                    key_axis.set (new object [] { cvar, "SUB" });
                    item = null;
                    if (axis_item != null) item = axis_item.get (key_axis);
                    lstKeys = new object [] { };
                    if (item != null) item.getKeyList (ref lstKeys);
                    lstKeys = lstKeys.Remove ("");
                    foreach (string key9 in lstKeys)
                    {
                        key_axis.set (new object [] { cvar, "SUB", key9 });
                        item = null;
                        if (axis_item != null) item = axis_item.get (key_axis);
                        object [] lstKeys1 = { };
                        if (item != null) item.getKeyList (ref lstKeys1);
                        bool exist_field = false;
                        bool exist_field0 = false;
                        bool exist = false;
                        // SUB entries are copied like SUB0: string first, then double, with ANGLE
                        // converted by gRad and other doubles by cpl_elem_init_value.
                        foreach (string key1 in lstKeys1)
                        {
                            object value = "";
                            if (!axis_item.get (new object [] { cvar, "SUB", key9, key1 }, ref value))
                            {
                                value = 0.0;
                                if (!axis_item.get (new object [] { cvar, "SUB", key9, key1 }, ref value))
                                {
                                    value = null;
                                }
                            }
                            if (value != null)
                            {
                                if (key1 == "ANGLE" && value.GetType () == typeof(double))
                                {
                                    value = ((double) value).gRad ();
                                }
                                else if (value.GetType () == typeof(double))
                                {
                                    value = cpl_elem_init_value ((double) value);
                                }
                            }
                            cfgSet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB", key9, key1 }, value);
                        }
                        exist_field = false;
                        exist_field0 = false;
                        exist = false;
                        string source_field = "";
                        // exist is set when the sub entry names a single source under FIELD;
                        // FIELD0 and FIELD1 mark per-view sources.
                        if (cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB", key9, "FIELD" }, ref source_field))
                        {
                            exist = true;
                        }
                        if (cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB", key9, "FIELD0" }) != null) exist_field = true;
                        if (cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB", key9, "FIELD1" }) != null) exist_field0 = true;
                        // With both per-view sources and a global VIEW set, the child is
                        // initialized twice with view suffixes 1-VIEW and then VIEW, so the
                        // current view is done last. Example: VIEW = 0 initializes suffix "1" from
                        // FIELD1 and then suffix "0" from FIELD0.
                        if (exist_field && exist_field0)
                        {
                            int? iview = null;
                            cfgGet (new object [] { "*ELEM*", "VIEW" },ref iview);
                            if (iview != null)
                            {
                                foreach (int iview1 in new int [] { 1 - (int) iview, (int) iview })
                                {
                                    string field = "FIELD" + iview1;
                                    cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "SUB", key9, field }, ref source_field);
                                    // Children get an empty variant, so each one falls back to the
                                    // first variant of its own template.
                                    cpl_elem_init_field (stack.Append (key9), source_field, "", iview1.ToString ());
                                }
                            }
                        }
                        else if (exist && !exist_field && !exist_field0)
                        {
                            cpl_elem_init_field (stack.Append (key9), source_field, "", "");
                        }
                    }
                }
                string [] axisKeys = { };
                item = null;
                item = cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "AXIS" });
                lstKeys = new object [] { };
                if (item != null) item.getKeyList (ref lstKeys);
                // Collects the axes whose DLO value is exactly 1.0; InsertAt(0) leaves them in
                // reverse key-list order.
                foreach (string axiKey1 in lstKeys)
                {
                    double dlo_value = 0.0;
                    if (cfgGet (new object [] { "*ELEM*", "FIELD", lst_key,"AXIS", axiKey1, "DLO" }, ref dlo_value) && dlo_value == 1.0)
                    {
                        axisKeys = axisKeys.InsertAt (0, axiKey1);
                    }
                }
                VertexArray vl = null;
                // The element is only calculated when some axis needs DLO handling; the outline
                // searched for is "FIELD\" plus the stack key, without the view suffix, and the
                // last matching outline wins.
                if (axisKeys.Length > 0)
                {
                    DataItem gen_out = new DataItem ();
                    Vertex3ArrayEx erg = new Vertex3ArrayEx ();
                    cfgGet ("*ELEM*").elemCalc (ref gen_out, ref erg);
                    string orientKey = "FIELD" + '\\' + cpl.lst_key (stack, "\\");
                    vl = null;
                    for (int i = 0; i < erg.len (); i++)
                    {
                        Vertex2ArrayEx erg2 = erg.getVertex2ArrayEx (i);
                        for (int j = 0; j < erg2.len (); j++)
                        {
                            if (erg2.getVertexArrayEx (j).getStr () == orientKey) vl = erg2.getVertexArrayEx (j).getVl ();
                        }
                    }
                }
                foreach (string axositKey1 in axisKeys)
                {
                    // Axes parallel to this one are passed to elemAxisDloSet together with the
                    // largest extent of the outline along the axis angle.
                    string [] axisKeysParallel = cpl_elem_axis_parallel (cfgGet ("*ELEM*"), lst_key, axositKey1);
                    double? angle1 = null;
                    cfgGet (new object [] { "*ELEM*", "FIELD", lst_key, "AXIS", axositKey1, "ANGLE" }, ref angle1);
                    double? maxValue = null;
                    // maxValue stays null when the axis has no angle or no outline was found. In
                    // that case elemAxisDloSet is skipped for that axis.
                    if (angle1 != null && vl != null) maxValue = vl.gVlExtmaxX (angle1.Value);
                    if (maxValue != null)
                    {
                        cfgGet ("*ELEM*").elemAxisDloSet (lst_key, maxValue.Value, axisKeysParallel, false);
                    }
                }
            }
            else
            {
                tree.set (stack.Append (""), "");
                cfgSet (new object [] { "*ELEM*", "TREE" }, tree);
            }
            // The "*ELEM*" item is read again so the caller gets it with all writes of this call
            // applied, in both branches.
            return cfgGet ("*ELEM*");
        }

        /// <summary>
        /// Returns the key of the axis line under skey0 nearest to px, or -1 when there are no
        /// lines. All lines are merged after g2d to find the nearest vertex. The answer is then the
        /// last key whose line compares equal, under VertexArray.Equal, to a one-vertex array
        /// holding that point, using the _RNDL limit as the tolerance. Without _RNDL the limit is
        /// double.MaxValue.
        /// </summary>
        public static int cpl_elem_img_get_axis (Vertex3ArrayEx erg, Point3d px, string skey0)
        {
            int cSet = -1;
            DataItem axis = cpl_elem_axis_filter (erg);
            if (axis == null) axis = new DataItem ();
            VertexArray ls0 = new VertexArray ();
            DataKey axiKey1 = new DataKey ();
            axiKey1.set (skey0);
            DataItem item = axis.get (axiKey1);
            object [] keyList1 = { };
            if (item != null) item.getKeyList (ref keyList1);
            keyList1 = keyList1.Remove ("");
            foreach (int key in keyList1)
            {
                VertexArray ls1 = new VertexArray ();
                if (axis.get (new object [] { skey0, key }, ref ls1))
                {
                    g2d (ref ls1);
                    ls0.append (ls1);
                }
            }
            if (ls0.len () > 0)
            {
                Vertex nearPx = ls0.gVlNear (px);
                foreach (int key in keyList1)
                {
                    VertexArray vlKeyNear = new VertexArray (nearPx);
                    VertexArray vlIni = new VertexArray ();
                    axis.get (new object [] { skey0, key }, ref vlIni);
                    g2d (ref vlIni);
                    double rndLimit = double.MaxValue;
                    cfgGet ("_RNDL", ref rndLimit);
                    if (vlKeyNear.Equal (vlIni, rndLimit))
                    {
                        cSet = key;
                    }
                }
            }
            return cSet;
        }

        /// <summary>
        /// Returns the stack of the direct sub field whose outline contains px, or an empty array
        /// for compound stacks or when none matches. Outline strings are split on backslashes and
        /// the leading part must be "FIELD". Example: stack0 {"0"} and outline "FIELD\0\2" give
        /// {"0","2"} when px lies inside. When several outlines match, the last one found wins.
        /// </summary>
        public static string [] cpl_elem_img_get_field (Vertex3ArrayEx erg, Point3d px, string [] stack0)
        {
            string [] lst = { };
            if (!cpl_elem_field_compoundp (stack0))
            {
                for (int i = 0; i < erg.len (); i++)
                {
                    Vertex2ArrayEx erg2 = erg.getVertex2ArrayEx (i);
                    for (int j = 0; j < erg2.len (); j++)
                    {
                        if (erg2.getVertexArrayEx (j).getStr ().GetType () == typeof(string))
                        {
                            string [] lstKeys = erg2.getVertexArrayEx (j).getStr ().Split ("\\".ToCharArray ());
                            string [] lstSub = lstKeys.RemoveAt (0);
                            VertexArray vl = erg2.getVertexArrayEx (j).getVl ();
                            bool bKey = "FIELD" == lstKeys [0];
                            bool bSubEqual = lstSub.Length == stack0.Length + 1;
                            for (int k = 0; bSubEqual && k < stack0.Length; k++) bSubEqual = lstSub [k] == stack0 [k];
                            bool bVlInside = vl.gVlPtInside (px);
                            if (bKey && bSubEqual && bVlInside)
                            {
                                lst = lstSub;
                            }
                        }
                    }
                }
            }
            return lst;
        }

        /// <summary>
        /// After a yes/no prompt, replaces "*ELEM*" with the result of elemUpd2011 while keeping
        /// the current VL. When editObj yields the edited entity, it clears that entity's NAME,
        /// ORDER, LABEL and OBJ and stamps CREATE and CHANGE with the current time. Finally it
        /// calls elemInit; answering No changes nothing.
        /// </summary>
        public static void ath_elem_reset ()
        {
            if (MessageBox.Show (msgGet ("ATH_DRAW_020", "Alle Einstellungen zurücksetzen"),MsgBoxTitle(),MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
            {
                VertexArray vl = new VertexArray ();
                // VL is saved first because the assignment of the new "*ELEM*" item below would
                // otherwise drop it.
                cfgGet(new object [] { "*ELEM*", "VL" },ref vl);
                DataItem gen_ini = elemUpd2011 ();
                cfgSet ("*ELEM*", gen_ini);
                cfgSet(new object [] { "*ELEM*", "VL" },vl);
                Ename SourceEName = new Ename ();
                DtaFilePointer llPointer = new DtaFilePointer ();
                if (editObj (ref SourceEName, "ELEM"))
                {
                    llPointer = DtaFilePointer.open (DtaType.kEntity, DtaFilePointer.kReadWrite, SourceEName, null);
                    llPointer.set (new object [] { "", "NAME" }, "");
                    llPointer.set (new object [] { "", "ORDER" }, "");
                    llPointer.set (new object [] { "", "LABEL" }, "");
                    llPointer.set (new object [] { "", "OBJ" }, null);
                    llPointer.lobjSet (new object [] { "", "CREATE" }, DateTime.Now);
                    llPointer.lobjSet (new object [] { "", "CHANGE" }, DateTime.Now);  
                    DtaFilePointer.close (ref llPointer);
                }
                elemInit ();
            }
        }

        /// <summary>
        /// Copies each GEN child up to the top level of obj, which changes the caller's item, and
        /// uses OUTL as VL when VL is missing. It then clears the image, draws through the overload
        /// and invalidates the control so it repaints.
        /// </summary>
        public void cpl_dcl_image_elem (DataItem obj, DataItem parm)
        {
            if (obj == null) return;
            object [] lstKeys = { };
            if (obj.get ("GEN") != null) obj.get ("GEN").getKeyList (ref lstKeys);
            foreach (string key in lstKeys)
            {
                obj.set (key, obj.get (new object [] { "GEN", key }));
            }
            VertexArray vl = new VertexArray ();
            if (!obj.get ("VL",ref vl) && obj.get ("OUTL",ref vl))
            {
                obj.set ("VL", vl);
            }
            this.displayImage1.gdx ().clear ();
            cpl_dcl_image_elem (this.displayImage1.gdx (), obj, parm);
            this.displayImage1.Invalidate ();
        }
    }
}
