/*
 * Implements the façade-element dialog as a tab control with mullion, transom, receptor, join,
 * raster and panel pages, and remembers the last active page in the "*FRONT*"/"MODE" config entry.
 * DlgInit reads that entry, selects the matching page and fills it through the shared header
 * refresh plus a per-page defaults method. Switching tabs stores the new mode and repeats that
 * fill through action0. Each control event only passes a short key string to a per-page action
 * dispatcher. A guard flag set during the defaults fill keeps those events from reacting to the
 * dialog's own control updates.
 */
using System;
using Cpl_Net;
using QuavaNorSharp.Controls;
using System.Windows.Forms;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
	public partial class FrontPlusDlg : CplForm
	{
		/// <summary>
		/// Designer container for components owned by the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Main preview image; it is re-zoomed to extents after startup and after every action0
		/// call.
		/// </summary>
		private CplDisplayImage imgDp;
		private TabControl TabCtrl;
		private TabPage mullionTab;
		private TabPage transomTab;
		private TabPage receptorTab;
		private TabPage joinTab;
		private TabPage panelTab;
		private GroupBox gb2;
		private ListBox mullionTypeLb;
		private Label label1;
		private Label lbl7;
		private Label widthMullionTabLbl;
		private Label depthMullionTabLbl;
		private GroupBox gb9;
		private CheckBox isBarMullionTabChk;
		private Label barLabelMullionTabLbl;
		private Button barEditMullionTabBtn;
		private GroupBox gb11;
		private CheckBox isGlazingMullionTabChk;
		private Label glazingLabelMullionTabLbl;
		private Button glazingEditMullionTabBtn;
		private GroupBox groupBox1;
		private ListBox transomTypeLb;
		private Label label2;
		private Label label3;
		private Label widthTransomTabLbl;
		private Label depthTransomTabLbl;
		private GroupBox groupBox2;
		private CheckBox isBarTransomTabChk;
		private Label barLabelTransomTabLbl;
		private Button barEditTransomTabBtn;
		private GroupBox groupBox3;
		private CheckBox isGlazingTransomTabChk;
		private Label glazingLabelTransomTabLbl;
		private Button glazingEditTransomTabBtn;
		private CplDisplayImage barImgTransomTabDp;
		private GroupBox groupBox5;
		private ListBox receptorTypeLb;
		private Label label4;
		private Label label5;
		private Label widthReceptorTabLbl;
		private Label depthReceptorTabLbl;
		private GroupBox groupBox6;
		private CheckBox isBarReceptorTabChk;
		private Label barLabelReceptorTabLbl;
		private Button barEditReceptorTabBtn;
		private CplDisplayImage barImgReceptorTabDp;
		private GroupBox groupBox8;
		private ListBox infillsLb;
		private GroupBox groupBox9;
		private CheckBox isPanelChk;
		private Label panLabelLbl;
		private Button panEditBtn;
		private Button auditBtn;
		private GroupBox groupBox10;
		private CplComboBox barTypeCb;
		private CplComboBox joinTypeCb;
		private GroupBox gb5;
		private Label label7;
		private CplComboBox contLstCb;
		private CheckBox isContBgrChk;
		private GroupBox gb7;
		private Label label10;
		private CplComboBox adjLstCb;
		private CheckBox isAdjBgrChk;
		private GroupBox gb20;
		private RadioButton zRadio;
		private RadioButton gRadio;
		private RadioButton s2Radio;
		private RadioButton sRadio;
		private RadioButton _0Radio;
		private RadioButton _1Radio;
		private RadioButton xRadio;
		private GroupBox gb12;
		private ListBox cutLstLb;
		private GroupBox groupBox11;
		private CheckBox wChk;
		private Label lbl18;
		/// <summary>
		/// Distance fields on the join page; DlgInit gives both the same numeric edit settings.
		/// </summary>
		private cplTextBox dist1Tb;
		private CplComboBox mode1Cb;
		private CplComboBox notch1Cb;
		private Button joinEditBtn;
		private RadioButton g2Radio;
		private RadioButton nRadio;
		private Label label13;
		private cplTextBox dist0Tb;
		private CplComboBox mode0Cb;
		private CplComboBox notch0Cb;
		/// <summary>
		/// Shows the header text of the FRONT object currently being edited; defaults0 refreshes
		/// it.
		/// </summary>
		private Label objLabelLbl;
		private PictureBox pictureBox8;
		private PictureBox pictureBox9;
		private PictureBox pictureBox5;
		private PictureBox pictureBox6;
		private PictureBox pictureBox7;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private PictureBox pictureBox2;
		private CplDisplayImage barImgMullionTabDp;
		private CplDisplayImage panImgDp;
		private CplErrorMsg ktErrorMsg;
		private CplErrorMsg sfErrorMsg;
		private ContextMenuStrip contextMnu;
		private TabPage rasterTab;
		private GroupBox gbRaster;
		private ListBox rstLb;
		private CplErrorMsg errMsg;
		private ListBox barLstLb;
		private ToolStripMenuItem addContextMnu;
		private ToolStripMenuItem remContextMnu;
		private ToolStripMenuItem editContextMnu;
		private CplDisplayImage barImgDp;
		private CplDisplayImage rstImgDp;
		private Button frontBtn;
		private Label rstLstLbl;
		private Label barLstLbl;

		/// <summary>
		/// Starts at 1 so that the unit conversion in DlgInit turns it into a conversion factor
		/// rather than scaling a measured value.
		/// </summary>
		private double m_scale = 1;

		public FrontPlusDlg()
		{
			// m_isInitialized is set only after InitializeComponent has built every control, so
			// any logic that checks it can tell construction apart from normal use.
			InitializeComponent();

			m_isInitialized = true;
		}

		public override void DlgInit()
		{
			// Each text is looked up by resource key, and the second argument is the fallback used
			// when the key has no entry.
			setFormText("ATH_FRONT_CS_034", "Fassadenelement");
			m_helpTopic = "~_FRONT+";
			m_bez = "FRONT+";

			setRscMAP();

			// Converts m_scale in place from millimetres to drawing-scale units; since it started
			// at 1 it now holds the factor between the two.
			Main.acad_unit_cv(ref m_scale, lUnit.kRclAcadMm, lUnit.kRclAcadDrwScl);

			cplEditProp editProp = new cplEditProp();
			// Both distance boxes accept floats shown with 2 decimals; the same property object is
			// passed to each, so a change here affects both fields.
			editProp.type = cplTextBox.type.kFloat;
			editProp.prec = 2;
			editProp.flag = 65;
			dist1Tb.setEditFlags(editProp);
			dist0Tb.setEditFlags(editProp);

			// Empty by default, so a missing config entry falls into the mullion branch below.
			string mode = "";
			Main.cfgGet(new string[] { "*FRONT*", "MODE" }, ref mode);

			// An empty mode counts as MULLION, so a first run opens the mullion page. A mode
			// matching none of the branches selects no page and runs no defaults, leaving the
			// designer's page and values in place.
			if (mode == "MULLION" || mode == "")
			{
				TabCtrl.SelectedTab = mullionTab;
				defaults0();

				mullionDefaults();
			}
			else if (mode == "TRANSOM")
			{
				TabCtrl.SelectedTab = transomTab;
				defaults0();

				transomDefaults();
			}
			else if (mode == "RECEPTOR")
			{
				TabCtrl.SelectedTab = receptorTab;
				defaults0();

				receptorDefaults();
			}
			else if (mode == "JOIN")
			{
				TabCtrl.SelectedTab = joinTab;
				// The join page uses joinDefaults0 in place of the defaults0 header refresh that
				// every other page shares.
				joinDefaults0();

				joinDefaults();
			}
			else if (mode == "RASTER")
			{
				TabCtrl.SelectedTab = rasterTab;
				defaults0();

				rasterDefaults();
			}
			else if (mode == "PANEL")
			{
				TabCtrl.SelectedTab = panelTab;
				defaults0();

				panelDefaults();
			}
			
			// Runs after whichever branch was taken, so the preview fits its content even when the
			// mode was unknown.
			imgDp.zoomExtents();
		}

		/// <summary>
		/// Registers a resource key and fallback text for each localisable control and then applies
		/// them all in one upd("RSC", ...) pass. An entry only takes effect for a control whose
		/// Name matches, and only when it is added before the upd call at the end.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(mullionTab.Name, "ATH_FRONT_002", "Pfosten"));
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_FRONT_002", "Pfosten"));
			RSC_MAP.Add(new CtrlResourceItem(label1.Name, "ATH_FRONT_016", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_FRONT_026", "Tiefe"));
			RSC_MAP.Add(new CtrlResourceItem(gb9.Name, "ATH_BGR_098", "Stabbaugruppe"));
			RSC_MAP.Add(new CtrlResourceItem(gb11.Name, "ATH_FRONT_039", "Verglasung"));
			
			RSC_MAP.Add(new CtrlResourceItem(transomTab.Name, "ATH_FRONT_003", "Riegel"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox1.Name, "ATH_FRONT_003", "Riegel"));
			RSC_MAP.Add(new CtrlResourceItem(label2.Name, "ATH_FRONT_016", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(label3.Name, "ATH_FRONT_026", "Tiefe"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox2.Name, "ATH_BGR_098", "Stabbaugruppe"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox3.Name, "ATH_FRONT_039", "Verglasung"));
			
			// The receptor tab and its group box use the same key but different fallback texts, so
			// they can differ only when the key is missing.
			RSC_MAP.Add(new CtrlResourceItem(receptorTab.Name, "ATH_FRONT_177", "Anschlußprofil"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox5.Name, "ATH_FRONT_177", "Wandanschlussprofil"));
			RSC_MAP.Add(new CtrlResourceItem(label4.Name, "ATH_FRONT_016", "Breite"));
			RSC_MAP.Add(new CtrlResourceItem(label5.Name, "ATH_FRONT_026", "Tiefe"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox6.Name, "ATH_BGR_098", "Stabbaugruppe"));

			RSC_MAP.Add(new CtrlResourceItem(joinTab.Name, "ATH_FRONT_100", "Verbinder"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox10.Name, "ATH_DCL_ST3D_553", "Stoss"));
			RSC_MAP.Add(new CtrlResourceItem(gb5.Name, "ATH_FRONT_301", "Stab 2"));
			RSC_MAP.Add(new CtrlResourceItem(label7.Name, "ATH_FRONT_014", "durchlaufend"));
			RSC_MAP.Add(new CtrlResourceItem(isContBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));
			RSC_MAP.Add(new CtrlResourceItem(gb7.Name, "ATH_FRONT_300", "Stab 1"));
			RSC_MAP.Add(new CtrlResourceItem(label10.Name, "QUAVANOR3D_011", "stossend"));
			RSC_MAP.Add(new CtrlResourceItem(isAdjBgrChk.Name, "ATH_DCL_BGR_001", "Baugruppe"));
			RSC_MAP.Add(new CtrlResourceItem(gb12.Name, "ATH_FRONT_103", "Klasse"));
			RSC_MAP.Add(new CtrlResourceItem(wChk.Name, "ATH_DCL_ST3D_058", "Wechselseitig"));
			RSC_MAP.Add(new CtrlResourceItem(ktErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
			RSC_MAP.Add(new CtrlResourceItem(lbl18.Name, "ATH_BAR_155", "Abstand"));
			RSC_MAP.Add(new CtrlResourceItem(gb20.Name, "ATH_DCL_ST3D_059", "Zuschnitt"));
			RSC_MAP.Add(new CtrlResourceItem(zRadio.Name, "ATH_DCL_ST3D_060", "Stoss profiliert"));
			RSC_MAP.Add(new CtrlResourceItem(sRadio.Name, "ATH_DCL_ST3D_061", "Durchlaufend profiliert"));
			RSC_MAP.Add(new CtrlResourceItem(xRadio.Name, "ATH_DCL_ST3D_527", "Durchlaufend geklinkt"));
			RSC_MAP.Add(new CtrlResourceItem(_0Radio.Name, "ATH_DCL_ST3D_062", "Stoss glatt"));
			RSC_MAP.Add(new CtrlResourceItem(_1Radio.Name, "ATH_DCL_ST3D_063", "Durchlaufend glatt"));
			RSC_MAP.Add(new CtrlResourceItem(gRadio.Name, "ATH_DCL_ST3D_064", "Gehrung"));
			RSC_MAP.Add(new CtrlResourceItem(s2Radio.Name, "ATH_DCL_ST3D_528", "Schräg"));
			RSC_MAP.Add(new CtrlResourceItem(g2Radio.Name, "ATH_BAR_109", "Gehrungsstoss"));
			RSC_MAP.Add(new CtrlResourceItem(nRadio.Name, "ATH_DCL_ST3D_065", "Kein"));
			RSC_MAP.Add(new CtrlResourceItem(sfErrorMsg.Name, "ATH_DCL_ST3D_285", "variiert"));
			RSC_MAP.Add(new CtrlResourceItem(label13.Name, "ATH_BAR_155", "Abstand"));
			// Keys with a trailing "\\..." are used for controls whose fallback text ends in an
			// ellipsis.
			RSC_MAP.Add(new CtrlResourceItem(joinEditBtn.Name, "ATH_DCL_ST3D_345\\...", "Erweitert..."));

			RSC_MAP.Add(new CtrlResourceItem(rasterTab.Name, "ATH_DCL_BGR_039", "Baugruppen"));
			RSC_MAP.Add(new CtrlResourceItem(gbRaster.Name, "ATH_DCL_BGR_235", "Anordnung anwenden"));
			RSC_MAP.Add(new CtrlResourceItem(barLstLbl.Name, "ATH_BGR_098", "Stabbaugruppe"));
			RSC_MAP.Add(new CtrlResourceItem(rstLstLbl.Name, "", "Anordnung"));
			
			RSC_MAP.Add(new CtrlResourceItem(panelTab.Name, "ATH_FRONT_044", "Füllung"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox8.Name, "ATH_FRONT_044", "Füllung"));
			RSC_MAP.Add(new CtrlResourceItem(groupBox9.Name, "ATH_BUILD_049", "Zuordnung"));
			RSC_MAP.Add(new CtrlResourceItem(auditBtn.Name, "ATH_FRONT_107\\...", "Prüfung..."));
			
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

			// Must stay last: entries added after this call are not applied.
			upd("RSC", Controls);
		}

		/// <summary>
		/// Menu texts are set again each time the menu opens, so they always reflect the current
		/// message lookup rather than designer text.
		/// </summary>
		private void contextMnu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			addContextMnu.Text = Main.msgGet("ATH_DCL_BGR_236", "Hinzu");
			remContextMnu.Text = Main.msgGet("ATH_DCL_BGR_237", "Entf");
			editContextMnu.Text = Main.msgGet("ATH_DCL_BGR_238\\...", "Ändern...");
		}

		private void frontBtn_Click(object sender, EventArgs e)
		{
			// The return code 2 lets the caller tell this exit apart from the OK and Cancel
			// results.
			m_ret = 2;
			Close();
		}

		private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
		{
				// All tab-change handling, including the re-entry guard, lives in action0.
				action0("tabChange");
		}

		private void mullionTypeLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			mullionAction("mullionType");
		}

		private void isBarMullionTabChk_CheckedChanged(object sender, EventArgs e)
		{
			mullionAction("isBar");
		}

		private void barEditMullionTabBtn_Click(object sender, EventArgs e)
		{
			mullionAction("barEdit");
		}

		private void isGlazingMullionTabChk_CheckedChanged(object sender, EventArgs e)
		{
			mullionAction("isGlazing");
		}

		private void glazingEditMullionTabBtn_Click(object sender, EventArgs e)
		{
			mullionAction("glazingEdit");
		}

		private void transomTypeLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			transomAction("transomType");
		}

		private void isBarTransomTabChk_CheckedChanged(object sender, EventArgs e)
		{
			transomAction("isBar");
		}

		private void barEditTransomTabBtn_Click(object sender, EventArgs e)
		{
			transomAction("barEdit");
		}

		private void isGlazingTransomTabChk_CheckedChanged(object sender, EventArgs e)
		{
			transomAction("isGlazing");
		}

		private void glazingEditTransomTabBtn_Click(object sender, EventArgs e)
		{
			transomAction("glazingEdit");
		}

		private void receptorTypeLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			receptorAction("receptorType");
		}

		private void isBarReceptorTabChk_CheckedChanged(object sender, EventArgs e)
		{
			receptorAction("isBar");
		}
		private void barEditReceptorTabBtn_Click(object sender, EventArgs e)
		{
			receptorAction("barEdit");
		}

		private void barTypeCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("barType");
		}

		private void joinTypeCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("joinType");
		}

		private void contLstCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("contLst");
		}

		private void isContBgrChk_CheckedChanged(object sender, EventArgs e)
		{
			joinAction("isContBgr");
		}

		private void adjLstCb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("adjLst");
		}


		private void isAdjBgrChk_CheckedChanged(object sender, EventArgs e)
		{
			joinAction("isAdjBgr");
		}

		private void cutLstLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("cutLst");
		}

		private void wChk_CheckedChanged(object sender, EventArgs e)
		{
			joinAction("w");
		}

		/// <summary>
		/// Only an edited value triggers the join action, so moving focus through the field without
		/// typing does nothing.
		/// </summary>
		private void dist1Tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified)
			{
				joinAction("dist1");
			}
		}

		private void mode1Cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("mode1");
		}

		private void notch1Cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("notch1");
		}

		/// <summary>
		/// Radio buttons use Click rather than CheckedChanged, so each user click sends one code.
		/// CheckedChanged would also fire for the button being unchecked, and it fires on
		/// programmatic Checked changes made while defaults fill the page.
		/// </summary>
		private void zRadio_Click(object sender, EventArgs e)
		{
			joinAction("Z");
		}

		private void sRadio_Click(object sender, EventArgs e)
		{
			joinAction("S");
		}

		private void xRadio_Click(object sender, EventArgs e)
		{
			joinAction("X");
		}

		private void _0Radio_Click(object sender, EventArgs e)
		{
			joinAction("0");
		}

		private void _1Radio_Click(object sender, EventArgs e)
		{
			joinAction("1");
		}

		private void gRadio_Click(object sender, EventArgs e)
		{
			joinAction("G");
		}

		private void s2Radio_Click(object sender, EventArgs e)
		{
			// The slanted-cut option is sent as "/" and the mitre-joint option below as "<", not
			// as letters.
			joinAction("/");
		}

		private void g2Radio_Click(object sender, EventArgs e)
		{
			joinAction("<");
		}

		private void nRadio_Click(object sender, EventArgs e)
		{
			joinAction("N");
		}

		/// <summary>
		/// Same rule as dist1Tb_Validating: unchanged text is not passed on.
		/// </summary>
		private void dist0Tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((cplTextBox)sender).Modified)
			{
				joinAction("dist0");
			}
		}

		private void mode0Cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("mode0");
		}

		private void notch0Cb_SelectedIndexChanged(object sender, EventArgs e)
		{
			joinAction("notch0");
		}

		private void joinEditBtn_Click(object sender, EventArgs e)
		{
			joinAction("joinEdit");
		}

		private void barLstLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			rasterAction("barLst");
		}

		private void rstLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			rasterAction("rst");
		}

		/// <summary>
		/// The add, remove and edit context-menu items go to the raster dispatcher, so they act on
		/// the raster page's lists.
		/// </summary>
		private void addContextMnu_Click(object sender, EventArgs e)
		{
			rasterAction("add");
		}

		private void remContextMnu_Click(object sender, EventArgs e)
		{
			rasterAction("rem");
		}

		private void editContextMnu_Click(object sender, EventArgs e)
		{
			rasterAction("edit");
		}

		private void infillsLb_SelectedIndexChanged(object sender, EventArgs e)
		{
			panelAction("infills");
		}

		private void isPanelChk_CheckedChanged(object sender, EventArgs e)
		{
			panelAction("isPanel");
		}

		private void panEditBtn_Click(object sender, EventArgs e)
		{
			panelAction("panEdit");
		}

		private void auditBtn_Click(object sender, EventArgs e)
		{
			panelAction("audit");
		}

		/// <summary>
		/// Handles page-level actions; "tabChange" is the only key acted on here, and any other key
		/// just re-zooms the preview. While m_defaults_is_running is true it returns at once, so
		/// control changes made by a defaults method cannot start another defaults pass.
		/// </summary>
		private void action0(string key)
		{
			if (m_defaults_is_running)
			{
				return;
			}

			// Uses the same page order and defaults calls as DlgInit. It also writes the mode
			// before filling the page, so the next DlgInit reopens this page.
			if (key == "tabChange")
			{
				if (TabCtrl.SelectedTab == mullionTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "MULLION");
					defaults0();
					mullionDefaults();
				}
				else if (TabCtrl.SelectedTab == transomTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "TRANSOM");
					defaults0();
					transomDefaults();
				}
				else if (TabCtrl.SelectedTab == receptorTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "RECEPTOR");
					defaults0();

					receptorDefaults();
				}
				else if (TabCtrl.SelectedTab == joinTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "JOIN");
					// As in DlgInit, the join page skips defaults0 and uses its own header setup.
					joinDefaults0();

					joinDefaults();
				}
				else if (TabCtrl.SelectedTab == rasterTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "RASTER");
					defaults0();

					rasterDefaults();
				}
				else if (TabCtrl.SelectedTab == panelTab)
				{
					Main.cfgSet(new string[] { "*FRONT*", "MODE" }, "PANEL");
					defaults0();

					panelDefaults();
				}
			}

			// Runs for every key that gets past the guard, even ones with no branch.
			imgDp.zoomExtents();
		}

		/// <summary>
		/// Refreshes the object header label for the non-join pages. It sets the guard flag, opens
		/// the FRONT object that Main.editObj supplies, writes its header text into objLabelLbl and
		/// closes the pointer again. When editObj returns false no pointer is opened and the label
		/// keeps its previous text.
		/// </summary>
		private void defaults0()
		{
			// Set first so that events raised while the label and page controls change are ignored
			// by action0.
			m_defaults_is_running = true;

			Ename frontE = new Ename();
			DtaFilePointer id_ptr = null;

			if (Main.editObj(ref frontE, "FRONT"))
			{
				// Opened read-write, but only its header is read here before it is closed.
				id_ptr = DtaFilePointer.open(DtaType.kFront, DtaFilePointer.kReadWrite, frontE, null);
			}

			string mode = "";
			Main.cfgGet(new string[] { "*FRONT*", "MODE" }, ref mode);

			// id_ptr is still null when no FRONT object was obtained, so the label update and
			// close are skipped.
			if (id_ptr != null)
			{
				objLabelLbl.Text = Main.objLabelHeader(id_ptr.get(null));
				// Passed by ref so the close call can act on the caller's pointer variable itself.
				DtaFilePointer.close(ref id_ptr);
			}

			// Cleared here, so the guard is off again by the time the per-page defaults method
			// that follows defaults0 runs.
			m_defaults_is_running = false;
		}
	}
}
