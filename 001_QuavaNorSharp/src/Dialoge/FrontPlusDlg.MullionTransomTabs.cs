/*
 * Handles the mullion and transom tabs of the front dialog. Each action method opens the edited
 * front's data file for writing, finds the tab's current type in the "*FRONT*" configuration, and
 * then changes the bar or glazing stored for that type. Integer type keys point to an entry under
 * "DIFFER" for one numbered axis, while other keys point to the type's own entry, so every read
 * and write appears twice, once for each path shape. After a change, mullionAction calls
 * mullionDefaults, which rebuilds the type list, labels, check boxes and previews from the stored
 * data, and transomAction calls transomDefaults at the same points. Both tabs read and write the
 * same "LAST_OBJ" bar and glazing entries, so a pick on one tab is offered on the other.
 */
using Cpl_Net;
using System;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Ath_Net;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontPlusDlg : CplForm
	{

        /// <summary>
        /// Applies one mullion-tab action named by key: "mullionType", "isBar", "barEdit",
        /// "isGlazing" or "glazingEdit". Any other key only opens and closes the files. Both file
        /// pointers opened at the top are closed at the end, after whichever branch ran.
        /// </summary>
        private void mullionAction(string key)
        {
            // mullionDefaults sets this flag while it refills the list and sets the check boxes,
            // so any call that arrives during that refresh is ignored rather than acting on
            // half-updated controls.
            if (m_defaults_is_running) { return; }
            Ename ent_front = new Ename();
            DtaFilePointer fp_front = new DtaFilePointer();
            // fp_front is opened read-write only when editObj returns true for "FRONT". Otherwise
            // it stays the default-constructed pointer, and the reads and writes below go to that.
            if (Main.editObj(ref ent_front, "FRONT")) { fp_front = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_front); }
            Ename ent_build = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_build);
            DtaFilePointer fp_build = new DtaFilePointer();
            // The build object comes from the configuration. With none stored, fp_build stays
            // default-constructed but is still passed to buildRenumberPrefix and closed at the
            // end.
            if (!Ename.isNullOrEmpty(ent_build)) { fp_build = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_build); }
            buildRenumberPrefix(fp_build);
            DataItem di_mullion_types = mullionTypes(fp_front);
            // The type is first read with an empty string as the seed. If that cfgGet returns
            // false, it is read again with an integer 0 seed, so type can end up as a string key
            // or as an integer axis number.
            object type = "";
            if (!Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref type))
            {
                type = 0;
                Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref type);
            }
            object[] di_mullion_type_keys = new object[] { };
            if (di_mullion_types != null) { di_mullion_types.getKeyList(ref di_mullion_type_keys); }
            // Array.IndexOf compares with Equals, so a boxed int matches an equal int key. A
            // stored type that mullionTypes no longer offers falls back to the first key: with
            // keys {"INT", 2} and a stored 5, type becomes "INT". With no keys, the stored value
            // is kept.
            if (di_mullion_type_keys.Length != 0 && Array.IndexOf(di_mullion_type_keys, type) == -1) { type = di_mullion_type_keys[0]; }

            Ename ent_bar = new Ename();
            Ename ent_glazing = new Ename();
            DataItem di_bar_parm = new DataItem();
            DataItem di_glazing_parm = new DataItem();
            // Integer types are per-axis entries under "MULLION","DIFFER",n, and any other key is
            // read directly under "MULLION",type. ent_bar and ent_glazing read here become the
            // starting choice for ObjSelect below.
            if (type.GetType() == typeof(int))
            {
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "BAR", "OBJ" }, ref ent_bar);
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "BAR", "PARM" });
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "GLAZING", "OBJ" }, ref ent_glazing);
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "GLAZING", "PARM" });
            }
            else
            {
                fp_front.get(new object[] { "MULLION", type, "BAR", "OBJ" }, ref ent_bar);
                fp_front.get(new object[] { "MULLION", type, "BAR", "PARM" });
                fp_front.get(new object[] { "MULLION", type, "GLAZING", "OBJ" }, ref ent_glazing);
                fp_front.get(new object[] { "MULLION", type, "GLAZING", "PARM" });
            }

            // mullionDefaults fills the list box from the same key list and in the same order, so
            // SelectedIndex is used directly as an index into the keys.
            if (key == "mullionType")
            {
                int lb_index = mullionTypeLb.SelectedIndex;
                object[] di_mullion_type_keys_1 = new object[] { };
                if (di_mullion_types != null) { di_mullion_types.getKeyList(ref di_mullion_type_keys_1); }
                object key_1 = di_mullion_type_keys_1[lb_index];
                // When key_1 and type are not the same object, the chosen key is saved as the new
                // type and the whole tab is redrawn for it.
                if (key_1 != type)
                {
                    Main.cfgSet(new object[] { "*FRONT*", "MULLION", "TYPE" }, key_1);
                    mullionDefaults();
                }
            }
            else if (key == "isBar")
            {
                DataItem di_bar_parm_1 = null;
                // Checking the box starts a bar selection. Unchecking clears the bar object and
                // its parameters for the current type.
                if (isBarMullionTabChk.Checked)
                {
                    // If this type has no bar yet, the last bar picked on either tab is offered as
                    // the starting choice.
                    if (Ename.isNullOrEmpty(ent_bar))
                    {
                        Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ref ent_bar);
                    }
                    Ename ent_bar_1 = new Ename();
                    // The dialog's window handle is passed to ObjSelect. An empty result means
                    // nothing was chosen, and nothing is stored.
                    ent_bar_1 = LspDlg.ObjSelect("BAR", ent_bar, Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(ent_bar_1))
                    {
                        // The bar's parameters are stored next to the bar under the type's path,
                        // and the bar is saved under "LAST_OBJ" for later selections on both tabs.
                        di_bar_parm_1 = ath.barParmGet(ent_bar_1);
                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ent_bar_1);
                        if (type.GetType() == typeof(int))
                        {
                            fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "OBJ" }, ent_bar_1);
                            fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "PARM" }, di_bar_parm_1);
                        }
                        else
                        {
                            fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "OBJ" }, ent_bar_1);
                            fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "PARM" }, di_bar_parm_1);
                        }
                    }
                }
                else
                {
                    // Both the object and its parameters are set to null, so neither entry keeps
                    // the previous bar.
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "PARM" }, null);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "PARM" }, null);
                    }
                }
                // The refresh runs even when selection was cancelled. Because nothing was stored,
                // mullionDefaults then sets the check box back from the data, for example
                // unchecked for a type that still has no bar.
                mullionDefaults();
            }
            else if (key == "barEdit")
            {
                // barEdit replaces the bar of the current type, starting from the stored bar. It
                // has no "LAST_OBJ" fallback and does not update that entry. A cancelled selection
                // leaves both the data and the controls unchanged.
                DataItem di_bar_parm_1 = null;
                Ename ent_bar_1 = new Ename();
                ent_bar_1 = LspDlg.ObjSelect("BAR", ent_bar, Handle.ToInt64());
                if (!Ename.isNullOrEmpty(ent_bar_1))
                {
                    di_bar_parm_1 = ath.barParmGet(ent_bar_1);
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "OBJ" }, ent_bar_1);
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "BAR", "PARM" }, di_bar_parm_1);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "OBJ" }, ent_bar_1);
                        fp_front.lobjSet(new object[] { "MULLION", type, "BAR", "PARM" }, di_bar_parm_1);
                    }
                    mullionDefaults();
                }
            }
            else if (key == "isGlazing")
            {
                DataItem di_glazing_parm_1 = null;
                // Glazing follows the bar branch with its own check box and its own
                // "LAST_OBJ","GLAZING" entry. The glazing is also chosen with the "BAR" selector,
                // and its parameters come from barParmGet.
                if (isGlazingMullionTabChk.Checked)
                {
                    if (Ename.isNullOrEmpty(ent_glazing))
                    {
                        // As for bars, a type without a glazing starts from the last glazing
                        // picked on either tab.
                        Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ref ent_glazing);
                    }
                    Ename ent_glazing_1 = new Ename();
                    ent_glazing_1 = LspDlg.ObjSelect("BAR", ent_glazing, Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(ent_glazing_1))
                    {
                        di_glazing_parm_1 = ath.barParmGet(ent_glazing_1);
                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ent_glazing_1);
                        if (type.GetType() == typeof(int))
                        {
                            fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "OBJ" }, ent_glazing_1);
                            fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                        }
                        else
                        {
                            fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "OBJ" }, ent_glazing_1);
                            fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                        }
                    }

                }
                else
                {
                    // Unchecking clears the glazing object and its parameters for the current
                    // type.
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "PARM" }, null);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "PARM" }, null);
                    }
                }
                // As with the bar, this refresh also resets the check box when selection was
                // cancelled.
                mullionDefaults();
            }
            else if (key == "glazingEdit")
            {
                // Works like barEdit: only a completed selection is stored and redrawn, and the
                // last-used glazing stays unchanged.
                DataItem di_glazing_parm_1 = null;
                Ename ent_glazing_1 = new Ename();
                ent_glazing_1 = LspDlg.ObjSelect("BAR", ent_glazing, Handle.ToInt64());
                if (!Ename.isNullOrEmpty(ent_glazing_1))
                {
                    di_glazing_parm_1 = ath.barParmGet(ent_glazing_1);
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "OBJ" }, ent_glazing_1);
                        fp_front.lobjSet(new object[] { "MULLION", "DIFFER", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "OBJ" }, ent_glazing_1);
                        fp_front.lobjSet(new object[] { "MULLION", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                    }
                    mullionDefaults();
                }
            }
            // Build is closed before front. Both are closed even when the chosen branch stored
            // nothing.
            DtaFilePointer.close(ref fp_build);
            DtaFilePointer.close(ref fp_front);
        }
        /// <summary>
        /// Rebuilds the whole mullion tab from the front data. It checks and saves the current
        /// type, refills the type list with markers, shows the type's width, depth, bar and
        /// glazing, and redraws both previews. The flag is set first and cleared last, so
        /// mullionAction does nothing while the controls are being assigned.
        /// </summary>
        private void mullionDefaults()
        {
            m_defaults_is_running = true;
            Ename ent_front = new Ename();
            DtaFilePointer fp_front = new DtaFilePointer();
            // The files are opened the same way as in mullionAction. fp_build is only opened and
            // closed here.
            if (Main.editObj(ref ent_front, "FRONT")) { fp_front = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_front); }
            Ename ent_build = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_build);
            DtaFilePointer fp_build = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(ent_build)) { fp_build = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_build); }

            bool is_equal = false;
            fp_front.lobjGet(new object[] { "MULLION", "EQUAL" }, ref is_equal);
            DataItem di_mullion_types = mullionTypes(fp_front);
            object type = "";
            // Uses the same type resolution as mullionAction, but the result is written back, so
            // later reads find a key that exists in the current list.
            if (!Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref type))
            {
                type = 0;
                Main.cfgGet(new object[] { "*FRONT*", "MULLION", "TYPE" }, ref type);
            }
            object[] di_mullion_type_keys = new object[] { };
            if (di_mullion_types != null) { di_mullion_types.getKeyList(ref di_mullion_type_keys); }
            if (di_mullion_type_keys.Length != 0 && Array.IndexOf(di_mullion_type_keys, type) == -1) { type = di_mullion_type_keys[0]; }
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "TYPE" }, type);
            // The list is rebuilt from scratch each time, one row per type key in key-list order.
            // mullionAction relies on that order when it maps SelectedIndex back to a key.
            mullionTypeLb.Items.Clear();
            object[] di_mullion_type_key_1 = new object[] { };
            if (di_mullion_types != null) { di_mullion_types.getKeyList(ref di_mullion_type_key_1); }
            // With no type data the key list is empty, so this loop adds nothing and
            // di_mullion_types is never read.
            foreach (object key in di_mullion_type_key_1)
            {
                string lb_string = "";
                di_mullion_types.get(key, ref lb_string);
                bool isBarActive = false;
                Ename ent_bar_1 = new Ename();
                if (key.GetType() == typeof(int))
                {
                    // The marker depends on what get returns, not on the object it reads: true
                    // means a bar entry was found for this key.
                    isBarActive = fp_front.get(new object[] { "MULLION", "DIFFER", key, "BAR", "OBJ" }, ref ent_bar_1);
                }
                else
                {
                    isBarActive = fp_front.get(new object[] { "MULLION", key, "BAR", "OBJ" }, ref ent_bar_1);
                }

                bool isGlazingActive = false;
                Ename ent_glazing_1 = new Ename();
                if (key.GetType() == typeof(int))
                {
                    isGlazingActive = fp_front.get(new object[] { "MULLION", "DIFFER", key, "GLAZING", "OBJ" }, ref ent_glazing_1);
                }
                else
                {
                    isGlazingActive = fp_front.get(new object[] { "MULLION", key, "GLAZING", "OBJ" }, ref ent_glazing_1);
                }
                // Each row starts with two marker columns, bar then glazing, followed by a tab and
                // the label. A type with a bar but no glazing shows as "* " + tab + label.
                lb_string = (isBarActive ? "*" : " ") + (isGlazingActive ? "*" : " ") + "\t" + lb_string;
                mullionTypeLb.Items.Add(lb_string);
            }
            // A row is selected only when type is non-empty and is one of the keys. Otherwise the
            // list has no selection after Clear.
            if (type.ToString().Length > 0 && CplArray.Contains(di_mullion_type_key_1, type))
            {
                mullionTypeLb.SelectedIndex = CplArray.IndexOf(di_mullion_type_key_1, type);
            }

            Ename ent_bar = new Ename();
            Ename ent_glazing = new Ename();
            DataItem di_bar_parm = new DataItem();
            DataItem di_glazing_parm = new DataItem();
            double width = 0;
            double depth = 0;
            // Width and depth start at 0 and are read from the same type path as the bar and
            // glazing.
            if (type.GetType() == typeof(int))
            {
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "BAR", "OBJ" }, ref ent_bar);
                di_bar_parm = fp_front.get(new object[] { "MULLION", "DIFFER", type, "BAR", "PARM" });
                fp_front.lobjGet(new object[] { "MULLION", "DIFFER", type, "WIDTH" }, ref width);
                fp_front.lobjGet(new object[] { "MULLION", "DIFFER", type, "DEPTH" }, ref depth);
                fp_front.get(new object[] { "MULLION", "DIFFER", type, "GLAZING", "OBJ" }, ref ent_glazing);
                di_glazing_parm = fp_front.get(new object[] { "MULLION", "DIFFER", type, "GLAZING", "PARM" });
            }
            else
            {
                fp_front.get(new object[] { "MULLION", type, "BAR", "OBJ" }, ref ent_bar);
                di_bar_parm = fp_front.get(new object[] { "MULLION", type, "BAR", "PARM" });
                fp_front.lobjGet(new object[] { "MULLION", type, "WIDTH" }, ref width);
                fp_front.lobjGet(new object[] { "MULLION", type, "DEPTH" }, ref depth);
                fp_front.get(new object[] { "MULLION", type, "GLAZING", "OBJ" }, ref ent_glazing);
                di_glazing_parm = fp_front.get(new object[] { "MULLION", type, "GLAZING", "PARM" });
            }
            string label = "";
            // Stored sizes are multiplied by m_scale before they are formatted in the dialog's
            // current format. For example, a width of 50 with m_scale 0.1 is shown as the
            // formatted value of 5.
            Methods.LabelFormatVal(ref label, width * m_scale, "kFloat", 1, (lFormat)getFormat(), false);
            widthMullionTabLbl.Text = label;
            label = "";
            Methods.LabelFormatVal(ref label, depth * m_scale, "kFloat", 1, (lFormat)getFormat(), false);
            depthMullionTabLbl.Text = label;

            // The bar preview is shown when the type has a bar, a glazing or both. Each check box
            // and label shows its own part, and imageBarFront receives both parts with their
            // parameters.
            if (!Ename.isNullOrEmpty(ent_bar) || !Ename.isNullOrEmpty(ent_glazing))
            {
                if (!Ename.isNullOrEmpty(ent_bar))
                {
                    isBarMullionTabChk.Checked = true;
                    barLabelMullionTabLbl.Text = Main.lobjLabel(ent_bar, "-1");
                }
                else
                {
                    isBarMullionTabChk.Checked = false;
                    barLabelMullionTabLbl.Text = "";
                }
                if (!Ename.isNullOrEmpty(ent_glazing))
                {
                    isGlazingMullionTabChk.Checked = true;
                    glazingLabelMullionTabLbl.Text = Main.lobjLabel(ent_glazing, "-1");
                }
                else
                {
                    isGlazingMullionTabChk.Checked = false;
                    glazingLabelMullionTabLbl.Text = "";
                }
                barImgMullionTabDp.Visible = true;
                imageBarFront(barImgMullionTabDp, ent_bar, di_bar_parm, ent_glazing, di_glazing_parm);
            }
            else
            {
                // With neither part, both check boxes and labels are cleared and the preview is
                // hidden.
                isBarMullionTabChk.Checked = false;
                barLabelMullionTabLbl.Text = "";
                isGlazingMullionTabChk.Checked = false;
                glazingLabelMullionTabLbl.Text = "";
                barImgMullionTabDp.Visible = false;
            }

            // axes collects the axis numbers that the front preview highlights for the current
            // type.
            int[] axes = new int[] { };
            int axesNbr = 0;
            // Axes run from 0 to NBR+1. The "INT" type covers 1..NBR, and any other string type
            // covers the two end axes, 0 and nAxesNbr.
            fp_front.lobjGet(new object[] { "MULLION", "INT", "NBR" }, ref axesNbr);
            int nAxesNbr = axesNbr + 1;
            if (type.GetType() == typeof(int))
            {
                // An integer type is one axis with its own entry, so only that axis is
                // highlighted.
                axes = new int[] { (int)type };
            }
            else if (type.GetType() == typeof(string) && "INT" == (string)type)
            {
                // For "INT", each axis from 1 to NBR without its own DIFFER entry is listed. For
                // example, NBR 3 with DIFFER holding 2 gives {1, 3}.
                for (int i = 0; i < axesNbr; i++)
                {
                    object[] axesDiffer = new object[] { };
                    if (fp_front != null) { fp_front.dir(new object[] { "MULLION", "DIFFER" }, ref axesDiffer); }
                    if (!CplArray.Contains(axesDiffer, i + 1))
                    {
                        axes = CplArray.Append(axes, i + 1);
                    }
                }
            }
            else
            {
                // Any other string type lists the end axes 0 and NBR+1 unless they have a DIFFER
                // entry. For example, NBR 3 with no entries gives {0, 4}.
                foreach (object nAxes in new object[] { 0, nAxesNbr })
                {
                    object[] axesDiffer = new object[] { };
                    if (fp_front != null) { fp_front.dir(new object[] { "MULLION", "DIFFER" }, ref axesDiffer); }
                    if (!CplArray.Contains(axesDiffer, nAxes))
                    {
                        axes = CplArray.Append(axes, (int)nAxes);
                    }
                }
            }
            // This description is handed to imageFront together with the open front file: mullion
            // mode, with ACT holding the axes to highlight.
            DataItem di_mullion = new DataItem();
            di_mullion.set("MODE", "MULLION");
            di_mullion.set(new object[] { "MULLION", "REL" }, "AXIS");
            di_mullion.set(new object[] { "MULLION", "ACT" }, axes);
            di_mullion.set(new object[] { "MULLION", "TYPE" }, "INT");
            di_mullion.set(new object[] { "MULLION", "MODE" }, "AXIS");
            imageFront(fp_front, di_mullion);
            // The flag is cleared only after every control is set and both files are closed.
            DtaFilePointer.close(ref fp_build);
            DtaFilePointer.close(ref fp_front);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Follows the same flow as mullionAction for the transom tab. It uses TRANSOM paths, the
        /// transom list box and check boxes, and transomDefaults for the refresh. The "LAST_OBJ"
        /// bar and glazing entries are the same ones the mullion tab uses.
        /// </summary>
        private void transomAction(string key)
        {
            // The same m_defaults_is_running guard as on the mullion tab.
            if (m_defaults_is_running) { return; }
            Ename ent_front = new Ename();
            DtaFilePointer fp_front = new DtaFilePointer();
            if (Main.editObj(ref ent_front, "FRONT")) { fp_front = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_front); }
            Ename ent_build = new Ename();
            Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_build);
            DtaFilePointer fp_build = new DtaFilePointer();
            if (!Ename.isNullOrEmpty(ent_build)) { fp_build = DtaFilePointer.open(DtaType.lTypeFront, DtaFilePointer.kReadWrite, ent_build); }
            buildRenumberPrefix(fp_build);
            DataItem di_transom_types = transomTypes(fp_front);
            object type = "";
            // Type resolution matches the mullion tab, using the TRANSOM type entry in the
            // configuration and falling back to the first key of transomTypes.
            if (!Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type))
            {
                type = 0;
                Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type);
            }
            object[] di_transom_type_keys = new object[] { };
            if (di_transom_types != null) { di_transom_types.getKeyList(ref di_transom_type_keys); }
            if (di_transom_type_keys.Length != 0 && Array.IndexOf(di_transom_type_keys, type) == -1) { type = di_transom_type_keys[0]; }

            Ename ent_bar = new Ename();
            Ename ent_glazing = new Ename();
            DataItem di_bar_parm = new DataItem();
            DataItem di_glazing_parm = new DataItem();
            // Integer types point to "TRANSOM","DIFFER",n, and other keys point to "TRANSOM",type.
            if (type.GetType() == typeof(int))
            {
                fp_front.get(new object[] { "TRANSOM", "DIFFER", type, "BAR", "OBJ" }, ref ent_bar);
                fp_front.get(new object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" });
                fp_front.get(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, ref ent_glazing);
                fp_front.get(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" });
            }
            else
            {
                fp_front.get(new object[] { "TRANSOM", type, "BAR", "OBJ" }, ref ent_bar);
                fp_front.get(new object[] { "TRANSOM", type, "BAR", "PARM" });
                fp_front.get(new object[] { "TRANSOM", type, "GLAZING", "OBJ" }, ref ent_glazing);
                fp_front.get(new object[] { "TRANSOM", type, "GLAZING", "PARM" });
            }

            if (key == "transomType")
            {
                // SelectedIndex is used directly as an index into the transomTypes key list.
                int lb_index = transomTypeLb.SelectedIndex;
                object[] di_transom_type_keys_1 = new object[] { };
                if (di_transom_types != null) { di_transom_types.getKeyList(ref di_transom_type_keys_1); }
                object key_1 = di_transom_type_keys_1[lb_index];
                // When key_1 and type are not the same object, the chosen key is saved and
                // transomDefaults is called.
                if (key_1 != type)
                {
                    Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, key_1);
                    transomDefaults();
                }
            }
            else if (key == "isBar")
            {
                DataItem di_bar_parm_1 = null;
                if (isBarTransomTabChk.Checked)
                {
                    // Falls back to the last bar picked on either tab, so a bar chosen for
                    // mullions is offered here too.
                    if (Ename.isNullOrEmpty(ent_bar))
                    {
                        Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ref ent_bar);
                    }
                    Ename ent_bar_1 = new Ename();
                    ent_bar_1 = LspDlg.ObjSelect("BAR", ent_bar, Handle.ToInt64());
                    // Only a completed selection is stored, with its parameters, and it is saved
                    // as the last bar for both tabs.
                    if (!Ename.isNullOrEmpty(ent_bar_1))
                    {
                        di_bar_parm_1 = ath.barParmGet(ent_bar_1);
                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, ent_bar_1);
                        if (type.GetType() == typeof(int))
                        {
                            fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "OBJ" }, ent_bar_1);
                            fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" }, di_bar_parm_1);
                        }
                        else
                        {
                            fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "OBJ" }, ent_bar_1);
                            fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "PARM" }, di_bar_parm_1);
                        }
                    }
                }
                else
                {
                    // Unchecking clears the bar object and its parameters for the current transom
                    // type.
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" }, null);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "PARM" }, null);
                    }
                }
                // Called even after a cancelled selection, just as on the mullion tab.
                transomDefaults();
            }
            else if (key == "barEdit")
            {

                DataItem di_bar_parm_1 = null;
                Ename ent_bar_1 = new Ename();
                // Replaces the bar without touching "LAST_OBJ". Nothing is written or refreshed
                // when selection is cancelled.
                ent_bar_1 = LspDlg.ObjSelect("BAR", ent_bar, Handle.ToInt64());
                if (!Ename.isNullOrEmpty(ent_bar_1))
                {
                    di_bar_parm_1 = ath.barParmGet(ent_bar_1);
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "OBJ" }, ent_bar_1);
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" }, di_bar_parm_1);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "OBJ" }, ent_bar_1);
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "BAR", "PARM" }, di_bar_parm_1);
                    }
                    transomDefaults();
                }
            }
            else if (key == "isGlazing")
            {
                DataItem di_glazing_parm_1 = null;
                // Glazing follows the bar branch with the transom glazing check box. It is again
                // chosen with the "BAR" selector and read with barParmGet.
                if (isGlazingTransomTabChk.Checked)
                {
                    if (Ename.isNullOrEmpty(ent_glazing))
                    {
                        Main.cfgGet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ref ent_glazing);
                    }
                    Ename ent_glazing_1 = new Ename();
                    ent_glazing_1 = LspDlg.ObjSelect("BAR", ent_glazing, Handle.ToInt64());
                    if (!Ename.isNullOrEmpty(ent_glazing_1))
                    {
                        di_glazing_parm_1 = ath.barParmGet(ent_glazing_1);
                        Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "GLAZING" }, ent_glazing_1);
                        if (type.GetType() == typeof(int))
                        {
                            fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, ent_glazing_1);
                            fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                        }
                        else
                        {
                            fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "OBJ" }, ent_glazing_1);
                            fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                        }
                    }

                }
                else
                {
                    // Unchecking clears the glazing object and its parameters for the current
                    // transom type.
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" }, null);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "OBJ" }, null);
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "PARM" }, null);
                    }
                }
                transomDefaults();
            }
            else if (key == "glazingEdit")
            {
                DataItem di_glazing_parm_1 = null;
                Ename ent_glazing_1 = new Ename();
                // Works like glazingEdit on the mullion tab: it stores only a completed selection
                // and leaves the last-used glazing unchanged.
                ent_glazing_1 = LspDlg.ObjSelect("BAR", ent_glazing, Handle.ToInt64());
                if (!Ename.isNullOrEmpty(ent_glazing_1))
                {
                    di_glazing_parm_1 = ath.barParmGet(ent_glazing_1);
                    if (type.GetType() == typeof(int))
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, ent_glazing_1);
                        fp_front.lobjSet(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                    }
                    else
                    {
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "OBJ" }, ent_glazing_1);
                        fp_front.lobjSet(new object[] { "TRANSOM", type, "GLAZING", "PARM" }, di_glazing_parm_1);
                    }
                    transomDefaults();
                }
            }
            // Closed in the same order as in mullionAction, after whichever branch ran.
            DtaFilePointer.close(ref fp_build);
            DtaFilePointer.close(ref fp_front);
        }
    }
}
