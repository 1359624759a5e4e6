/*
 * Fills the transom, receptor and join tabs of the front dialog and applies the user's changes
 * from those tabs. transomDefaults and receptorDefaults read the front DTA file of the edited
 * FRONT object and the *FRONT* configuration. They keep the stored current type valid, fill the
 * lists, labels, checkboxes and bar image, and finish with an imageFront call. receptorAction and
 * joinAction return at once while m_defaults_is_running is set, so control events raised by that
 * refilling are not treated as user edits. Otherwise they write configuration or DTA values and
 * then rerun a defaults method to refresh the tab. Each method closes the file pointers it opened
 * before it finishes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Ath_Net;
using Cpl_Net;
using PRIBEREN.Model;
using QuavaNorSharp.Controls;
using FontStyle = System.Drawing.FontStyle;
using UserControl = System.Windows.Controls.UserControl;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontPlusDlg : CplForm
	{
		/// <summary>
		/// Sets m_defaults_is_running for its whole run, because setting SelectedIndex and Checked
		/// below can raise the same control events that the action handlers listen to.
		/// </summary>
		private void transomDefaults()
		{
			m_defaults_is_running = true;

			//  current DTA file
			Ename ent_cur = new Ename();
			DtaFilePointer fp_cur = new DtaFilePointer();
			// When no FRONT object is being edited, fp_cur remains the default pointer created on
			// the previous line.
			if (Main.editObj(ref ent_cur, "FRONT")) fp_cur = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_cur);

			// build DTA file
			Ename ent_bld = new Ename();
			Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_bld);
			DtaFilePointer fp_bld = new DtaFilePointer();
			if (!ent_bld.isNullOrEmpty()) fp_bld = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_bld);


			// transoms types and member types
			var transom_types = transomTypes(fp_cur);

			// transom type (current)

			var type = (object)"";
			// The first read uses a string seed. If it fails, the seed becomes the integer 0 and
			// the read is retried, so the current type can be a string key or an integer key.
			if (!Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type)) //5.3.2019
			{
				type = 0;
				Main.cfgGet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, ref type);
			}

			var type_keys = new object[0];
			transom_types?.getKeyList(ref type_keys);
			// A stored type that is not among the available keys falls back to the first key; with
			// no keys the value is kept. Array.IndexOf compares with Equals, so a boxed int 2
			// matches an int key 2.
			if (type_keys.Length > 0 && Array.IndexOf(type_keys, type) == -1)
			{
				type = type_keys[0];
			}
			// Writes the possibly corrected type back, so later readers of the configuration see
			// the same type this tab shows.
			Main.cfgSet(new object[] { "*FRONT*", "TRANSOM", "TYPE" }, type);
			// load list transom types
			transomTypeLb.Items.Clear();
			var keys = new object[0];
			transom_types?.getKeyList(ref keys);
			foreach (var key0 in keys)
			{
				var val = "";
				transom_types.get(key0, ref val);
				var bar_ent = new Ename();
				bool bar_is;
					
				// Integer keys live under TRANSOM/DIFFER/<n>, while string keys live directly
				// under TRANSOM/<key>. The attribute display below splits the two cases the same
				// way.
				if (key0.GetType() == typeof(int)) bar_is = fp_cur.get(new object[] { "TRANSOM","DIFFER",key0,"BAR","OBJ" }, ref bar_ent);
				else bar_is = fp_cur.get(new object[] { "TRANSOM", key0, "BAR", "OBJ" }, ref bar_ent);
					
				var glz_ent = new Ename();
				bool glz_is;
					
				if (key0.GetType() == typeof(int)) glz_is = fp_cur.get(new object[] { "TRANSOM", "DIFFER", key0, "GLAZING", "OBJ" }, ref glz_ent);
				else glz_is = fp_cur.get(new object[] { "TRANSOM", key0, "GLAZING", "OBJ" }, ref glz_ent);
				
				// Two marker columns precede each name: the first is a star when a bar object is
				// stored, the second when a glazing object is. A bar without glazing gives "* "
				// plus a tab and the name.
				val = (bar_is ? "*" : " ") + (glz_is ? "*" : " ") + "\t" + val;
				transomTypeLb.Items.Add(val);
			}
			// Items were added in key order, so the key's position is also its list index.
			if (type.ToString().Length>0 && keys.Contains(type)) transomTypeLb.SelectedIndex = keys.IndexOf(type);

				
			// attribute display
			var ent = new Ename();
			var gln_ent = new Ename();
			var attr = new DataItem();
			var glz_attr = new DataItem();
			double width = 0; 
			double depth = 0;
			// Width, depth, bar and glazing are read from the DIFFER branch for integer keys and
			// from the named branch otherwise.
			if (type.GetType() == typeof(int))
			{
				fp_cur.get(new object[] { "TRANSOM","DIFFER",type,"BAR","OBJ" }, ref ent);
				attr = fp_cur.get(new object[] { "TRANSOM", "DIFFER", type, "BAR", "PARM" });
				fp_cur.lobjGet(new object[] { "TRANSOM", "DIFFER",type,"WIDTH" }, ref width);
				fp_cur.lobjGet(new object[] { "TRANSOM", "DIFFER",type,"DEPTH" }, ref depth);
				//
				fp_cur.get(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "OBJ" }, ref gln_ent);
				glz_attr = fp_cur.get(new object[] { "TRANSOM", "DIFFER", type, "GLAZING", "PARM" });
			}
			else
			{
				fp_cur.get(new object[] { "TRANSOM", type, "BAR", "OBJ" }, ref ent);
				attr = fp_cur.get(new object[] { "TRANSOM", type, "BAR", "PARM" });
				fp_cur.lobjGet(new object[] { "TRANSOM", type, "WIDTH" }, ref width);
				fp_cur.lobjGet(new object[] { "TRANSOM", type, "DEPTH" }, ref depth);
				//
				fp_cur.get(new object[] { "TRANSOM", type, "GLAZING", "OBJ" }, ref gln_ent);
				glz_attr = fp_cur.get(new object[] { "TRANSOM", type, "GLAZING", "PARM" });
			}

			// fix to format "label" string : rounded off values  29.3.2019
			var lb_val = "";
			// Width and depth go through the same label formatting with the dialog's current
			// format; both labels are refilled on every call.
			Methods.LabelFormatVal(ref lb_val, width, "kFloat", 1, (lFormat)getFormat(), false);
			widthTransomTabLbl.Text = lb_val;
			lb_val = "";
			Methods.LabelFormatVal(ref lb_val, depth, "kFloat", 1, (lFormat)getFormat(), false);
			depthTransomTabLbl.Text = lb_val;

			// If a bar or a glazing is stored, each checkbox and label reflects its own object and
			// the image is drawn with both. If neither is stored, everything is cleared and the
			// image hidden.
			if (!ent.isNullOrEmpty() || !gln_ent.isNullOrEmpty())
			{
				if (!ent.isNullOrEmpty())
				{
					isBarTransomTabChk.Checked = true;
					barLabelTransomTabLbl.Text = Main.lobjLabel(ent);
				}
				else
				{
					isBarTransomTabChk.Checked = false;
					barLabelTransomTabLbl.Text = "";
				}

				if (!gln_ent.isNullOrEmpty())
				{
					isGlazingTransomTabChk.Checked = true;
					glazingLabelTransomTabLbl.Text = Main.lobjLabel(gln_ent);
				}
				else
				{
					isGlazingTransomTabChk.Checked = false;
					glazingLabelTransomTabLbl.Text = "";
				}
				barImgTransomTabDp.Visible = true;
				imageBarFront(barImgTransomTabDp, ent, attr, gln_ent, glz_attr);
			}
			else
			{
				isBarTransomTabChk.Checked = false;
				barLabelTransomTabLbl.Text = "";
				isGlazingTransomTabChk.Checked = false;
				glazingLabelTransomTabLbl.Text = "";
				barImgTransomTabDp.Visible = false;
			}

			// actual transom
			var act = new int[0];
			var int_nbr = 0;

			// int_nbr is the number of intermediate transoms. SILL maps to position 0 and HEAD to
			// int_nbr + 1; for example, int_nbr 3 gives SILL {0} and HEAD {4}.
			fp_cur.lobjGet(new object[] { "TRANSOM", "INT", "NBR" }, ref int_nbr);
			var int_last = int_nbr + 1;
			if (type is int) act = new[] { (int)type };
			else if (type is string typeStr && "INT" == typeStr)
			{
				// For "INT", this collects positions 1 to int_nbr that have no DIFFER entry of
				// their own. For example, int_nbr 3 with a DIFFER key 2 gives act {1, 3}.
				for (var i = 0; i < int_nbr; i++)
				{
					var type_keys0 = new object[0];
					fp_cur?.dir(new object[] { "TRANSOM", "DIFFER" }, ref type_keys0);
					if (!type_keys0.Contains(i + 1)) act = act.Append(i + 1);
				}
			}

			else if (type is string && "SILL" == (string)type) act = new int[1];
			else if (type is string && "HEAD" == (string)type) act = new[] { int_last };

			// image
			var parmT = new DataItem();
			// In the image request, only ACT depends on the selected type; MODE, REL, TYPE and the
			// transom MODE are fixed values.
			parmT.set("MODE", "TRANSOM");
			parmT.set(new object[] { "TRANSOM", "REL" }, "AXIS");
			parmT.set(new object[] { "TRANSOM", "ACT" }, act);
			parmT.set(new object[] { "TRANSOM", "TYPE" }, "INT");
			parmT.set(new object[] { "TRANSOM", "MODE" }, "AXIS");

			imageFront(fp_cur, parmT);

			// Both pointers are closed before the flag is cleared, so events raised afterwards are
			// handled normally.
			DtaFilePointer.close(ref fp_bld);
			DtaFilePointer.close(ref fp_cur);
			m_defaults_is_running = false;
		}

		/// <summary>
		/// Handles a receptor-tab event named by key: a type change, the bar checkbox, or the bar
		/// edit button.
		/// </summary>
		private void receptorAction(string key)

		{
			// Events fired while receptorDefaults or transomDefaults refill the controls are
			// ignored here.
			if (m_defaults_is_running) return;

			//  current DTA file
			Ename ent_cur = new Ename();
			DtaFilePointer fp_cur = new DtaFilePointer();
			if (Main.editObj(ref ent_cur, "FRONT")) fp_cur = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_cur);

			// build DTA file
			Ename ent_bld = new Ename();
			Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_bld);
			DtaFilePointer fp_bld = new DtaFilePointer();
			if (!ent_bld.isNullOrEmpty()) fp_bld = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_bld);
			// The build pointer is passed even when no build file is configured, in which case it
			// is still the default pointer.
			buildRenumberPrefix(fp_bld);

			// receptor map types
			var map_types = receptorMap(fp_cur);
			// The same filtering as in receptorDefaults: any type absent from the receptor map is
			// set to null. This keeps the indices coming from receptorTypeLb in step with these
			// keys.
			var receptor_types = FrontDlg.cpl_front_receptor_types();
			//receptor types settings - remove undefined
			var cur_type = "";
			Main.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref cur_type);

			var ent = new Ename();
			// ent is read only when a current type is configured, and it is handed to ObjSelect in
			// both bar branches.
			if (cur_type.Length>0) fp_cur.get(new object[] { "RECEPTOR", cur_type, "BAR", "OBJ" }, ref ent);



			var receptor_keys = new object[0];
			receptor_types?.getKeyList(ref receptor_keys);
			foreach (var key2 in receptor_keys)
				if (map_types.get(key2) == null) receptor_types.set(key2, null); // not found in map

			if (key == "receptorType")
			{
				var index = receptorTypeLb.SelectedIndex;
				var receptor_types_keys = new object[0];
				receptor_types?.getKeyList(ref receptor_types_keys);
				// The list index is used directly as a key index; the configuration and the tab
				// are only updated when a different type is chosen.
				var type = receptor_types_keys[index];
				if ((string)type != cur_type)
				{
					Main.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, type);
					receptorDefaults();
				}
			}

			else  if (key == "isBar")
			{
				// attach bar to GM
				DataItem bar_parm = null;
				// Checking the box opens the bar selection. If nothing is selected, the stored
				// data stays unchanged, and receptorDefaults then resets the checkbox from that
				// data, so the check is undone.
				if (isBarReceptorTabChk.Checked)
				{
					var bar = new Ename();
					bar = LspDlg.ObjSelect("BAR", ent, Handle.ToInt64());
					if (!bar.isNullOrEmpty())
					{
						bar_parm = ath.barParmGet(bar);
						fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "OBJ" }, bar);
						fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "PARM" }, bar_parm);
					}
				}
				else
				{
					// Unchecking clears both the bar object and its parameters for the current
					// type.
					fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "OBJ" }, null);
					fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "PARM" }, null);
				}
				receptorDefaults();
			}

			else if (key == "barEdit")
			{
				// Unlike isBar, the tab is refreshed only when a bar was actually selected.
				DataItem barParm = null;
				var bar = new Ename();
				bar = LspDlg.ObjSelect("BAR", ent, Handle.ToInt64());
				if (!bar.isNullOrEmpty())
				{
					barParm = ath.barParmGet(bar);
					fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "OBJ" }, bar);
					fp_cur.lobjSet(new object[] { "RECEPTOR", cur_type, "BAR", "PARM" }, barParm);
					
						receptorDefaults();
				}
			}
			DtaFilePointer.close(ref fp_bld);
			DtaFilePointer.close(ref fp_cur);

		}

		/// <summary>
		/// Sets m_defaults_is_running while it refills the receptor tab, so receptorAction ignores
		/// the resulting events.
		/// </summary>
		private void receptorDefaults()
			
		{
			m_defaults_is_running = true;

			//  current DTA file
			Ename ent_cur = new Ename();
			DtaFilePointer fp_cur = new DtaFilePointer();
			if (Main.editObj(ref ent_cur, "FRONT")) fp_cur = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_cur);

			// build DTA file
			Ename ent_bld = new Ename();
			Main.cfgGet(new object[] { "*FRONT*", "BUILD" }, ref ent_bld);
			DtaFilePointer fp_bld = new DtaFilePointer();
			if (!ent_bld.isNullOrEmpty()) fp_bld = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_bld);

			// updated receptor settings - remove undefined

			var map_types = receptorMap(fp_cur);
			var receptor_types = FrontDlg.cpl_front_receptor_types();
			// removing undefined
			var all_types_keys = new object[0];
			receptor_types?.getKeyList(ref all_types_keys);
			foreach (var key in all_types_keys)
				if (map_types.get(key) == null) receptor_types.set(key, null); // not found in map

			//
			var cur_type = "";
			Main.cfgGet(new object[] { "*FRONT*", "RECEPTOR" }, ref cur_type);

			//receptor type (current)
			var types_keys = new object[0];
			receptor_types?.getKeyList(ref types_keys);
			// An unknown stored type falls back to the first available key. With no keys, cur_type
			// keeps its value and is written back only when non-empty.
			if (types_keys.Length > 0 && !types_keys.Contains(cur_type)) cur_type = (string)types_keys[0];

			if (!string.IsNullOrEmpty(cur_type)) Main.cfgSet(new object[] { "*FRONT*", "RECEPTOR" }, cur_type);



			// load list receptorTypeCb
			receptorTypeLb.Items.Clear();
			var all_types_keys1 = new object[0];
			receptor_types?.getKeyList(ref all_types_keys1);
			foreach (var key1 in all_types_keys1)
			{
				var val = ""; receptor_types.get(key1, ref val);
				var bar_ent = new Ename();
				var bar_is = fp_cur.get(new object[] { "RECEPTOR", key1, "BAR", "OBJ" }, ref bar_ent);
				// Receptors have a single marker column: a star when a bar object is stored for
				// that type.
				val = (bar_is ? "*" : " ") + "\t" + val;
				receptorTypeLb.Items.Add(val);
			}
			//

			if (cur_type.Length > 0) // rtype exists
			{
				// The selection is set only when the type is among the keys. The width and depth
				// labels below test this through SelectedIndex.
				if (cur_type.Length > 0 && types_keys.Contains(cur_type)) receptorTypeLb.SelectedIndex = types_keys.IndexOf(cur_type);

				// attribute display

				double width = 0;
				fp_cur.lobjGet(new object[] { "RECEPTOR", cur_type, "WIDTH" }, ref width);
				double depth = 0;
				fp_cur.lobjGet(new object[] { "RECEPTOR", cur_type, "DEPTH" }, ref depth);


				var ent = new Ename();
				fp_cur.get(new object[] { "RECEPTOR", cur_type, "BAR", "OBJ" }, ref ent);
				var attr = fp_cur.get(new object[] { "RECEPTOR", cur_type, "BAR", "PARM" });


				string lb_val = "";
				if (receptorTypeLb.SelectedIndex != -1)
				{
					Methods.LabelFormatVal(ref lb_val, width, "kFloat", 1, (lFormat)getFormat(), false);
					widthReceptorTabLbl.Text = lb_val;
					lb_val = "";
					Methods.LabelFormatVal(ref lb_val, depth, "kFloat", 1, (lFormat)getFormat(), false);
					depthReceptorTabLbl.Text = lb_val;
				}
				else
				{
					widthReceptorTabLbl.Text = "";
					depthReceptorTabLbl.Text = "";
				}

				if (!ent.isNullOrEmpty())
				{
					isBarReceptorTabChk.Checked = true;
					
					barLabelReceptorTabLbl.Text = Main.lobjLabel(ent);

					// image field
					barImgReceptorTabDp.Visible = true;
					// Receptors carry no glazing, so both glazing arguments are null.
					imageBarFront(barImgReceptorTabDp, ent, attr, null, null);
				}
				else
				{
					isBarReceptorTabChk.Checked = false;
					barLabelReceptorTabLbl.Text = "";
					
					barImgReceptorTabDp.Visible = false; 
				}

			}
			else
			{
				// element list if off
				
				receptorTypeLb.Enabled = false; 
				widthReceptorTabLbl.Text = "";
				depthReceptorTabLbl.Text = "";
				isBarReceptorTabChk.Checked = false;
				isBarReceptorTabChk.Enabled = false;
				barEditReceptorTabBtn.Enabled = false;
				barLabelReceptorTabLbl.Text = "";
				barImgReceptorTabDp.Visible = false;
			}

			//load receptor
			var parmR = new DataItem();
			// The image request names the current receptor type, which is empty when no type
			// exists.
			parmR.set("MODE", "MAIN");
			parmR.set("MAIN_MODE", "RECEPTOR");
			parmR.set("RECEPTOR", cur_type);
			
			imageFront(fp_cur, parmR);

			DtaFilePointer.close(ref fp_bld);

			DtaFilePointer.close(ref fp_cur);
			m_defaults_is_running = false;
		}



		/// <summary>
		/// Handles a join-tab event named by key. Every branch works on entries under
		/// ATTACH/&lt;join top&gt;/&lt;bar type&gt;/&lt;continuous bar&gt;/&lt;adjoining bar&gt;.
		/// </summary>
		private void joinAction(string key)

		{
			if (m_defaults_is_running) return;

			//  current DTA file
			Ename ent_cur = new Ename();
			DtaFilePointer fp_cur = new DtaFilePointer();
			if (Main.editObj(ref ent_cur, "FRONT")) fp_cur = DtaFilePointer.open(DtaType.Front, DtaFilePointer.kReadWrite, ent_cur);

			// top level setups 1/2
			var bar_type = "";
			Main.cfgGet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, ref bar_type);

			var join_types = joinTypes();
			var join_type = "";
			Main.cfgGet(new object[] { "*FRONT*", "JOIN", "TYPE" }, ref join_type);
			string join_top;
			if ("T" == join_type) join_top = "T_JOIN";
			else if ("I" == join_type) join_top = "I_JOIN";
			else if ("L" == join_type) join_top = "L_JOIN";
			else join_top = "";

			var cont_keys = new object[0];
			fp_cur?.dir(new object[] { "ATTACH", join_top, bar_type }, ref cont_keys);

			var cont_lst = new Ename();
			Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CONT" }, ref cont_lst);


			// The stored continuous bar falls back to the first listed one. This must happen
			// before the adjoining keys are read, because those keys are listed under the chosen
			// continuous bar.
			if (!cont_keys.Contains(cont_lst) && cont_keys.Length > 0) cont_lst = (Ename)cont_keys[0];

			var adj_keys = new object[0];
			fp_cur?.dir(new object[] { "ATTACH", join_top, bar_type, cont_lst }, ref adj_keys);

			var adj_lst = new Ename();
			Main.cfgGet(new object[] { "*FRONT*", "JOIN", "ADJ" }, ref adj_lst);


			// The stored adjoining bar falls back in the same way.
			if (!adj_keys.Contains(adj_lst) && adj_keys.Length > 0) adj_lst = (Ename)adj_keys[0];

			var is_cont_bgr = new Ename();
			var isAdjBgr = new Ename();
			var adj_keys2 = new object[0];

			// The background flags and the list of adjoining cut sides are read only when both
			// bars are set.
			if (fp_cur != null && !cont_lst.isNullOrEmpty() && !adj_lst.isNullOrEmpty())
			{
				fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "BGR_CONT" }, ref is_cont_bgr);
				fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "BGR_ADJ" }, ref isAdjBgr);
				fp_cur.dir(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ" }, ref adj_keys2);
			}

			var sides = new string[0];
			Main.cfgGet(new object[] { "*FRONT*", "JOIN", "CUT" }, ref sides);
			// The first selected cut side is the one whose cut data, cut modes and notches feed
			// the combos.
			var side_z = sides.Length != 0 ? sides[0] : "";

			var dataAdj_z = new DataItem();
			if (!cont_lst.isNullOrEmpty() && !adj_lst.isNullOrEmpty() && side_z.Length > 0)
				dataAdj_z = fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side_z });
			// Both data items become empty items when there is no side or nothing is stored, so
			// the later get calls have an object to work on.
			if (dataAdj_z == null) dataAdj_z = new DataItem();

			var dataCont_z = new DataItem();
			if (!cont_lst.isNullOrEmpty() && !adj_lst.isNullOrEmpty() && side_z.Length > 0) dataCont_z = fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", side_z });
			if (dataCont_z == null) dataCont_z = new DataItem();
			//defaults
			var adjNotches = new SortedList<string, string>();
			var contNotches = new SortedList<string, string>();
			var adjCutModes = new CplMap_Unsorted<string, string>();
			var contCutModes = new CplMap_Unsorted<string, string>();

			if (!cont_lst.isNullOrEmpty() && !adj_lst.isNullOrEmpty() && side_z.Length > 0)
			{
				var adjCut = "";
				dataAdj_z.get("CUT", ref adjCut);
				var contCut = "";
				dataCont_z.get("CUT", ref contCut);
				// The continuous side's notches are taken from the adjoining bar and vice versa.
				// The "" standard entry is added only when real notches exist.
				contNotches = cpl.bar_cut_notch(adj_lst);
				if (contNotches.Count > 0) contNotches.Add("", Main.msgGet("QUAVANOR3D_008", "Standard")); // No notch
				adjNotches = cpl.bar_cut_notch(cont_lst);
				if (adjNotches.Count > 0) adjNotches.Add("", Main.msgGet("QUAVANOR3D_008", "Standard")); // No notch

				// Whether a CUTLINE entry is stored for the side is passed to bar_cutline_modes
				// along with the side's cut.
				var adjLbj = fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side_z, "CUTLINE" }) != null;
				adjCutModes = cpl.bar_cutline_modes(adjCut, adjLbj);
				var contLbj = fp_cur.get(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", side_z, "CUTLINE" }) != null;
				contCutModes = cpl.bar_cutline_modes(contCut, contLbj);
			}

			// Event keys that match one of these cut codes are handled by the cut-pair branch
			// below.
			var s_notch = new[] { "Z", "S", "X", "0", "1", "G", "/", "<", "N" }; //short notch, no notch


			if (key == "barType")
			{
				var index = barTypeCb.SelectedIndex;
				var barTypeKeys = new object[0];
				barTypes()?.getKeyList(ref barTypeKeys);
				// The combo index is used as an index into the barTypes() keys; the tab is
				// refreshed only on a change.
				var cur_bar_type = (string)barTypeKeys[index];
				if (cur_bar_type != bar_type)
				{
					Main.cfgSet(new object[] { "*FRONT*", "ATTACH", "BAR_TYPE" }, cur_bar_type);

					joinDefaults();
				}
			}


			else if (key == "joinType")
			{
				var index = joinTypeCb.SelectedIndex;
				var joinTypeKeys = new object[0];
				join_types?.getKeyList(ref joinTypeKeys);
				// Unlike the other selections, the join type is written and the tab refreshed even
				// when the value is unchanged.
				var cur_type = (string)joinTypeKeys[index];
				// attribute data set

				Main.cfgSet(new object[] { "*FRONT*", "JOIN", "TYPE" }, cur_type);

				joinDefaults();
			}

			else if (key == "contLst")
			{
				var index = contLstCb.SelectedIndex;
				// The combo index is used directly as an index into cont_keys.
				var contLstEnt = (Ename)cont_keys[index];
				if (!((Ename)cont_keys[index]).Equals(cont_lst))
				{
					Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CONT" }, contLstEnt);
					joinDefaults();
				}

			}

			else if (key == "adjLst")
			{
				var index = adjLstCb.SelectedIndex;
				var adjLstEnt = (Ename)adj_keys[index];
				if (!((Ename)adj_keys[index]).Equals(adj_lst))
				{
					Main.cfgSet(new object[] { "*FRONT*", "JOIN", "ADJ" }, adjLstEnt);
					joinDefaults();
				}
			}

			else if (key == "cutLst")
			{
				var cur_key = new string[0];
				// The selected rows of the cut list are mapped through adj_keys2 to side keys. An
				// empty selection stores null.
				foreach (int i in cutLstLb.SelectedIndices)
					cur_key = cur_key.Append((string)adj_keys2[i]);

				Main.cfgSet(new object[] { "*FRONT*", "JOIN", "CUT" }, cur_key.Length ==0 ? null : cur_key);

				joinDefaults();
			}


			// distance for adjoining
			else if (key == "dist1")
			{
				// The offset of the first selected side starts as {0} and is replaced by its
				// stored OFF array when one exists. The text box value replaces the first element
				// and is written back to the box.
				double[] contDistArray = new double[1];
				dataCont_z.get("OFF",ref contDistArray);
				var cutz0 = "";
				dataCont_z.get("CUT",ref cutz0);
				double dcl_v0 = contDistArray[0];
				dist1Tb.getVal(ref dcl_v0);
				dist1Tb.setVal(dcl_v0);

				// With several selected sides, the OFF arrays of every side that shares the first
				// side's CUT are appended, so SetDiff can check the new value against all of them.
				if (sides.Length>1)
				foreach (var sideZ in sides)
				{
					var cutz = "";
					fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", sideZ, "CUT" }, ref cutz);
					if(cutz0 == cutz)
					{
						var offArray = new double[0];
						if (fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", sideZ, "OFF" }, ref offArray))
						contDistArray = contDistArray.Append(offArray);
					}
					
				}
				// A non-empty difference means the entered value matches no existing offset.
				var findDist = CplArray.SetDiff(new[] { dcl_v0 }, contDistArray);
				if (findDist.Length > 0)// new value!!
				{
					// For each side with the same CUT, the OFF array is rebuilt with the same
					// length and every element set to the new value. For example, {10, 10} with a
					// new value 12 becomes {12, 12}. If the read fails, the previously gathered
					// array's length is used.
					foreach (var sideZ in sides)
					{
						var z = "";
						fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", sideZ, "CUT" }, ref z);
						if(cutz0 == z)
						{
							var @distArray = new double[0];
							if (fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type,  cont_lst, adj_lst, "CONT", sideZ, "OFF" }, ref distArray))
								contDistArray = distArray;
							distArray = new double[0];
							for (int j = 0; j < contDistArray.Length; j++) // replace values in distance
								distArray = distArray.InsertAt(0, dcl_v0);
						
							fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", sideZ, "OFF" }, distArray);
						}
					}
					joinDefaults();
				}
			}

			//cut mode for adjoining
			else if (key == "mode1")
			{
				// The mode index selects from the continuous cut modes, and only the first
				// selected side is written.
				var index = mode1Cb.SelectedIndex;
				var keys = contCutModes.Keys; // listmap (modes, mode_keys);
				var cut_mode = "";
				if (keys.Length > index) cut_mode = keys[index];
				if (cut_mode.Length > 0) fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", side_z, "MODE" }, cut_mode);
			}
			else if (key == "notch1") //adjoining
			{
				var notchKeys = contNotches.Keys;
				var index = notch1Cb.SelectedIndex;
				var cutNotch = "";
				// The notch combo is filled in SortedList key order, where the "" standard entry
				// sorts first; choosing it leaves cutNotch empty, so the stored notch is cleared.
				if (index < notchKeys.Count) cutNotch = notchKeys[index];
				if (index < notchKeys.Count) fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "CONT", side_z, "NOTCH" }, cutNotch.Length > 0 ? cutNotch : null);
			}

			else if (s_notch.Contains(key))
			{
				// cutAdj starts with the clicked code, and each adjoining side's stored CUT is
				// added through lst_cons_uniq.
				var val0 = key;
				var cutAdj = new string[] { val0 };
				foreach (var cut in adj_keys2)
				{
					var cut_adj = "";
					fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", cut, "CUT" }, ref cut_adj);
					cutAdj = cpl.lst_cons_uniq(cut_adj, cutAdj);
				}
				// The cut data is rewritten only when cutAdj holds more than one entry after the
				// loop.
				if (cutAdj.Length > 1) // find for pair
				{
					var dataAdj = cpl.bar_cut_data_set(val0);
					var val1 = val0;
					Main.matCutRevers(ref val1);

					// The continuous side gets the data of the reversed code produced by
					// matCutRevers.
					var dataCont = cpl.bar_cut_data_set(val1);
					foreach (var cut in adj_keys2)
					{
						fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", cut }, dataAdj);
						// The adjoining data is written for every cut side, but T joins keep their
						// continuous data.
						if ("T_JOIN" != join_top)
						{
							
									fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst,"CONT", cut }, dataCont);
						}
					}
					joinDefaults();
				}
			}



			else if (key == "dist0")
			{
				// Mirrors dist1 for the adjoining side; the offset starts as {0} when none is
				// stored.
				double[] adjDistArray = new double[1];
				dataAdj_z?.get("OFF",ref adjDistArray);
				var cut_z0 = "";
				dataAdj_z?.get("CUT",ref cut_z0);
				double dist_v0 = adjDistArray[0];
				dist0Tb.getVal(ref dist_v0);
				dist0Tb.setVal(dist_v0);

				if (sides.Length > 1)
					foreach (var side_z1 in sides)
					{
						var cut_z1 = "";
						fp_cur.lobjGet(new object[]
							{ "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side_z1, "CUT" }, ref cut_z1);
						if (cut_z0 == cut_z1)
						{
							var offArray = new double[0];
							if (fp_cur.lobjGet(new object[]
								{ "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side_z1, "OFF" }, ref offArray))
								adjDistArray = adjDistArray.Append(offArray);
						}
					}

				var findDist = CplArray.SetDiff(new[] { dist_v0 }, adjDistArray);

				if (findDist.Length > 0) // new value!!
				{
					foreach (var sideZ in sides)
					{
						var z = "";
						fp_cur.lobjGet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", sideZ, "CUT" }, ref z);
						if (cut_z0 == z)
						{
							var distanceZarr = new double[0];
							if (fp_cur.lobjGet(new object[]
								{ "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", sideZ, "OFF" }, ref distanceZarr)) adjDistArray = distanceZarr;
							distanceZarr = new double[0]; // inserting
							for (var j = 0; j < adjDistArray.Length; j++) // replace values in distance
								distanceZarr = distanceZarr.InsertAt(0, dist_v0);
							fp_cur.lobjSet(new object[]
								{ "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", sideZ, "OFF" }, distanceZarr);
						}
					}

					joinDefaults();
				}
			} //dist_0

			else if (key == "mode0")
			{
				// Unlike mode1, the chosen adjoining mode is written to every selected side.
				var index = mode0Cb.SelectedIndex;
				var keys = adjCutModes.Keys; // listmap (modes, mode_keys);
				var cut_mode = "";
				if (keys.Length > index) cut_mode = keys[index];
				if (cut_mode.Length > 0)
				{
					foreach (var side in sides)
						fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side, "MODE" }, cut_mode);
				}
			}

			else if (key == "notch0")
			{
				var notchKeys = adjNotches.Keys;
				var index = notch0Cb.SelectedIndex;
				var cutNotch = "";
				if (index < notchKeys.Count) cutNotch = notchKeys[index];
				if (index < notchKeys.Count) fp_cur.lobjSet(new object[] { "ATTACH", join_top, bar_type, cont_lst, adj_lst, "ADJ", side_z, "NOTCH" }, cutNotch.Length > 0 ? cutNotch : null);
			}


			else if (key == "joinEdit")
			{
				// The join data is copied out to the join dialog. It is copied back and the tab
				// refreshed only when joinMenu returns true.
				frontToJoin(ent_cur, join_type, bar_type, cont_lst, adj_lst);

				if (C3dJoinDlg.joinMenu())
				{
					frontFromJoin(ent_cur, join_type, bar_type, cont_lst, adj_lst);

					joinDefaults();
				}
			}

			// Only the current file was opened in this handler, so only that pointer is closed.
			DtaFilePointer.close(ref fp_cur);
		}
	}
}
