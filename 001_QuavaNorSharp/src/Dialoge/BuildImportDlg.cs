/*
 * A dialog where the user picks project entries from a tree and collects them into an import list,
 * while a group box shows the properties of the entry currently selected in the tree. All state is
 * kept in configuration keys under "*BUILD*": "ACT" and "OBJ" hold the tree selection, while
 * "IMPORT"/"OBJ" and "IMPORT"/"ACT" hold the import list and its selected index. Each event
 * handler passes a key string to ath_build_import_action, which updates these keys. In most cases
 * it then calls ath_build_import_defaults, which rebuilds the labels, the list box and the button
 * states from the keys alone. The static ath_build_import_menu clears the import branch, shows the
 * dialog modally and reports whether m_ret ended as 1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cpl_Net;
using System.Linq;
using System.Linq.Expressions;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
	public partial class BuildImportDlg : CplForm
	{
		/// <summary>
		/// Runs the designer setup first, so the controls exist before m_isInitialized is set.
		/// </summary>
		public BuildImportDlg() : base()
		{
			// Dieser Aufruf ist für den Designer erforderlich.
			InitializeComponent();
			m_isInitialized = true;
		}
		/// <summary>
		/// Makes the tree show groups and reloads it before the first refresh, because
		/// ath_build_import_defaults calls project_tv.defaults and reads the tree's file ID.
		/// </summary>
		public override void DlgInit()
		{
			setFormText("ATH_BUILD_020", "Projektimport");
			m_helpTopic = "~_BUILD_IMPORT";
			m_bez = "BUILD_IMPORT";
			setRscMAP();
			project_tv._groupsVisible = true;
			project_tv.reload();
            ath_build_import_defaults();
			
		}
		
		/// <summary>
		/// Entries are matched by control Name, so renaming a control in the designer also requires
		/// changing its entry here; each entry carries a message key and a German fallback text.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(select_btn.Name, "ATH_BUILD_021", "Wählen"));
			RSC_MAP.Add(new CtrlResourceItem(select_all_btn.Name, "ATH_BUILD_022", "Alle wählen"));
			RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_BUILD_005", "Import"));
			RSC_MAP.Add(new CtrlResourceItem(rem_btn.Name, "ATH_BUILD_003", "Entfernen"));
			
			RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_BUILD_006", "Eigenschaften"));
			RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_BUILD_007", "Bezeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl14.Name, "ATH_BUILD_010", "Erstellt"));
			RSC_MAP.Add(new CtrlResourceItem(lbl15.Name, "ATH_BUILD_011", "Geändert"));
			RSC_MAP.Add(new CtrlResourceItem(lbl17.Name, "ATH_BUILD_012", "Architekt"));
			RSC_MAP.Add(new CtrlResourceItem(lbl19.Name, "ATH_BUILD_013", "Hersteller"));
			RSC_MAP.Add(new CtrlResourceItem(lbl21.Name, "ATH_BUILD_014", "Sachbearbeiter"));
			RSC_MAP.Add(new CtrlResourceItem(lbl23.Name, "ATH_BUILD_015", "Bauphase"));
			RSC_MAP.Add(new CtrlResourceItem(lbl25.Name, "ATH_BUILD_016", "Baukennung"));
			RSC_MAP.Add(new CtrlResourceItem(lbl27.Name, "ATH_BUILD_017", "Lage"));
			RSC_MAP.Add(new CtrlResourceItem(lbl29.Name, "ATH_BUILD_018", "Etage"));
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));


            upd("RSC", Controls);
		}
		
		/// <summary>
		/// Every tree selection goes through the "project" branch, which lets the tree act on the
		/// selection and then refreshes the whole dialog.
		/// </summary>
		private void project_tv_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ath_build_import_action("project");
			
		}

		private void select_btn_Click(object sender, EventArgs e)
		{
			ath_build_import_action("select");
		}

		private void select_all_btn_Click(object sender, EventArgs e)
		{
			ath_build_import_action("select_all");
		}

		private void import_lb_SelectedIndexChanged(object sender, EventArgs e)
		{
			ath_build_import_action("import");
		}

		private void rem_btn_Click(object sender, EventArgs e)
		{
			ath_build_import_action("rem");
		}
		
		/// <summary>
		/// Returns at once while a refresh is running, because the refresh sets
		/// import_lb.SelectedIndex, which raises SelectedIndexChanged and would otherwise re-enter
		/// this method.
		/// </summary>
		private void ath_build_import_action(string key)
		{
            if (m_defaults_is_running)  return;

            int act = 0;
			Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
			Ename obj = new Ename();
			bool is_obj = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
			// src is opened only when an "OBJ" entry exists; otherwise it stays a default pointer
			// and is not closed at the end.
			DtaFilePointer src = new DtaFilePointer();
			if (is_obj) src = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, obj, null);

			string type = "";
			src.lobjGet(new object[] { "", "TYPE" }, ref type);
			Boolean is_project = ((is_obj) && ("PROJECT" == type));

			Ename[] lst = new Ename[0];
			Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, ref lst);
			int import_act = 0;
			Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "IMPORT", "ACT" }, ref import_act);

			if (key == "project")
			{
				project_tv.action();
                ath_build_import_defaults();
			}
			else if (key == "select")
			{
				// Copies the stored list and puts the current tree object in front; for example, a
				// list [A, B] with selection C becomes [C, A, B].
				Ename[] lst_neu = new Ename[lst.Length];
				if (lst != null && lst.Length > 0) lst.CopyTo(lst_neu, 0);
				if (is_obj) { lst_neu = CplArray.InsertAt(lst_neu, 0, obj);}
				
				// Rebuilds the list keyed by each entry's library name, keeping only entries whose
				// name is non-empty.
				CplMap<string, Ename> map = new CplMap<string, Ename>();
				foreach (Ename obj_import in lst_neu)
				{
					DtaFilePointer src_import = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, obj_import, null);
					string import_key = BuildAdminDlg.cpl_build_obj_libname(src_import);
					if (import_key.Length > 0) map.Add(import_key, obj_import);
					DtaFilePointer.close(ref src_import);
				}
				
				// When no entry is left, null is stored, which leaves the import list empty.
				lst_neu = null;
				if (map.Values.Count > 0)
				{
					lst_neu = new Ename[map.Values.Count];
					map.Values.CopyTo(lst_neu, 0);
				}
				Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, lst_neu);

                ath_build_import_defaults();
			}
			else if (key == "select_all")
			{
				Ename[] lst_neu = new Ename[lst.Length];
				if (lst != null && lst.Length > 0 ) lst.CopyTo(lst_neu, 0);
				// Adds every object known to the tree's MapInv with lst_cons_uniq, then applies
				// the same library-name filtering as "select".
				Ename[] sel = new Ename[project_tv.MapInv.Keys.Count];
				if (project_tv.MapInv.Keys.Count > 0) project_tv.MapInv.Keys.CopyTo(sel, 0);
				foreach (Ename item_ename in sel)
				{
					lst_neu = cpl.lst_cons_uniq(item_ename, lst_neu);
				}
				
				{
					CplMap<string, Ename> map = new CplMap<string, Ename>();
					foreach (Ename obj_import in lst_neu)
					{
						DtaFilePointer src_import = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, obj_import, null);
						string import_key = BuildAdminDlg.cpl_build_obj_libname(src_import);
						if (import_key.Length > 0) map.Add(import_key, obj_import);
						DtaFilePointer.close(ref src_import);
					}
					
					lst_neu = null;
					if (map.Values.Count > 0)
					{
						lst_neu = new Ename[map.Values.Count];
						map.Values.CopyTo(lst_neu, 0);
					}
					Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, lst_neu);
					
                    ath_build_import_defaults();
                }
            }

			else if (key == "import")
			{
				// Only stores the new index; nothing is refreshed, because the list box already
				// shows that selection.
				int val = import_lb.SelectedIndex;
				Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "ACT" }, val);
			}
			else if (key == "rem")
			{
				// If the stored index lies outside the list, obj_rem stays a new Ename.
				Ename obj_rem = new Ename();
				if (lst.Length > import_act) obj_rem = lst[import_act];
				Ename[] lst_neu = CplArray.Remove(lst, obj_rem);
				Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, lst_neu);
				// Moves the stored index back by one, never below 0; for example, index 2 becomes
				// 1 and index 0 stays 0.
				Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "ACT" }, Math.Max(0, import_act - 1));
                
                ath_build_import_defaults();

            }
			
			if (is_obj)
			{
				
				DtaFilePointer.close(ref src);
			}
		}
		
		/// <summary>
		/// Rebuilds the dialog from the configuration keys; the flag set here keeps the event
		/// handlers from reacting to the changes made during the rebuild.
		/// </summary>
		private void ath_build_import_defaults()
		{
            m_defaults_is_running = true;

            int act_orig = 0;
			Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act_orig);
			// A tree selection of 0 means there is nothing to show, so the property labels are
			// cleared.
			Boolean reset = (0 == act_orig);
			Ename[] lst_orig = new Ename[0];
			Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "IMPORT", "OBJ" }, ref lst_orig);
			Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "ACT" }, act_orig);

			string colName = "";
			string label = "";
			string offer = "";
			Ename obj = null;

			Ename proj = null;
			DtaFilePointer src = new DtaFilePointer();
			DtaFilePointer src_dict = new DtaFilePointer();
			bool obj_is = Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
			bool proj_is = false;
			bool group_is = false;
			if (reset)
			{
				colName = "";
				obj = null;
			}
			else
			{
				if (obj_is)
				{
					src = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, obj, null);
				}
				string type = "";
				src.lobjGet(new object[] { "", "TYPE" }, ref type);
				group_is = (obj_is && ("PROJECT" == type));
				// reset also becomes true when no "OBJ" is configured. group_is is true only for
				// objects whose TYPE is "PROJECT".
				reset = (!obj_is);

				src.lobjGet("NAME", ref colName);
				src.lobjGet("LABEL", ref label);
				src.lobjGet("OFFER", ref offer);
				
				proj = Cpl_Net.Main.buildObjProject(obj);
				// A project counts as found only when it is non-null and both e0 and e1 are
				// non-zero; only then is src_dict opened, and it is closed at the end.
				proj_is = ((proj != null) && (proj.e0 != 0) && (proj.e1 != 0));
			}
			
			if (proj_is)
			{
				src_dict = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, proj, null);
			}
			project_tv.defaults();
			if (reset)
			{
				// Both label groups are blanked so that values from an earlier selection do not
				// remain.
				Label[] labels1 = new Label[]{name_lbl, name_txt_lbl, offer_lbl, offer_txt_lbl, label_lbl, create_lbl, date_lbl, time_lbl};
				foreach (Label lbl in labels1)
					lbl.Text = "";
					
				Label[] labels2 = new Label[] { architect_lbl, manufacturer_lbl, person_lbl, phase_lbl, build_lbl, location_lbl, floor_lbl };
				foreach (Label lbl in labels2)
					lbl.Text = "";
					
				select_btn.Enabled = false;
				Ename[] lst_orig_dwg = new Ename[0];
				if (CplBuildTreeView.m_fileID.HasValue)
                    lst_orig_dwg = Cpl_Net.Main.dwgDictDir(CplBuildTreeView.m_fileID.Value, "BUILD_PROJECT");
				// "Alle wählen" stays enabled while the number of "BUILD_PROJECT" dictionary
				// entries in the drawing differs from the import list length; for example, 5
				// entries against 5 imports disables it.
				select_all_btn.Enabled = (lst_orig_dwg.Length != lst_orig.Length);
			}
			else
			{
				// Picks the caption of the first row by type: PROJECT, LOT or GROUP. Any other
				// type keeps the previous caption.
				if (group_is)
				{
					name_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_023", "Auftrag");
				}
				else
				{
					string proj_val = "";
					src.@get(new object[]{"", "TYPE"}, ref proj_val );
					
					if (proj_val == "LOT")
						name_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_033", "Teilauftrag");
					else if (proj_val == "GROUP")
						name_txt_lbl.Text = Cpl_Net.Main.msgGet("ATH_BUILD_052", "Gruppe");
				}
				// The offer row is shown only for PROJECT objects.
				offer_txt_lbl.Text = group_is ? Cpl_Net.Main.msgGet("ATH_BUILD_009", "Angebot") : "";
				src.lobjGet("OFFER", ref offer);
				offer_lbl.Text = group_is ? offer : "";
				colName = "";
				src.lobjGet("NAME", ref colName);
				name_lbl.Text = colName;
				label = "";
				src.lobjGet("LABEL", ref label);
				label_lbl.Text = Cpl_Net.Main.bezGet(label, "-1");
				DateTime create = DateTime.MinValue;
				src.@get(new object[] { "", "CREATE" }, ref create);
				string create_str = "";
				// Each date or time label is written only when formatting succeeds; otherwise it
				// keeps its earlier text.
				if (Cpl_Net.Main.strDate(ref create_str, create)) create_lbl.Text = create_str;
				DateTime change = DateTime.MinValue;
				src.@get(new object[] { "", "CHANGE" }, ref change);
				string chng_dat_str = "";
				string chng_tim_str = "";
				if (Cpl_Net.Main.strDate(ref chng_dat_str, change)) date_lbl.Text = chng_dat_str;
				if (Cpl_Net.Main.strTime(ref chng_tim_str, change)) time_lbl.Text = chng_tim_str;
				string architekt = "";
				Cpl_Net.Main.buildDataGet(obj, "ARCHITECT", ref architekt);
				architect_lbl.Text = architekt;
				string manufacturer = "";
				Cpl_Net.Main.buildDataGet(obj, "MANUFACTURER", ref manufacturer);
				manufacturer_lbl.Text = manufacturer;
				string person = "";
				Cpl_Net.Main.buildDataGet(obj, "PERSONINCHARGE", ref person);
				person_lbl.Text = person;
				string phase = "";
				Cpl_Net.Main.buildDataGet(obj, "PHASE", ref phase);
				phase_lbl.Text = phase;
				string build = "";
				Cpl_Net.Main.buildDataGet(obj, "BUILD_ID", ref build);
				build_lbl.Text = build;
				string location = "";
				Cpl_Net.Main.buildDataGet(obj, "LOCATION", ref location);
				location_lbl.Text = location;
				string floor = "";
				Cpl_Net.Main.buildDataGet(obj, "FLOOR", ref floor);
				floor_lbl.Text = floor;
				// "Wählen" is enabled only for a PROJECT object that is not yet in the import
				// list.
				select_btn.Enabled = group_is && (!CplArray.Contains(lst_orig, obj));
				Ename[] lst_orig_dwg = new Ename[0];
				if (CplBuildTreeView.m_fileID.HasValue)
					lst_orig_dwg = Cpl_Net.Main.dwgDictDir(CplBuildTreeView.m_fileID.Value, "BUILD_PROJECT");
				select_all_btn.Enabled = (lst_orig_dwg.Length != lst_orig.Length);
			}

			// Clamps the stored index into the list range; for example, with 3 entries an index of
			// 5 becomes 0. The result is written back.
			if (lst_orig.Length != 0)
			{
				int val = 0;
				if (Cpl_Net.Main.cfgGet(new object[] { "*BUILD*", "IMPORT", "ACT" }, ref val ))
				{
					val = (val < lst_orig.Length) ? val : 0;
				}
				Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT", "ACT" }, val);
				
				import_lb.Items.Clear();
				// Opens each entry to read its NAME and OFFER, and shows them separated by a tab.
				foreach (Ename nam in lst_orig)
				{
					DtaFilePointer src_orig = DtaFilePointer.open(DtaType.DB, DtaFilePointer.kReadWrite, nam, null);
					colName = "";
					src_orig.lobjGet("NAME", ref colName);
					offer = "";
					src_orig.lobjGet("OFFER", ref offer);
					import_lb.Items.Add(colName + "\t" + offer);

					DtaFilePointer.close(ref src_orig);
				}
				// Setting SelectedIndex raises SelectedIndexChanged, but the handler returns early
				// because the flag is still set.
				import_lb.SelectedIndex = ((val < import_lb.Items.Count) ? val : 0);
				rem_btn.Enabled = true;
				import_lb.Enabled = true;
				btn_OK.Enabled = true;
			}
			else
			{
				// With an empty list, the list box, "Entfernen" and OK are all disabled, so an
				// empty import cannot be confirmed.
				import_lb.Items.Clear();
                import_lb.Enabled = false;
                rem_btn.Enabled = false;
				btn_OK.Enabled = false;

			}
			if (obj_is)
			{
				

				DtaFilePointer.close(ref src);
			}
			if (proj_is)
			{
				DtaFilePointer.close(ref src_dict);
			}
            // The flag is cleared only after all controls have been updated, so the whole refresh
            // is guarded.
            m_defaults_is_running = false;
        }

		/// <summary>
		/// Clearing "IMPORT" first makes each dialog start with an empty list. m_ret is preset to
		/// 99, so the method returns true only if m_ret has been set to 1 when the dialog closes.
		/// </summary>
		public static  bool ath_build_import_menu()
		{
			BuildImportDlg dlg = new BuildImportDlg();
			dlg.m_helpTopic = "~_build";
			dlg.m_ret = 99;
			Cpl_Net.Main.cfgSet(new object[] { "*BUILD*", "IMPORT" }, null);

			dlg.ShowDialog();
			return dlg.m_ret == 1;
		}
	}
}
