/*
 * Fills and drives the layer ("SN") part and the admin part of the panel edit dialog, working from
 * the edited panel's stored data and the global configuration. extend_defaults picks the layer
 * number to show, reads that layer's entries, fills the layer grid and sets every option combo
 * box, checkbox and button from them. admin_defaults refreshes the label, order and country
 * fields, and admin_action carries out admin commands chosen by a key string. Both defaults
 * methods hold m_defaults_is_running true while they run, and admin_action does nothing while it
 * is true. The static ath_panel_sandwich_enable and the helpers ath_st3d_panel_mat and
 * ath_panel_space_chk test layer materials.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ath_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

/* ======================================================================= */
namespace QuavaNorSharp.Dialoge
/* ======================================================================= */
{
    public partial class PanelEditDlg : CplForm
    {
        /// <summary>
        /// Reads the panel item (PANEL) and its layer item (PANEL_SN) for the object being edited,
        /// settles on one layer number sn, and derives the state of each layer control from that
        /// layer's entries. At the end it closes both file pointers and clears the running flag.
        /// </summary>
        private void extend_defaults()
        {
			// Set before any control is touched, so that admin_action returns at once while the
			// controls are being filled.
			m_defaults_is_running = true;

			/* PANEL-Daten holen, falls Eintrag in Objektliste */
            /* ----------------------------------------------- */
            Ename obj = new Ename();
            DtaFilePointer cfgfp = new DtaFilePointer();
            // cfgfp is opened on the object's panel data only when an object is being edited;
            // otherwise the lookups below run on the unopened pointer created above.
            if (Main.editObj(ref obj, "PANEL"))
            {
                cfgfp = DtaFilePointer.open(DtaType.PANEL, DtaFilePointer.kReadWrite, obj);
            }

            /* Einheit holen */
            /* ------------- */
            lUnit units = (lUnit)0;
            // The unit comes from the panel's ["", "INSUNIT"] entry, or from Main.acadUnitGet when
            // that entry cannot be read.
            if (!cfgfp.lobjGet(new object[] { "", "INSUNIT" }, ref units))
            {
                units = Main.acadUnitGet();
            }

            // The keys under "SN" are the layer numbers. They are sorted ascending so that
            // key_lst[0] is the lowest layer.
            DtaFilePointer snfp = DtaFilePointer.open(DtaType.PANEL_SN, DtaFilePointer.kReadWrite, obj);
			object[] key_lst = new object[] { };
            snfp.dir("SN", ref key_lst);
			Array.Sort(key_lst);

			int sn = -1;
            // The last chosen layer is kept in the configuration under "*PANEL_EDIT*"/"SNR". If
            // layers exist and the stored number is not one of them, the lowest is taken: keys
            // {1,2,3} with a stored 5 give sn = 1. With no layers, sn keeps the stored value, or
            // -1 if nothing was stored.
            Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref sn);
            if (key_lst.Length > 0 && !CplArray.Contains(key_lst, sn))
            {
                sn = (int)key_lst[0];
            }

			DataItem sn_item = null;
			if (snfp != null)
			{
				sn_item = snfp.get("SN");
			}

			if (sn_item == null)
			{
				sn_item = new DataItem();
			}

			/* GEN */
			DataKey key = new DataKey();
			// Layer entries are addressed by a composite key [sn, field] inside the "SN" item.
			key.set(new object[] { sn, "GEN" });

			DataItem gen_item = new DataItem();
			if (sn_item != null)
			{
				gen_item = sn_item.get(key);
			}

			/* SEAL */
			key = new DataKey();
			key.set(new object[] { sn, "SEAL" });

			DataItem seal_item = new DataItem();
			if (sn_item != null)
			{
				seal_item = sn_item.get(key);
			}

			if (seal_item == null)
			{
				seal_item = new DataItem();
			}

			string seal = "";
			seal_item.get("TYPE", ref seal);
			// A seal type of "NUL" counts as no seal, so seal stays empty and the seal controls
			// below are disabled.
			seal = seal != "NUL" ? seal : "";

			/* RESIN */
			string resin = "";
			sn_item.get(new object[] { sn, "RESIN" }, ref resin);

			/* EDGE */
			string edge = "";
			// has_edge records whether an EDGE entry exists at all. The edge controls follow
			// has_edge, while the chamfer checkboxes further down test edge.Length instead.
			bool has_edge = sn_item.get(new object[] { sn, "EDGE" }, ref edge);

			/* EDGE_ANG */
			double arc = Math.PI / 2;
			sn_item.get(new object[] { sn, "EDGE_ANG" }, ref arc);

			/* CHAMFER */
			double chamfer = -1.0;
			sn_item.get(new object[] { sn, "CHAMFER" }, ref chamfer);

			/* FILL */
			string fill = "";
			sn_item.get(new object[] { sn, "FILL" }, ref fill);

			/* COAT_W */
			string coat_w = "";
			sn_item.get(new object[] { sn, "COAT_W" }, ref coat_w);

			/* COAT_R */
			string coat_r = "";
			sn_item.get(new object[] { sn, "COAT_R" }, ref coat_r);

			string mat = "";
			sn_item.get(new object[] { sn, "MAT" }, ref mat);

			// Stores the layer number just resolved, so that the next refresh and admin_action
			// start from the same layer.
			Main.cfgSet(new object[] { "*PANEL_EDIT*", "SNR" }, sn);

			ath_panel_sn_gen(cfgfp);

            /* Datagridview erstellen */
			/* ====================== */
            CplColumnProp cp = new CplColumnProp();
            cp.baseUnits = units;
            cp.format = Main.lunits();
            cp.type = CplDataGridView.DataType.kFloat;
            cp.prec = 2;
            cp.flag = 71;
            cp.align = CplColumnProp.ColumnAlign.A_MiddleCenter;

            sn_lst2_dgv.setColProp(0, cp);

            ArrayList tblContent = new ArrayList();
            if (cfgfp != null)
            {
				// The grid rows come from the whole panel item (null key). Existing rows are
				// overwritten in place and any rows past the new count are removed, so a panel
				// with fewer layers than before leaves no old rows.
				tblContent = ath_panel_sn_lst(cfgfp.get((object)null), false, 0);
			}
            for (int k = 0; k < tblContent.Count; k++)
            {
                sn_lst2_dgv.UpdateLine(k, (object[])tblContent[k]);
            }
            sn_lst2_dgv.RemoveLinesFrom(tblContent.Count);

            // The selected layer's row is taken to be its position in the sorted key_lst: keys
            // {2,4,7} with sn = 4 select row 1. The selection is moved only while rowChanged is
            // false.
            int update_row = CplArray.Contains(key_lst, sn) ? CplArray.IndexOf(key_lst, sn) : -1;
            if (update_row != -1 && rowChanged == false)
            {
				sn_lst2_dgv.CurrentCell = sn_lst2_dgv.Rows[update_row].Cells[0];
                sn_lst2_dgv.Rows[update_row].Selected = true;
            }

			// The grid stays disabled when no layer number was resolved. Columns 0 and 1 are set
			// read-only in every row.
			sn_lst2_dgv.Enabled = (sn != -1);
			for (int k = 0; k < sn_lst2_dgv.RowCount; k++)
			{
				sn_lst2_dgv.setReadOnly(k, 0, true);
				sn_lst2_dgv.setReadOnly(k, 1, true);
			}

			/* Formulare erstellen */
			/* =================== */

			/* Dichtung */
			seal_cb.Items.Clear();
			// Seal choices are listed only when the layer has a seal. They come from the keys
			// under "*ATH_OBJ_PROP*"/"*ATH_PANEL*"/"SEAL", each shown by its translated LABEL or,
			// if that is missing or empty, by the raw key.
			if (seal.Length > 0)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				// The "SEAL" choice itself is offered only when the layer's material is SPACE.
				if (mat != "SPACE" && CplArray.Contains(all_key_lst, "SEAL"))
				{
					all_key_lst = CplArray.Remove(all_key_lst, "SEAL");
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "SEAL", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						seal_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						seal_cb.Items.Add(key_s);
					}
				}

				// Exactly one combo item is added per key, in key order, so the seal's position in
				// all_key_lst is also its combo index. The Items.Count check guards that index.
				if (all_key_lst.Length > 0 && CplArray.Contains(all_key_lst, seal))
				{
					int index = CplArray.IndexOf(all_key_lst, seal);
					if (seal_cb.Items.Count > index)
					{
						seal_cb.SelectedIndex = index;
					}
				}
			}

			seal_cb.Enabled = (seal.Length > 0);
			is_seal_chk.Checked = (seal.Length > 0);
			// The seal checkbox can be changed only when the layer has no resin.
			is_seal_chk.Enabled = (resin.Length <= 0);
			seal_edit_btn.Enabled = (seal.Length > 0);

			/* Resin */
			resin_cb.Items.Clear();
			if (resin.Length > 0)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						resin_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						resin_cb.Items.Add(key_s);
					}
				}
			}

			// The resin selection lookup runs even without resin. In that case the combo is empty,
			// and the Items.Count check leaves SelectedIndex untouched.
			DataItem all_list_ = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "RESIN" });

			object[] all_key_lst_ = new object[] { };
			if (all_list_ != null)
			{
				all_list_.getKeyList(ref all_key_lst_);
			}

			if (all_key_lst_.Length > 0 && CplArray.Contains(all_key_lst_, resin))
			{
				int index = CplArray.IndexOf(all_key_lst_, resin);
				if (resin_cb.Items.Count > index)
				{
					resin_cb.SelectedIndex = index;
				}
			}

			resin_cb.Enabled = (resin.Length > 0);
			is_resin_chk.Checked = (resin.Length > 0);
			// Whether resin may be switched is left to ath_panel_resin_enable, which gets this
			// layer's number and data.
			is_resin_chk.Enabled = ath_panel_resin_enable(sn, sn_item);
			resin_edit_btn.Enabled = (resin.Length > 0);

			/* Kante */
			edge_cb.Items.Clear();
			if (has_edge)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						edge_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						edge_cb.Items.Add(key_s);
					}
				}
			}

			// The edge selection uses the same key order as the list filled just above, so the
			// key's index is also its combo index.
			if (has_edge)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "EDGE" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				if (all_key_lst.Length > 0 && CplArray.Contains(all_key_lst, edge))
				{
					int index = CplArray.IndexOf(all_key_lst, edge);
					if (edge_cb.Items.Count > index)
					{
						edge_cb.SelectedIndex = index;
					}
				}
			}

			edge_cb.Enabled = (has_edge);
			is_edge_chk.Checked = (has_edge);
			string type = "";
			sn_item.get(new object[] { sn, "GEN", "TYPE" }, ref type);
			// An edge can be switched only for a layer whose GEN/TYPE is "FOLIE" and that has no
			// seal and no resin.
			is_edge_chk.Enabled = (seal.Length <= 0 && resin.Length <= 0 && type == "FOLIE");
			edge_edit_btn.Enabled = (has_edge);

			// The angle box shows the layer's angle, or the π/2 default, only when an edge is
			// present; otherwise it is blanked.
			if (is_edge_chk.Checked)
			{
				edge_ang_tb.setVal(arc);
			}
			else
			{
				edge_ang_tb.Text = "";
			}
			edge_ang_tb.Enabled = (has_edge);

			/* Fase */
			if (chamfer != -1.0)
			{
				// Bit 0x1 of the chamfer flag drives is_chamfer1_chk and bit 0x2 drives
				// is_chamfer2_chk. A layer without CHAMFER_FLAG gets 0x3, so both are checked; a
				// flag of 2 checks only the second. The value is written back into the panel data
				// so that it is stored next to the chamfer.
				int chamfer_flag = 0x3;
				sn_item.get(new object[] { sn, "CHAMFER_FLAG" }, ref chamfer_flag);
				cfgfp.lobjSet(new object[] { "SN", sn, "CHAMFER_FLAG" }, chamfer_flag);

				chamfer_tb.setVal(chamfer);
				chamfer_tb.Enabled = true;
				is_chamfer1_chk.Checked = (0x1 == (chamfer_flag & 0x1));
				is_chamfer1_chk.Enabled = true;
				is_chamfer2_chk.Checked = (0x2 == (chamfer_flag & 0x2));
				is_chamfer2_chk.Enabled = true;
			}
			else
			{
				// Without a chamfer, the panel's CHAMFER_FLAG for this layer is set to null.
				cfgfp.lobjSet(new object[] { "SN", sn, "CHAMFER_FLAG" }, null);

				chamfer_tb.Text = "";
				chamfer_tb.Enabled = false;
				is_chamfer1_chk.Checked = false;
				// Chamfer sides can be turned on only for a layer that has a non-empty edge and no
				// seal or resin.
				is_chamfer1_chk.Enabled = (seal.Length <= 0 && resin.Length <= 0 && edge.Length > 0);
				is_chamfer2_chk.Checked = false;
				is_chamfer2_chk.Enabled = (seal.Length <= 0 && resin.Length <= 0 && edge.Length > 0);
			}

			/* Füllung */
			fill_cb.Items.Clear();
			if (fill.Length > 0)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						fill_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						fill_cb.Items.Add(key_s);
					}
				}
			}

			all_list_ = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "FILL" });

			all_key_lst_ = new object[] { };
			if (all_list_ != null)
			{
				all_list_.getKeyList(ref all_key_lst_);
			}

			if (all_key_lst_.Length > 0 && CplArray.Contains(all_key_lst_, fill))
			{
				int index = CplArray.IndexOf(all_key_lst_, fill);
				if (fill_cb.Items.Count > index)
				{
					fill_cb.SelectedIndex = index;
				}
			}

			fill_cb.Enabled = (fill.Length > 0);
			is_fill_chk.Checked = (fill.Length > 0);
			// Filling is possible only for SPACE layers without resin, and the two coatings below
			// only for non-SPACE layers without resin.
			is_fill_chk.Enabled = (resin.Length <= 0 && mat == "SPACE");
			fill_edit_btn.Enabled = (fill.Length > 0);

			/* Coating vorn */
			coat_w_cb.Items.Clear();
			if (coat_w.Length > 0)
			{
				// Front and rear coatings share one choice list under "COAT".
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						coat_w_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						coat_w_cb.Items.Add(key_s);
					}
				}
			}

			all_list_ = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

			all_key_lst_ = new object[] { };
			if (all_list_ != null)
			{
				all_list_.getKeyList(ref all_key_lst_);
			}

			if (all_key_lst_.Length > 0 && CplArray.Contains(all_key_lst_, coat_w))
			{
				int index = CplArray.IndexOf(all_key_lst_, coat_w);
				if (coat_w_cb.Items.Count > index)
				{
					coat_w_cb.SelectedIndex = index;
				}
			}

			coat_w_cb.Enabled = (coat_w.Length > 0);
			is_coat_w_chk.Checked = (coat_w.Length > 0);
			is_coat_w_chk.Enabled = (resin.Length <= 0 && mat != "SPACE");
			coat_w_edit_btn.Enabled = (coat_w.Length > 0);

			/* Coating hinter */
			coat_r_cb.Items.Clear();
			if (coat_r.Length > 0)
			{
				DataItem all_list = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

				object[] all_key_lst = new object[] { };
				if (all_list != null)
				{
					all_list.getKeyList(ref all_key_lst);
				}

				foreach (string key_s in all_key_lst)
				{
					string label_s = "";

					if (Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT", key_s, "LABEL" }, ref label_s) && label_s
						!= "")
					{
						coat_r_cb.Items.Add(Main.dLabel(label_s));
					}
					else
					{
						coat_r_cb.Items.Add(key_s);
					}
				}
			}

			all_list_ = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ATH_PANEL*", "COAT" });

			all_key_lst_ = new object[] { };
			if (all_list_ != null)
			{
				all_list_.getKeyList(ref all_key_lst_);
			}

			if (all_key_lst_.Length > 0 && CplArray.Contains(all_key_lst_, coat_r))
			{
				int index = CplArray.IndexOf(all_key_lst_, coat_r);
				if (coat_r_cb.Items.Count > index)
				{
					coat_r_cb.SelectedIndex = index;
				}
			}

			coat_r_cb.Enabled = (coat_r.Length > 0);
			is_coat_r_chk.Checked = (coat_r.Length > 0);
			is_coat_r_chk.Enabled = (resin.Length <= 0 && mat != "SPACE");
			coat_r_edit_btn.Enabled = (coat_r.Length > 0);


			// A GEN/TYPE of "DM" marks the layer as insulated. The checkbox itself is enabled only
			// for SPACE or SYSTEM material with no resin or fill.
			if (type == "DM")
			{
				is_ins_chk.Checked = true;
				insulation_btn.Enabled = true;
			}
			else
			{
				is_ins_chk.Checked = false;
				insulation_btn.Enabled = false;
			}
			is_ins_chk.Enabled = (resin.Length <= 0 && fill.Length <= 0 && new string[] { "SPACE", "SYSTEM" }.Contains(mat));


			/* Breitlage */
			is_easy_chk.Enabled = Main.matEdgeEnable(mat);
			// EASY counts as on whenever the panel holds an SN/sn/EASY entry, whatever its
			// content.
			bool easy = (cfgfp.get(new object[] { "SN", sn, "EASY" }) != null);
			is_easy_chk.Checked = easy;
			easy_obj_btn.Enabled = easy;

			// sn_key_lst becomes the sorted layers minus the first and the last, that is, the
			// inner layers: {1,2,3,4} gives {2,3}, and one or two layers give an empty list.
			object[] sn_key_lst = new object[key_lst.Length];
			if (key_lst.Length > 0)
			{
				key_lst.CopyTo(sn_key_lst, 0);
				sn_key_lst = CplArray.RemoveAt(sn_key_lst, 0);
				if (sn_key_lst.Length > 0)
				{
					sn_key_lst = CplArray.RemoveAt(sn_key_lst, sn_key_lst.Length - 1);
				}
			}

			// The side option is offered only for an inner layer with EASY set. It is checked when
			// EASY/SIDE equals 1.
			easy_side_chk.Enabled = (sn != -1 && easy && CplArray.Contains(sn_key_lst, sn));
			int easy_side = 0;
			cfgfp.lobjGet(new object[] { "SN", sn, "EASY", "SIDE" }, ref easy_side);
			easy_side_chk.Checked = (easy && easy_side == 1);

			/* Image */
			image();

			// Both pointers are closed before the flag is cleared.
			DtaFilePointer.close(ref snfp);
			DtaFilePointer.close(ref cfgfp);
			m_defaults_is_running = false;
        }
        
        /// <summary>
        /// Carries out one admin command named by key. Before the switch it opens the panel pointer
        /// when an object is being edited, reads country, name, label, order and the layer number,
        /// and it closes the pointer after the switch. A key that matches no case only opens and
        /// closes the pointer.
        /// </summary>
        private void admin_action(string key)
        {
			// Returns at once while extend_defaults or admin_defaults is filling controls.
			if (m_defaults_is_running)
			{
				return;
			}

			Ename obj = new Ename();
            DtaFilePointer obj_fp = new DtaFilePointer();
            if (Main.editObj(ref obj, "PANEL"))
            {
                obj_fp = DtaFilePointer.open(DtaType.PANEL, DtaFilePointer.kReadWrite, obj);
            }

			string country = "";
			// The dialog's own country setting comes first; the global "_COUNTRY" is used only
			// when none is stored.
			if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, ref country))
			{
				Main.cfgGet("_COUNTRY", ref country);
			}

			string name = "";
			// The name is looked up under ["", "NAME"] first and under a plain "NAME" key second.
			if (!obj_fp.lobjGet(new object[] { "", "NAME" }, ref name))
			{
				obj_fp.lobjGet("NAME", ref name);
			}

			string label = "";
			obj_fp.lobjGet(new object[] { "", "LABEL" }, ref label);

			string order = "";
			obj_fp.lobjGet(new object[] { "", "ORDER" }, ref order);

			DataItem sn = obj_fp.get("SN");

			object[] sn_key_lst = new object[] { };
			if (sn != null)
			{
				sn.getKeyList(ref sn_key_lst);
			}
			// The empty-string key is removed so that only layer numbers remain for the sort and
			// for the int cast below.
			sn_key_lst = CplArray.Remove(sn_key_lst, "");
			Array.Sort(sn_key_lst);

			int sn_key = -1;
			Main.cfgGet(new object[] { "*PANEL_EDIT*", "SNR" }, ref sn_key);
			if (sn_key_lst.Length > 0 && !CplArray.Contains(sn_key_lst, sn_key))
			{
				sn_key = (int)sn_key_lst[0];
			}

			switch (key)
			{
				case "restore":

					int ret1;
					// Passes this form's window handle along with the object type.
					ret1 = LspDlg.ObjRestore("PANEL", 1, Handle.ToInt64());

					if (ret1 == (int)LSP_RET.DLG_OK) /* Originaldaten wurden eingelesen */
					{
						// After a restore, the dialog is rebuilt in this order: init, then
						// defaults0, then the admin fields.
						init();
						defaults0();
						admin_defaults();
					}

					if (ret1 == (int)LSP_RET.DLG_MORE) /* Dialog wurde abgebrochen, in Objekt-Dialog zurück gehen */
					{
						m_ret = (int)DialogResult.Yes;
						Close();
					}
					break;

				case "save":
					bool ok;
					ok = LspDlg.ObjSave("PANEL", Handle.ToInt64());

					if (ok) /* Originaldaten wurden gespeichert, aktuelle Bemaßung löschen */
					{
						defaults0();
						admin_defaults();
					}
					break;

				case "object":
					// Closing with m_ret set to DialogResult.Yes is the same exit as the DLG_MORE
					// path of "restore".
					m_ret = (int)DialogResult.Yes;
					Close();
					break;

				case "reset":
					// Overwrites the panel data at its root key with an item whose only entry is
					// ["", "TYPE"] = "PANEL", then refreshes the dialog.
					DataItem reset_item = new DataItem();
					reset_item.set(new object[] { "", "TYPE" }, "PANEL");
					obj_fp.set(null, reset_item);
					defaults0();
					admin_defaults();
					break;

				case "country":
					// Only the display language changes: the stored label is shown for the chosen
					// country and the choice is saved in the configuration, but the label itself
					// is not written.
					string country1 = country_cb.getCountryCode(country_cb.SelectedIndex);
					label_tb.Text = Main.bezGet(label, country1);
					Main.cfgSet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, country1);
					break;

				case "label_edit":
					// The edited label is stored only when the edit returns a non-empty string.
					// After that, the header is rebuilt from Main.panelGen.
					string label1 = label_edit_btn.Clicked(label, country);
					if (label1.Length > 0)
					{
						label_tb.Text = Main.bezGet(label1, country);
						label_edit_btn.Enabled = (label1 != "");
						obj_fp.set(new object[] { "", "LABEL" }, label1);
						obj_label.Text = Main.objLabelHeader(Main.panelGen(obj));
					}
					break;

				case "label":
					// The typed label is stored even when it is empty; the edit button is then
					// disabled.
					label_tb.Validate(ref label, country);
					label_edit_btn.Enabled = (label != "");
					obj_fp.set(new object[] { "", "LABEL" }, label);
					obj_label.Text = Main.objLabelHeader(Main.panelGen(obj));
					break;

				case "order":
					DataItem order_gen = Main.panelGen(obj);
					// The order string picked from the menu is stored under ["", "ORDER"], shown,
					// and used for the header.
					string order_s = Ath_Net.Ath.objOrderMenu(order_gen);
					obj_fp.set(new object[] { "", "ORDER" }, order_s);
					lbl_order.Text = order_s;
					obj_label.Text = Main.objLabelHeader(order_gen);
					break;

				case "txtgen":

					/* Aktuelle Dialogeinstellung in DTA des Objektes übertragen */
					/* ------------------------------------------------------------- */
					DataItem gen = obj_fp.get(null);
					// Before the text dialog opens, the stored panel data is merged in overwrite
					// mode into a freshly generated item, and the result replaces the stored data.
					if (gen != null)
					{
						DataItem new_gen = Main.panelGen(obj);
						new_gen.mergeFrom(gen, MergeMode.MM_OVERWRITE);
						obj_fp.set(null, new_gen);
					}

					// A second pointer, opened with an extra empty argument, serves the text
					// dialog and is disposed by the using block. The dialog is refreshed only when
					// openDlg returns true.
					using (DtaFilePointer fp = DtaFilePointer.open(DtaType.PANEL, DtaFilePointer.kReadWrite, obj, ""))
					{
						if (txtgen_btn.openDlg("PANEL", fp))
						{
							defaults0();
						}
					}
					break;
			}

			DtaFilePointer.close(ref obj_fp);
		}

		/// <summary>
		/// Refreshes the admin fields from the edited panel while holding the running flag, and
		/// closes the pointer at the end.
		/// </summary>
		private void admin_defaults()
		{
			m_defaults_is_running = true;

			/* PANEL-Daten holen, falls Eintrag in Objektliste */
			/* ----------------------------------------------- */
			Ename obj = new Ename();
			DtaFilePointer obj_fp = new DtaFilePointer();
			if (Main.editObj(ref obj, "PANEL"))
			{
				obj_fp = DtaFilePointer.open(DtaType.PANEL, DtaFilePointer.kReadWrite, obj);
			}

			string country = "";
			if (!Main.cfgGet(new object[] { "*PANEL_EDIT*", "COUNTRY" }, ref country))
			{
				Main.cfgGet("_COUNTRY", ref country);
			}

			string label = "";
			obj_fp.lobjGet(new object[] { "", "LABEL" }, ref label);

			string order = "";
			DataItem gen = Main.panelGen(obj);
			string objOrderLocal = Main.objKey(gen, OBJ_KEY.BEZELL);
			string objOrderDefault = Main.objKey(gen, OBJ_KEY.BEZDEF);
			// When the local and default order keys match, the stored ORDER entry is shown.
			// Otherwise Ath.objOrderGet derives the order from the generated panel data.
			if (objOrderLocal == objOrderDefault)
			{
				obj_fp.get(new object[] { "", "ORDER" }, ref order);
			}
			else
			{
				Ath_Net.Ath.objOrderGet(ref order, gen);
			}

			/* Aktualisieren der Formularfelder */
			/* -------------------------------- */
			country_cb.selectCountry(country);
			name_lbl.setTxt(obj_fp);
			prodsys_lbl.setTxt(obj_fp);
			label_tb.Text = Main.bezGet(label, country);
			label_edit_btn.Enabled = (label.Length > 0);
			lbl_order.Text = order;

			object[] key_lst = new object[] { };
			if (obj_fp != null)
			{
				obj_fp.dir("SN", ref key_lst);

			}

			// The label, order, text and country controls are usable only while the panel has at
			// least one layer. Without layers, the order text is cleared as well.
			if (key_lst.Length > 0)
			{
				this.label_tb.Enabled = this.label_edit_btn.Enabled = this.btn_order.Enabled = this.txtgen_btn.Enabled =
					this.country_cb.Enabled = true;
			}
			else
			{
				this.label_tb.Enabled = this.label_edit_btn.Enabled = this.btn_order.Enabled = this.txtgen_btn.Enabled =
					this.country_cb.Enabled = false;

				lbl_order.Text = "";
			}

			// The object button is disabled when the dialog runs as a sub-dialog.
			object_btn.Enabled = !isSubDlg();
			image();
			DtaFilePointer.close(ref obj_fp);
			m_defaults_is_running = false;
		}

		/// <summary>
		/// Returns the outer layers, first and then last, that may take an edge band. The result is
		/// empty for zero or one layer. Each outer layer needs an edge-enabled material and a true
		/// sheetCsR0 result. The outer layer's neighbour must be SPACE: the second-highest layer
		/// for the last, the second layer for the first.
		/// </summary>
		public static int[] ath_panel_sandwich_enable(Ename obj)
        {
	        int[] ret = new int[]{ };

	        DtaFilePointer obj_fp = DtaFilePointer.open(DtaType.PANEL_SN, DtaFilePointer.kReadWrite, obj);
	        DataItem sn = obj_fp.get("SN");
	        if (sn == null)
		        sn = new DataItem();

	        object[] key_lst = new object[]{ };
	        obj_fp.dir("SN", ref key_lst);
	        Array.Sort(key_lst);

	        // With no layers, both keys stay 0 and are equal, so neither test can pass and the
	        // result stays empty.
	        int last_key = 0;
	        int first_key = 0;
	        if (key_lst != null && key_lst.Length > 0)
	        {
		        first_key = (int)key_lst[0];
		        last_key = (int)key_lst[key_lst.Length - 1];
	        }

	        bool not_equal_lastKey_firstKey = !(last_key == first_key);
	        string mat = "";
	        bool succeed_MAT_get = sn.get(new object[] { last_key, "MAT" }, ref mat);
	        bool isEdgeEnable = Main.matEdgeEnable( mat );
	        DataItem gen = null;
	        if (sn != null)
		        gen = sn.get(new object[]{ last_key, "GEN" });
	        // cs_d starts at double.MaxValue and is passed by reference; only sheetCsR0's bool
	        // result decides here.
	        double cs_d = double.MaxValue; 
	        bool s_cs_and = Main.sheetCsR0( ref cs_d, gen );
	        bool spaceEnable = false;
	        if (key_lst.Length > 1)
	        {
		        // Reversing the sorted keys and taking index 1 gives the second-highest layer.
		        // With layers {1,2,3}, layer 2 is the neighbour checked for both layer 3 and layer
		        // 1.
		        spaceEnable = sn.get(new object[]{
			        CplArray.Reverse(key_lst)[1],
			        "MAT" }, ref mat ) && mat == "SPACE";
	        }
	        if (not_equal_lastKey_firstKey && succeed_MAT_get && isEdgeEnable && s_cs_and && spaceEnable)
	        {
		        ret = CplArray.InsertAt(ret, 0, last_key);
	        }

	        not_equal_lastKey_firstKey = !(last_key == first_key);
	        succeed_MAT_get = sn.get(new object[] { first_key, "MAT" }, ref mat);
	        isEdgeEnable = Main.matEdgeEnable( mat );
	        if (sn != null)
	        {
		        gen = sn.get(new object[]{ first_key, "GEN" });
	        }
	        cs_d = double.MaxValue; 
	        s_cs_and = Main.sheetCsR0( ref cs_d, gen );
	        if (key_lst.Length > 1)
	        {
		        spaceEnable = sn.get(new object[]{
			        key_lst[1],
			        "MAT" }, ref mat ) && mat == "SPACE";
	        }
	        if (not_equal_lastKey_firstKey && succeed_MAT_get && isEdgeEnable && s_cs_and && spaceEnable)
	        {
		        // Inserting at index 0 after the last layer puts the first layer in front: with
		        // both qualifying, {1,2,3} yields [1, 3].
		        ret = CplArray.InsertAt(ret, 0, first_key);
	        }

	        DtaFilePointer.close(ref obj_fp);
			
	        return ret;
		}
        
		private string[] ath_st3d_panel_mat()
        {
			string[] mat_lst = new string[] { };
			// Takes the material names from MatMgr.matDrawAll, adds "SPACE" if it is missing, and
			// sorts the list.
			new MatMgr().matDrawAll(ref mat_lst, true);
			if (!mat_lst.Contains("SPACE"))
			{
				mat_lst = mat_lst.Concat(new string[] { "SPACE" }).ToArray();
			}
			Array.Sort(mat_lst);

	        return mat_lst;
        }

		/// <summary>
		/// Returns a bit mask over the sorted layers. 0x1 is set when the first or last layer is
		/// SPACE, and 0x2 when a SPACE layer is directly followed by another SPACE layer. For
		/// example, GLASS, SPACE, SPACE gives 0x3, SPACE, GLASS, SPACE gives 0x1, and no layers
		/// give 0.
		/// </summary>
		private int ath_panel_space_chk(DtaFilePointer obj)
		{
			int ret = 0;

			object[] sn_lst = new object[] { };

			if (obj != null)
			{
				obj.dir("SN", ref sn_lst);
			}
			Array.Sort(sn_lst);

			foreach (int i in sn_lst)
			{
				string mat = "";
				obj.get(new object[] { "SN", i, "MAT" }, ref mat);
				if (mat == "SPACE")
				{
					ret = i == (int)sn_lst[0] ? ret | 0x1 : ret;
					ret = i == (int)sn_lst[sn_lst.Length - 1] ? ret | 0x1 : ret;

					int index = -1, next = -1;
					if (CplArray.Contains(sn_lst, i))
					{
						index = CplArray.IndexOf(sn_lst, i);
						// The last layer has no successor, so next stays -1 and no pair test runs
						// for it.
						if (index != -1 && sn_lst.Length > index + 1)
						{
							next = (int)sn_lst[index + 1];
						}
					}

					if (next != -1 && obj.get(new object[] { "SN", next, "MAT" }, ref mat) && mat == "SPACE")
					{
						ret |= 0x2;
					}
				}
			}

			return ret;
		}
	}
}
