/*
 * Edits a material region's attributes in a Windows Forms dialog built on CplForm. Every value
 * lives in one AttributeMgr keyed "REGION", and a preview is drawn from it. Each event handler
 * writes attributes into that store, then calls defaults0 and the refresh for the current tab
 * (propDefaults, advDefaults or adminDefaults). defaults0 normalizes the view, picks the active
 * contour key, sets error and button states and repaints the preview. Every refresh sets
 * m_defaults_is_running while assigning control values, and most handlers return early while it is
 * set, so programmatic changes do not feed back into the store. Handlers that end the dialog put a
 * code in m_ret before Close so the caller can choose the next step.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Cpl_Net;
using Ath_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
	/// <summary>
	/// Dialog with three tabs (properties, advanced, admin), seven view buttons, a display-options
	/// group and a preview image. All of them read from and write to _regionData rather than
	/// keeping their own state.
	/// </summary>
	public class RegionDlg : QuavaNorSharp.Basics.CplForm
	{
		/// <summary>
		/// Container created in InitializeComponent for components such as the context menu;
		/// Dispose releases it.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Preview surface; image() clears it, adds the display list for the current configuration
		/// and zooms to extents.
		/// </summary>
		private QuavaNorSharp.Controls.CplDisplayImage imgDp;
		/// <summary>
		/// The seven view radio buttons each stand for the VIEW code in their name: the click
		/// handler of view32Btn stores 32, view0Btn stores 0, and so on.
		/// </summary>
		private RadioButton view32Btn;
		private RadioButton view2Btn;
		private RadioButton view34Btn;
		private RadioButton view3Btn;
		private RadioButton view33Btn;
		private RadioButton view0Btn;
		private RadioButton view1Btn;
		private TabPage propTab;
		private TabPage adminTab;
		private Button presetRemBtn;
		private Button resetBtn;
		private GroupBox gb7;
		private Label fLbl;
		private QuavaNorSharp.Controls.CplNameLabel nameLbl;
		private Label order2Lbl;
		private Label labelLbl;
		private QuavaNorSharp.Controls.CplProdSysLabel folderLbl;
		private Label oLbl;
		private Label lLbl;
		private Label nLbl;
		private Button presetBtn;
		private Button objectBtn;
		private Button saveBtn;
		private Button restoreBtn;
		private TabControl TabCtrl;
		private QuavaNorSharp.Controls.CplHatchButton hatchBtn;
		private QuavaNorSharp.Controls.CplTxtgenButton txtgenBtn;
		private QuavaNorSharp.Controls.CplLayerButton layerBtn;
		private GroupBox gb1;
		private RadioButton sRadio;
		private RadioButton fRadio;
		private RadioButton kRadio;
		private CheckBox auxChk;
		private CheckBox hidChk;
		private CheckBox cenChk;
		private TabPage advTab;
		private Button objInsBtn;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem addContextMenu;
		private ToolStripMenuItem remContextMenu;
		private GroupBox gb3;
		/// <summary>
		/// Error line of the advanced tab, filled by advDefaults.
		/// </summary>
		private QuavaNorSharp.Controls.CplErrorMsg errorMsg2;
		private Button detailsBtn;
		private QuavaNorSharp.Controls.CplComboBox sourceCb;
		/// <summary>
		/// Lists one entry per contour key in REG, in the sorted key order, so a list index maps
		/// straight to a key.
		/// </summary>
		private QuavaNorSharp.Controls.CplListbox btLstLb;
		private RadioButton polarRadio;
		private RadioButton xyRadio;
		private GroupBox gb4;
		private GroupBox gb6;
		private GroupBox gb5;
		private QuavaNorSharp.Controls.cplTextBox rotTb;
		private QuavaNorSharp.Controls.cplTextBox dyTb;
		private QuavaNorSharp.Controls.cplTextBox dxTb;
		private CheckBox miryChk;
		private CheckBox mirxChk;
		private Label bezLbl;
		private QuavaNorSharp.Controls.CplCountryComboBox countryCb;
		private QuavaNorSharp.Controls.CplLabelTextBox labelTb;
		private Label matLbl;
		private Button matEditBtn;
		private Label orderLbl;
		private Button orderEditBtn;
		/// <summary>
		/// Error line of the properties area, filled by defaults0 from the checks on keys,
		/// geometry, shear and projections.
		/// </summary>
		private QuavaNorSharp.Controls.CplErrorMsg errorMsg1;
		private GroupBox gb2;
		private Label lbl2;
		private Label yLbl;
		private Label tDyLbl;
		private Label tDxLbl;
		private QuavaNorSharp.Controls.CplLabelEditButton labelEditBtn;
		private GroupBox groupBox1;
		private Label uLbl;
		private Label lbl4;
		private Label areaLbl;
		private Label lbl3;
		private Label xLbl;
		private Label lbl1;
		private Label cm1Lbl;
		private Label cm2Lbl;
		private Label mm1Lbl;
		private Label mm2Lbl;
		private QuavaNorSharp.Controls.CplScrollLabel obj_label;
		private QuavaNorSharp.Controls.AthFavoritCtrl athFavoritCtrl1;
		private Button newBtn;
		/// <summary>
		/// Shows the message that the chosen view cannot be inserted, when defaults0 finds the view
		/// incompatible with the original object's view.
		/// </summary>
		private QuavaNorSharp.Controls.CplErrorMsg infoTxtView;
        private PictureBox surfaceColorPb;
        private CheckBox isSurfaceChk;
        private Button surfaceBtn;
        private Label surfaceLbl;

        /// <summary>
        /// VIEW value read once in DlgInit and kept as the original object's view; defaults0
        /// compares every later view choice against it when ORIG is set.
        /// </summary>
        private int _origView;
		/// <summary>
		/// Single attribute store for the whole dialog; every handler and refresh method reads and
		/// writes attributes such as VIEW, MODE, REG, BT, SOURCE, X and Y through it.
		/// </summary>
		private AttributeMgr _regionData = new AttributeMgr("REGION");
		
		public RegionDlg()
		{
			InitializeComponent();
			// Marks the form as initialized only after InitializeComponent has created all
			// controls.
			m_isInitialized = true;

		}
		
		/**
		* Dlg inits
		*/
		public override void DlgInit()
		{
			// DlgInit sets title, help topic, resource and tooltip maps, the edit formats of the
			// advanced text boxes, the original view, the view button images, and finally opens
			// the tab stored in MODE with its refresh.
			setFormText( "ATH_HLBZ_061", "Materialkontur" );
			m_helpTopic = "~_REGION";
			m_bez = "REGION";
			setRscMAP();
			setTooltipMAP();
			
			// hole Daten
			cplEditProp editFlags = new cplEditProp();
			// The number format comes from the base form's getFormat, so the advanced boxes use
			// the same format as the rest of the dialog.
			editFlags.format = (lFormat)getFormat();

			// dxTb and dyTb get floats with two decimals and the flags kEntRO and kNeg;
			// advDefaults later replaces dyTb's flags depending on polar or XY mode.
			editFlags.type = cplTextBox.type.kFloat;
			editFlags.prec = 2;
			editFlags.flag = (int)( cplTextBox.flags.kEntRO | cplTextBox.flags.kNeg );
			dxTb.setEditFlags( editFlags );
			dyTb.setEditFlags( editFlags );
			
			// The same editFlags object is changed and passed again, so rotTb gets angle input
			// with only the kNeg flag.
			editFlags.type = cplTextBox.type.kAngle;
			editFlags.flag = (int)cplTextBox.flags.kNeg;
			editFlags.prec = 2;
			rotTb.setEditFlags( editFlags );

			// origView
			_regionData.att_get( "VIEW", ref _origView );
			// Valid view codes. Any other stored VIEW, for example 5, is replaced by the first
			// entry 0 and written back so later reads agree.
			int[] viewArray = new int[]{ 0, 1, 2, 3, 32, 33, 34 };
			if( Array.IndexOf( viewArray, _origView ) == -1 )
			{
				_origView = viewArray[ 0 ];
				_regionData.att_set( "VIEW", _origView );
			}
			
			// image
			Ename orig = new Ename();
			_regionData.att_get( "ORIG", ref orig );
			// Only for an object with an original (ORIG set): the button of the original view gets
			// the ..._g_... resource image, while the others keep the ..._b_... images set by the
			// designer.
			if( !Ename.isNullOrEmpty( orig ) )
			{
				if( _origView == 1 ) view1Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Top_g_2d;
				else if( _origView == 33 ) view33Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Bottom_g_2d;
				else if( _origView == 0 ) view0Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Left_g_2d;
				else if( _origView == 32 ) view32Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Right_g_2d;
				else if( _origView == 2 ) view2Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Front_g_2d;
				else if( _origView == 34 ) view34Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Back_g_2d;
				else if( _origView == 3 ) view3Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Iso_sw_g_3d;
			}
			
			// Layout is set again after a possible image swap so every button zooms its image the
			// same way.
			view1Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view33Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view0Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view32Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view2Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view34Btn.BackgroundImageLayout = ImageLayout.Zoom;
			view3Btn.BackgroundImageLayout = ImageLayout.Zoom;
			
			// switch
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			// MODE selects the start tab; an empty MODE counts as PROP. Any other value leaves the
			// designer's tab selected and runs no refresh here.
			if( tabMode == "PROP" || tabMode == "" )
			{
				TabCtrl.SelectedTab = propTab;
				defaults0();
				propDefaults();
			}
			else if( tabMode == "ADV" )
			{
				TabCtrl.SelectedTab = advTab;
				defaults0();
				advDefaults();
			}
			else if( tabMode == "ADMIN" )
			{
				TabCtrl.SelectedTab = adminTab;
				defaults0();
				adminDefaults();
			}
		}
		
		/**
		* Setting the resource-id map
		*/
		private void setRscMAP()
		{
			// Dlg
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb1.Name, "ATH_DCL_HLBZ_122", "Darstellung" ) );
			// Each entry pairs a control name with a resource id and the fallback text; upd("RSC",
			// Controls) at the end applies the whole map, so entries must all be added before that
			// call.
			RSC_MAP.Add( new CplForm.CtrlResourceItem( cenChk.Name, "ATH_DCL_HLBZ_065", "Mittelachsen" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( hidChk.Name, "ATH_DCL_0000_026", "Verdeckte Linien" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( auxChk.Name, "ATH_MAT_090", "Lichtkanten" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( kRadio.Name, "ATH_DCL_HLBZ_042", "Kontur" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( fRadio.Name, "ATH_DCL_HLBZ_063", "Gefüllt" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( sRadio.Name, "ATH_DCL_HLBZ_220", "Schraffiert" ) );
            RSC_MAP.Add( new CplForm.CtrlResourceItem( objInsBtn.Name, "ATH_HLBZ_022\\ >", "Objekt >" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( newBtn.Name, "ATH_CS_REGION_001","Neu" ) );
			
			// btn_OK and btn_Cancel come from the base form, which is why they appear here without
			// a field in this class.
			RSC_MAP.Add( new CplForm.CtrlResourceItem( btn_OK.Name, "DLG_001", "Ok" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( btn_Cancel.Name, "DLG_002", "Abbrechen" ) );
			
			// Tab 1
			RSC_MAP.Add( new CplForm.CtrlResourceItem( propTab.Name, "ATH_DCL_HLBZ_134", "Eigenschaften" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb2.Name, "ATH_DCL_HLBZ_134", "Eigenschaften" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( bezLbl.Name, "ATH_DCL_BLCH_110", "Bezeichnung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( matEditBtn.Name, "ATH_DCL_HLBZ_002\\...", "Material ..." ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( orderEditBtn.Name, "ATH_DCL_BLCH_088\\...", "Artikel ..." ) );
            RSC_MAP.Add( new CplForm.CtrlResourceItem( surfaceBtn.Name, "ATH_CS_HLBZ_002\\...", "Oberfläche ..." ) );
            RSC_MAP.Add( new CplForm.CtrlResourceItem( lbl1.Name, "ATH_OBJ_154", "Breite" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( lbl2.Name, "ATH_OBJ_155", "Höhe" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( lbl3.Name, "ATH_DCL_DAEM_025", "Fläche" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( lbl4.Name, "ATH_OBJ_156", "Umfang" ) );
			
			// Tab 2
			RSC_MAP.Add( new CplForm.CtrlResourceItem( advTab.Name, "ATH_DCL_HLBZ_222", "Erweitert" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb3.Name, "ATH_DCL_BLCH_114", "Konturen" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( groupBox1.Name, "ATH_DCL_ST3D_407", "Position" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb4.Name, "ATH_DCL_ST3D_048", "Verschiebung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb5.Name, "ATH_DCL_ST3D_051", "Drehung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb6.Name, "ATH_DCL_ST3D_052", "Spiegelung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( mirxChk.Name, "ATH_DCL_ST3D_049", "X" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( miryChk.Name, "ATH_DCL_ST3D_050", "Y" ) );
			
			// Tab 3
            RSC_MAP.Add( new CplForm.CtrlResourceItem( adminTab.Name, "ATH_DCL_BGR_073","Verwaltung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( gb7.Name, "ATH_PIPE_012", "Eigenschaften" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( nLbl.Name, "ATH_DCL_BLCH_158", "Name" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( fLbl.Name, "ATH_PIPE_013", "Ordner" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( lLbl.Name, "ATH_DCL_BGR_007", "Bezeichnung" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( oLbl.Name, "ATH_DCL_BGR_008", "Artikel" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( restoreBtn.Name, "ATH_DCL_BGR_003", "Holen" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( saveBtn.Name, "ATH_DCL_BGR_004", "Speichern" ) );
            RSC_MAP.Add( new CplForm.CtrlResourceItem( objectBtn.Name, "ATH_PIPE_010\\ <", "Objekt <" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( presetBtn.Name, "ATH_PIPE_011", "Als Vorgabe" ) );
			RSC_MAP.Add( new CplForm.CtrlResourceItem( presetRemBtn.Name, "ATH_PIPE_307", "Vorgabe entfernen" ) );
            RSC_MAP.Add( new CplForm.CtrlResourceItem( resetBtn.Name, "ATH_DCL_BLCH_156", "Reset" ) );
			
			// Applies the collected resource texts to all controls once the map is complete.
			upd( "RSC", Controls );
		}
		
		/**
		* Setting the tooltip map
		*/
		private void setTooltipMAP()
		{
			// Tooltips for the seven view buttons; upd("TT", Controls) below applies them after
			// the map is filled.
			TT_MAP.Add( new CplForm.CtrlResourceItem( view1Btn.Name, "ATH_MFC_VIEW_001", "2D Draufsicht" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view33Btn.Name, "ATH_MFC_VIEW_002", "2D Untersicht" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view0Btn.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view32Btn.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view2Btn.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view34Btn.Name, "ATH_MFC_VIEW_006", "2D Rückansicht" ) );
			TT_MAP.Add( new CplForm.CtrlResourceItem( view3Btn.Name, "ATH_MFC_VIEW_007", "3D Volumenkörper" ) );
			upd( "TT", Controls );
		}

		#region events

		private void contextMenuStrip1_Opening( object sender, CancelEventArgs e )
		{
			// The menu texts are looked up each time the menu opens, so they follow the current
			// message language.
			addContextMenu.Text = Main.msgGet( "ATH_DCL_ST3D_082", "Hinzu" );
			remContextMenu.Text = Main.msgGet( "ATH_DCL_0000_044", "Entf" );
		}
		
		/// <summary>
		/// Stores view code 1 and runs defaults0, which rechecks view compatibility and repaints.
		/// advDefaults follows only on the advanced tab, because that is where controls depend on
		/// the view (they are enabled only for view 0).
		/// </summary>
		private void view1Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 1 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 33.
		/// </summary>
		private void view33Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 33 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 0, the one view for which advDefaults
		/// enables the position controls.
		/// </summary>
		private void view0Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 0 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 32.
		/// </summary>
		private void view32Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 32 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 2.
		/// </summary>
		private void view2Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 2 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 34.
		/// </summary>
		private void view34Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 34 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// Same flow as view1Btn_Click, storing view code 3; defaults0 treats 3 as the only 3D view
		/// when checking it against the original.
		/// </summary>
		private void view3Btn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "VIEW", 3 );
			defaults0();
			
			// advTab
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			if( tabMode == "ADV" )
			{
				advDefaults();
			}
		}
		
		/// <summary>
		/// The layer dialog edits the configuration itself; only when it returns true is the
		/// preview refreshed.
		/// </summary>
		private void layerBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			if( layerBtn.openDlg( "REGION" ) )
			{
				defaults0();
			}
		}
		
		/// <summary>
		/// Same pattern as layerBtn_Click for the hatch dialog.
		/// </summary>
		private void hatchBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			if( hatchBtn.openDlg( "REGION" ) )
			{
				defaults0();
			}
		}
		
		private void txtgenBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// Starts from the current configuration (gen_from_cfg(false)) as the data passed to
			// the text generator dialog.
			DataItem data = _regionData.gen_from_cfg( false );
			
			// country
			string country = "";
			// The region's country is also written to the global text-generator config, so the
			// generator works in the same country as the label.
			if( _regionData.att_get( "COUNTRY", ref country ) )
			{
				Main.cfgSet( new object[]{ "*ATH_OBJ_TXT*", "COUNTRY" }, country );
			}
			
			// len
			string[] keyArray = new string[]{ "LEN", "X", "Y" };
			// LEN, X and Y are copied only when present; X and Y are the extents that propDefaults
			// and advDefaults store.
			foreach( string key in keyArray )
			{
				double len = 0;
				if( _regionData.att_get( key, ref len ) )
				{
					data.set( key, len );
				}
			}
			
			// Only on acceptance is the edited data written back into the configuration and the
			// preview redrawn; cancelling leaves the store untouched.
			if( txtgenBtn.openDlg( "REGION", ref data ) )
			{
				_regionData.gen_to_cfg( data, false );
				defaults0();
			}
		}
		
		/// <summary>
		/// Toggles the kCenter bits in AXIS: if all of them are set they are subtracted, otherwise
		/// they are OR-ed in. Example: with axis = kCenter | other, the result is other; with axis
		/// = other, the result is kCenter | other.
		/// </summary>
		private void cenChk_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			int axis = 0;
			_regionData.att_get( "AXIS", ref axis );
			int res = ( (int)lreg_axis.kCenter & axis ) == (int)lreg_axis.kCenter ? axis - (int)lreg_axis.kCenter : (int)lreg_axis.kCenter | axis;
			_regionData.att_set( "AXIS", res );
			defaults0();
		}
		
		/// <summary>
		/// Toggles kHidden in AXIS: when the masked value equals kSolid the bit is OR-ed in,
		/// otherwise kHidden is subtracted. defaults0 then sets hidChk.Checked from whether the
		/// kHidden bits are fully present.
		/// </summary>
		private void hidChk_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			int axis = 0;
			_regionData.att_get( "AXIS", ref axis );
			int res = ( (int)lreg_axis.kHidden & axis ) == (int)lreg_axis.kSolid ? (int)lreg_axis.kHidden | axis : axis - (int)lreg_axis.kHidden;
			_regionData.att_set( "AXIS", res );
			defaults0();
		}
		
		/// <summary>
		/// Same toggle as hidChk_CheckedChanged, applied to the kLight bits of AXIS.
		/// </summary>
		private void auxChk_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			int axis = 0;
			_regionData.att_get( "AXIS", ref axis );
			int res = ( (int)lreg_axis.kLight & axis ) == (int)lreg_axis.kSolid ? (int)lreg_axis.kLight | axis : axis - (int)lreg_axis.kLight;
			_regionData.att_set( "AXIS", res );
			defaults0();
		}
		
		/// <summary>
		/// Stores the drawing mode letter K; defaults0 maps the letters K, F and S back onto the
		/// three radio buttons.
		/// </summary>
		private void kRadio_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "DRAW", "K" );
			defaults0();
		}
		
		/// <summary>
		/// Stores drawing mode F and refreshes, as kRadio_CheckedChanged does for K.
		/// </summary>
		private void fRadio_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "DRAW", "F" );
			defaults0();
		}
		
		/// <summary>
		/// Stores drawing mode S and refreshes, as kRadio_CheckedChanged does for K.
		/// </summary>
		private void sRadio_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			_regionData.att_set( "DRAW", "S" );
			defaults0();
		}
		
		/// <summary>
		/// Not guarded: switching tabs always records MODE, so DlgInit, the view handlers and the
		/// favorite restore know which tab-specific refresh to run.
		/// </summary>
		private void TabCtrl_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Prop
			if( TabCtrl.SelectedTab == propTab )
			{
				_regionData.att_set( "MODE", "PROP" );
				defaults0();
				propDefaults();
			}
			
			// Adv
			else if( TabCtrl.SelectedTab == advTab )
			{
				_regionData.att_set( "MODE", "ADV" );
				defaults0();
				advDefaults();
			}
			
			// Admin
			else if( TabCtrl.SelectedTab == adminTab )
			{
				_regionData.att_set( "MODE", "ADMIN" );
				defaults0();
				adminDefaults();
			}
		}
		
		private void objInsBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// Return code 4 tells the caller to continue with object insertion after Close.
			m_ret = 4;
			
			Close();
		}
		
		private void newBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// Return code 2 tells the caller to start a new region after Close.
			m_ret = 2;
			
			Close();
		}
		
		#endregion

		#region main defaults

		private void defaults0()
		{
			// Set first so every Checked, Text and SelectedIndex assignment below is ignored by
			// the guarded handlers; cleared as the last step.
			m_defaults_is_running = true;
			
			// tabMode
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			
			// viewMode
			int viewMode = -1;
			// VIEW is read with -1 as default. A missing or unknown value becomes 0 and is written
			// back, so the IndexOf below always finds an entry.
			_regionData.att_get( "VIEW", ref viewMode );
			if( !CplArray.Contains( new int[]{ 0, 32, 1, 33, 2, 34, 3 }, viewMode ) ) // Default
			{
				viewMode = 0;
			}
			_regionData.att_set( "VIEW", viewMode );
			
			// das ist ok, da der Dlg sowohl für Region auch Adv ist
			string title = "";
			// The window title comes from the type table and replaces the text set in DlgInit.
			Main.atetypes().get( "REGION", ref title );
			Text = title;
			
			// Contour keys are the keys of the REG item, sorted with AlphanumericComparer;
			// propDefaults, advDefaults, adminDefaults and the list handler build the same sorted
			// list, so all of them agree on which key is first.
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			object[] regKeyArray = new object[ 0 ];
			if( reg != null )
			{
				if( reg.getKeyList( ref regKeyArray ) ) // natürlich Sortieren
				{
					System.Array.Sort( regKeyArray, new AlphanumericComparer() );
				}
			}
			
			// The active contour key BT falls back to the first sorted key when it is missing or
			// stale; with no keys at all it stays empty, which selects the "no contours" branch
			// below.
			string activeKey = "";
			_regionData.att_get( "BT", ref activeKey );
			if( !CplArray.Contains( regKeyArray, activeKey ) && regKeyArray.Length > 0 )
			{
				activeKey = (string)regKeyArray[ 0 ];
			}
			
			// preset
			DataItem dataItem = _regionData.gen_from_cfg( false );
			
			// X Y
			double x = 0, y = 0;
			if( _regionData.att_get( "X", ref x ) )
			{
				dataItem.set( "X", x );
			}
			if( _regionData.att_get( "Y", ref y ) )
			{
				dataItem.set( "Y", y );
			}
			
			if( regKeyArray.Length > 0 ) obj_label.Text = Main.objLabelHeader( dataItem );
			else obj_label.Text = "";
			
			int[] viewArray = new int[]{ 0, 32, 1, 33, 2, 34, 3 };
			RadioButton[] radioBtnArray = new RadioButton[]{ view0Btn, view32Btn, view1Btn, view33Btn, view2Btn, view34Btn, view3Btn };
			// viewMode was normalized above, so idx is always in range of radioBtnArray.
			int idx = CplArray.IndexOf( viewArray, viewMode );
			radioBtnArray[ idx ].Checked = true;

			// ---

			// orig
			Ename orig = new Ename();
			_regionData.att_get( "ORIG", ref orig );
			
			// draw
			string draw = "";
			_regionData.att_get( "DRAW", ref draw );
			// Exactly one radio is checked for K, F or S; any other DRAW value leaves all three
			// unchecked.
			kRadio.Checked = ( draw == "K" );
			fRadio.Checked = ( draw == "F" );
			sRadio.Checked = ( draw == "S" );
			
			// axis
			int axis = 0;
			_regionData.att_get( "AXIS", ref axis );
			// cenChk is checked when all kCenter bits are set; hidChk and auxChk are checked when
			// their bits are not fully set, matching the toggles in their handlers.
			cenChk.Checked = (int)lreg_axis.kCenter == ( (int)lreg_axis.kCenter & axis );
			hidChk.Checked = (int)lreg_axis.kHidden != ( (int)lreg_axis.kHidden & axis );
			auxChk.Checked = (int)lreg_axis.kLight != ( (int)lreg_axis.kLight & axis );
			
			// shearKey
			DataItem shear = (DataItem)_regionData.att_get( "SHEAR" );
			
			// select orig
			Vertex2Array vllnElm = new Vertex2Array();
			if( reg != null )
			{
				// Contours of all keys in REG, read only when REG exists.
				vllnElm = Main.regionVll( reg );
			}
			
			Vertex2Array vll = new Vertex2Array();
			if( vllnElm != null )
			{
				// The contours are prepared and combined by gVllRegions; when it yields anything,
				// its first entry replaces vll.
				vll = Main.gVllRegionsPrepare( vllnElm );
				
				Vertex3Array vll3 = Main.gVllRegions( vll, false );
				if( vll3.len() > 0 ) vll = vll3.getVertex2Array( 0 );
			}
			
			// ---
			
			// vll selected
			bool canProj = false;
			// Geometry counts as usable only when the combined result is non-empty and has as many
			// contours as the input and as REG has keys. Example: 3 keys and 3 input contours but
			// 2 combined ones gives canProj false and the "no region" error.
			if( vll.len() > 0 && vllnElm.len() == vll.len() && vllnElm.len() == regKeyArray.Length ) canProj = true;
			
			// origProj
			Ename[] projList = new Ename[ 0 ];
			DtaFilePointer origFp = new DtaFilePointer();
			if( !Ename.isNullOrEmpty( orig ) )
			{
				// The original object is opened only to read its PROJECT list (the projections
				// referring to it) and is closed right after.
				origFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, orig );
				if( origFp != null ) origFp.get( "PROJECT", ref projList );
				DtaFilePointer.close( ref origFp );
			}

			// error
			if( activeKey.Length == 0 )
			{
				// Error checks by priority: no contour key (properties group, display group, OK
				// and favorite save all disabled); then unusable geometry (OK and save off); then
				// shear and projections (warnings only, save stays on). Only the last branch
				// enables gb1 and gb2 again.
				athFavoritCtrl1.SaveBtn.Enabled = false;
				errorMsg1.Visible = true;
				errorMsg1.Text = Main.msgGet( "ATH_OBJ_149", "Keine Konturen" );
				gb1.Enabled = gb2.Enabled = false;
				btn_OK.Enabled = false;
			}
			else if( activeKey.Length > 0 && !canProj )
			{
				athFavoritCtrl1.SaveBtn.Enabled = false;
				errorMsg1.Visible = true;
				errorMsg1.Text = Main.msgGet( "ATH_OBJ_148", "Keine Region" );
				btn_OK.Enabled = false;
			}
			else if( shear != null )
			{
				athFavoritCtrl1.SaveBtn.Enabled = true;
				errorMsg1.Visible = true;
				errorMsg1.Text = Main.msgGet( "ATH_OBJ_131", "Objekt ist geschert" );
			}
			else if( projList != null && projList.Length > 0 )
			{
				athFavoritCtrl1.SaveBtn.Enabled = true;
				errorMsg1.Visible = true;
				errorMsg1.Text = projList.Length + " " + Main.msgGet( "ATH_OBJ_102", "Projektionen" );
			}
			else
			{
				athFavoritCtrl1.SaveBtn.Enabled = true;
				errorMsg1.Visible = false;
				errorMsg1.Text = "";
				gb1.Enabled = gb2.Enabled = true;
				btn_OK.Enabled = true;
			}
			
			// viewOk
			bool viewOk = true;
			
			// View check
			if( !Ename.isNullOrEmpty( orig ) )
			{
				// Impos
				if( projList.Length > 0 )
				{
					// With an original object, views are checked against _origView. If projections
					// exist the view may not change at all; otherwise 3D (code 3) and 2D views
					// cannot be swapped.
					viewOk = _origView == viewMode;
				}
				
				// 3D
				else if( _origView == 3 && viewMode != 3 || _origView != 3 && viewMode == 3 ) viewOk = false;
				
				// Vert
				else if( _origView == 0 || _origView == 32 )
				{
					// Original view 0 or 32: only 0 and 32 are accepted. Example: original 0 and
					// chosen 2 gives viewOk false.
					if( viewMode != 0 && viewMode != 32 ) viewOk = false;
				}
				
				else if( _origView == 1 || _origView == 33 || _origView == 2 || _origView == 34 )
				{
					// Original view 1, 33, 2 or 34: any of these four is accepted. Example:
					// original 1 and chosen 34 keeps viewOk true.
					if( viewMode != 1 && viewMode != 33 && viewMode != 2 && viewMode != 34 ) viewOk = false;
				}
			}
			
			// This runs after the error block. A compatible view enables OK only when the region
			// itself is valid.
			if( viewOk )
			{
				// Example: viewOk true but canProj false leaves OK disabled, keeping the error
				// decision above in force.
				btn_OK.Enabled = activeKey.Length > 0 && canProj; 

				infoTxtView.Visible = false;
			}
			
			else
			{
				btn_OK.Enabled = false; 

				infoTxtView.Visible = true;
				// The view notice sits apart from errorMsg1, so a view problem and a region error
				// can show at the same time.
				infoTxtView.Text = Main.msgGet( "ATH_MFC_OBJ_005", "nicht einfügbare Ansicht" );
			}
			
			// buttons
			if( viewMode == 0 ) view0Btn.Checked = true;
			else if( viewMode == 1 ) view1Btn.Checked = true;
			else if( viewMode == 2 ) view2Btn.Checked = true;
			else if( viewMode == 3 ) view3Btn.Checked = true;
			else if( viewMode == 32 ) view32Btn.Checked = true;
			else if( viewMode == 33 ) view33Btn.Checked = true;
			else if( viewMode == 34 ) view34Btn.Checked = true;
			
			// Button
			if( !Ename.isNullOrEmpty( orig ) || isSubDlg() )
			{
				// Object and New stay off while editing an existing original or when running as a
				// sub-dialog, because both close the dialog with a code for a new insertion.
				objInsBtn.Enabled = false;
				newBtn.Enabled = false;
			}
			else if( activeKey.Length > 0 && CplArray.Contains( new int[]{ 0, 32, 1, 33, 2, 34, 3 }, viewMode ) )
			{
				// With an active key and a valid view both are available; in every other case only
				// New stays enabled.
				objInsBtn.Enabled = true;
				newBtn.Enabled = true;
			}
			else // neu, wenn error, new eingeschaltet lassen
			{
				objInsBtn.Enabled = false;
				newBtn.Enabled = true;
			}
			
			// Image
			if( activeKey.Length > 0 )
			{
				// Preview parameters: world coordinates and the current view; ACT is added only on
				// the advanced tab, passing the selected contour to the preview.
				DataItem data = new DataItem();
				
				// put necessary parameters
				data.set( "COORD", (int)lcoord.kWorld );
				data.set( "VIEW", viewMode );
				if( "ADV" == tabMode ) data.set( "ACT", activeKey );
				
				imgDp.Visible = true;
				view1Btn.Enabled = view33Btn.Enabled = view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = true;
				// The preview uses gen_from_cfg(true), unlike the labels, which use
				// gen_from_cfg(false).
				image( _regionData.gen_from_cfg( true ), data );
			}
			else
			{
				// With no contour keys the preview is hidden and all view buttons are disabled
				// until a contour is added.
				imgDp.Visible = false;
				view1Btn.Enabled = view33Btn.Enabled = view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = false;
			}
			
			m_defaults_is_running = false;
		}
		
		/**
		* paint image in DlgImage
		*/
		private void image( DataItem obj, DataItem parm )
		{
			// Clears the old display list before adding the new one so repeated refreshes do not
			// stack drawings; zoomExtents then fits the result.
			imgDp.gdx().clear();
			imgDp.gdx().AddDisplayList( Main.gdx_image_obj( obj, parm ) );
			imgDp.zoomExtents();
		}
		
        #endregion

        /// <summary>
        /// Prop
        /// </summary>
        private void countryCb_SelectedIndexChanged( object sender, EventArgs e )
		{
			// The label text is re-translated only when the country really changes; COUNTRY is
			// stored in either case.
			if( m_defaults_is_running ) return;
			
			string oldCountry = "", label = "";
			_regionData.att_get( "COUNTRY", ref oldCountry );
			_regionData.att_get( "LABEL", ref label );
			
			string actualCountry = countryCb.getCountryCode( countryCb.SelectedIndex );
			if( actualCountry != oldCountry )
			{
				labelTb.Text = Main.bezGet( label, actualCountry );
			}
			
			_regionData.att_set( "COUNTRY", actualCountry );
		}
		
		private void labelEditBtn_Click( object sender, EventArgs e )
		{
			// Not guarded by m_defaults_is_running. An empty result from the edit button leaves
			// LABEL unchanged; otherwise the new label is stored and shown in the current country.
			string country = "";
			_regionData.att_get( "COUNTRY", ref country );
			
			string label = "";
			_regionData.att_get( "LABEL", ref label );
			string newLabel = labelEditBtn.Clicked( label, country );
			if( newLabel.Length > 0 )
			{
				_regionData.att_set( "LABEL", newLabel );
				labelTb.Text = Main.bezGet( newLabel, country );
			}
		}
		
		private void labelTb_Validating( object sender, CancelEventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			string label = "";
			_regionData.att_get( "LABEL", ref label );
			
			string country = "";
			_regionData.att_get( "COUNTRY", ref country );
			
			// Validate may rewrite the label through the ref argument for the current country
			// before it is stored.
			labelTb.Validate( ref label, country );
			_regionData.att_set( "LABEL", label );
		}
		
		private void matEditBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// vorgabe Layer und Hatch
			int bool_layer = 1;
			// IS_LAY and IS_HATCH default to 1 when missing; they are written back together with a
			// changed material.
			_regionData.att_get( "IS_LAY", ref bool_layer );
			int bool_hatch = 1;
			_regionData.att_get( "IS_HATCH", ref bool_hatch );
			
			DlgEnvMatTree dlg = new DlgEnvMatTree();
			dlg.bFull = false;
			dlg.bAll = true;
			
			// help
			string helpPath = "";
			// The help file is looked up and handed to the material tree dialog together with its
			// own topic.
			Dlg.helpFind( "~", ref helpPath ); dlg.helpFile = helpPath;
			dlg.helpTopic = "~_MAT_SELECT";
			
			string oldMat = "";
			_regionData.att_get( "MAT", ref oldMat );

			// menu
			string newMat = oldMat;
			// Only result 1 counts as acceptance, and only a different material is stored;
			// choosing the same material leaves the store untouched.
			int ret = Dlg.MatTree( dlg, ref newMat );
			if( ret == 1 )
			{
				if( newMat != oldMat )
				{
					_regionData.att_set( "MAT", newMat );
					_regionData.att_set( "IS_LAY", bool_layer );
					_regionData.att_set( "IS_HATCH", bool_hatch );
					
					// init() runs after the new material is stored and before the refresh.
					_regionData.init();
					
					defaults0();
					propDefaults();
				}
			}
		}
		
		private void orderEditBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
            // update order in cfg
            string code = Ath.objOrderMenu( _regionData.gen_from_cfg( false ) );

            // An empty article code is stored as null, not as an empty string; both article labels
            // show the result at once.
            _regionData.att_set("ORDER", code.Length > 0 ? code : null);
            orderLbl.Text = order2Lbl.Text = code;
			
			defaults0();
		}

        private void isSurfaceChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Checking the box opens the surface dialog in part/select mode; unchecking removes
            // SURFACE. In both cases propDefaults sets the box again from whether SURFACE exists,
            // so a cancelled dialog leaves the box unchecked.
            if (isSurfaceChk.Checked)
            {
                Main.cfgSet(new object[] { "*SURFACE*", "MODE" }, "PART");
                Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");

                if (SurfaceEditDlg.menu())
                {
                    DataItem dataItem = (DataItem)_regionData.att_get("SURFACE");
                    if (dataItem == null)
                    {
                        dataItem = new DataItem();
                    }
                    
                    Ename sParent = new Ename();
                    DtaFilePointer sParentFp = null;

                    if (Main.editObj(ref sParent, "SURFACE"))
                    {
                        sParentFp = DtaFilePointer.open(DtaType.kNOD, DtaFilePointer.kReadWrite, sParent);
                    }

                    string bt = ""; Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref bt);
                    DataItem totTypeData = sParentFp != null ? sParentFp.get(bt) : null;

                    if (totTypeData != null)
                    {
                        // The coat data is nested under TOTAL/COAT, the same path propDefaults
                        // reads the name, label and color from.
                        dataItem.set(new object[] { "TOTAL", "COAT" }, totTypeData);
                        _regionData.att_set("SURFACE", dataItem);
                    }
                    else
                    {
                        _regionData.att_remove("SURFACE");
                    }

                    // The file pointer is opened only when editObj succeeds, so it is closed only
                    // in that case.
                    if (sParentFp != null)
                    {
                        DtaFilePointer.close(ref sParentFp);
                    }
                }
            }
            else
            {
                _regionData.att_remove("SURFACE");
            }

            propDefaults();
        }

        private void surfaceBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Same flow as the checked branch of isSurfaceChk_CheckedChanged, without testing a
            // checkbox first.
            Main.cfgSet(new object[] { "*SURFACE*", "MODE" }, "PART");
            Main.cfgSet(new object[] { "*SURFACE*", "CALL" }, "SELECT");

            if (SurfaceEditDlg.menu())
            {
                DataItem dataItem = (DataItem)_regionData.att_get("SURFACE");
                if (dataItem == null)
                {
                    dataItem = new DataItem();
                }
                
                Ename sParent = new Ename();
                DtaFilePointer sParentFp = null;

                if (Main.editObj(ref sParent, "SURFACE"))
                {
                    sParentFp = DtaFilePointer.open(DtaType.kNOD, DtaFilePointer.kReadWrite, sParent);
                }

                string bt = ""; Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref bt);
                DataItem totTypeData = sParentFp != null ? sParentFp.get(bt) : null;

                if (totTypeData != null)
                {
                    dataItem.set(new object[] { "TOTAL", "COAT" }, totTypeData);
                    _regionData.att_set("SURFACE", dataItem);
                }
                else
                {
                    _regionData.att_remove("SURFACE");
                }

                if (sParentFp != null)
                {
                    DtaFilePointer.close(ref sParentFp);
                }
            }

            propDefaults();
        }

        private void propDefaults()
		{
			// propDefaults fills the properties tab: article and material labels, area, extents
			// and perimeter, country and label, and the surface line. It then copies the
			// configuration to the REGION edit object.
			m_defaults_is_running = true;
			
			// unit
			lUnit in_unit = lUnit.kMM;
			// Insert unit of the stored data; millimetres when none is stored. All measurements
			// below are converted from it.
			_regionData.att_get( "INSUNIT", ref in_unit );
			
			// regionKeys
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			object[] regKeyArray = new object[ 0 ];
			if( reg != null )
			{
				if( reg.getKeyList( ref regKeyArray ) ) // natürlich Sortieren
				{
					System.Array.Sort( regKeyArray, new AlphanumericComparer() );
				}
			}
			
			// akt Key
			string activeKey = "";
			_regionData.att_get( "BT", ref activeKey );
			if( !CplArray.Contains( regKeyArray, activeKey ) && regKeyArray.Length > 0 )
			{
				activeKey = (string)regKeyArray[ 0 ];
			}
			
			// matKey
			string matKey = "";
			
			DataItem dataItem = _regionData.gen_from_cfg( false );
			// When objKey parts 3 and 4 are equal, the stored ORDER is shown; otherwise the
			// article is looked up from the configuration through objOrderGet.
			string orderType = Main.objKey( dataItem, 3 );
			string orderVersion = Main.objKey( dataItem, 4 );
			if( orderType == orderVersion )
			{
				_regionData.att_get( "ORDER", ref matKey );
			}
			else
			{
				Ath.objOrderGet( ref matKey, dataItem );
			}
			// matKey is reused: once the article label is set, it is overwritten with MAT for the
			// material label further down.
			orderLbl.Text = matKey;
			
			// ---
			
			// definition Kontur
			_regionData.att_get( "MAT", ref matKey );
			
			// select orig
			Vertex2Array vllnElm = new Vertex2Array();
			if( reg != null )
			{
				vllnElm = Main.regionVll( reg );
			}
			
			Vertex2Array vll = new Vertex2Array();
			if( vllnElm != null )
			{
				vll = Main.gVllRegionsPrepare( vllnElm );
				
				Vertex3Array vll3 = Main.gVllRegions( vll, false );
				if( vll3.len() > 0 ) vll = vll3.getVertex2Array( 0 );
			}
			
			// vll selected
			bool canProj = false;
			if( vll.len() > 0 && vllnElm.len() == vll.len() && vllnElm.len() == regKeyArray.Length ) canProj = true;
			
			// statik
			double x_len = 0;
			double y_len = 0;
			double area = 0;
			double total = 0;
			if( canProj )
			{
				// Area from the region statistics, converted to square centimetres by applying the
				// length factor twice. Example: a factor of 0.1 per length unit turns an area of
				// 2500 into 25.
				Main.gRegStatik( vll ).get( "A", ref area );
				
				// unit
				double factor = 1;
				Main.acad_unit_cv( ref factor, in_unit, lUnit.kCM );
				area = area * factor * factor;

                // All contours are appended into one vertex array, so the extents cover the whole
                // region, not just the first contour.
                VertexArray vert = new VertexArray();
                for (int i = 0; i < vll.len(); ++i)
                {
                    vert = vert.append(vll.getVertexArray(i));
                }

				factor = 1;
				Main.acad_unit_cv( ref factor, in_unit, lUnit.kMM );
				x_len = Main.gVlExtmaxX( vert ) * factor;
				y_len = Main.gVlExtmaxY( vert ) * factor;
				
				// total
				factor = 1;
				Main.acad_unit_cv( ref factor, in_unit, lUnit.kCM );
				// The perimeter uses only the first contour's length, converted to centimetres.
				total = (vll.getVertexArray(0)).geomLength() * factor;
			}
			
			// X and Y are stored even when zero (no usable geometry); advDefaults, adminDefaults
			// and the text generator read them back.
			_regionData.att_set( "X", x_len );
			_regionData.att_set( "Y", y_len );
			
			// bez
			string country = "";
			// Falls back to the global _COUNTRY setting when the region has no country, and stores
			// it so later handlers see a value. selectCountry runs under the guard, so
			// countryCb_SelectedIndexChanged does not fire into the store.
			if( !_regionData.att_get( "COUNTRY", ref country ) )
			{
				Main.cfgGet( "_COUNTRY", ref country );
			}
			_regionData.att_set( "COUNTRY", country );
			countryCb.selectCountry( country );
			
			string labelProp = "";
			_regionData.att_get( "LABEL", ref labelProp );
			labelTb.Text = Main.bezGet( labelProp, country );
			
			labelProp = new MatMgr().matLabel( matKey, "-1" );
			matLbl.Text = labelProp;
			
			// area, x, y, total
			string l = "";
			// Precision is 2 decimals for area and perimeter and 1 for width and height.
			Methods.LabelFormatVal( ref l, area, "kFloat", 2, lFormat.kPrec, true );
			areaLbl.Text = l;
			
			l = ""; Methods.LabelFormatVal( ref l, x_len, "kFloat", 1, lFormat.kPrec, true );
			xLbl.Text = l;
			l = ""; Methods.LabelFormatVal( ref l, y_len, "kFloat", 1, lFormat.kPrec, true );
			yLbl.Text = l;
			l = ""; Methods.LabelFormatVal( ref l, total, "kFloat", 2, lFormat.kPrec, true );
			uLbl.Text = l;
			
			// unit Label
			if( canProj )
			{
				mm1Lbl.Text = Main.acad_unit_sh( lUnit.kMM );
				mm2Lbl.Text = Main.acad_unit_sh( lUnit.kMM );
				cm1Lbl.Text = Main.acad_unit_sh( lUnit.kCM );
				cm2Lbl.Text = Main.msgGet( "ATH_DCL_STIK_085", "cm2" );
			}
			else
			{
				mm1Lbl.Text = "";
				mm2Lbl.Text = "";
				cm1Lbl.Text = "";
				cm2Lbl.Text = "";
			}

            // label
            dataItem = _regionData.gen_from_cfg(false);
            dataItem.set("X", x_len);
            dataItem.set("Y", y_len);
            obj_label.Text = canProj ? Main.objLabelHeader(dataItem) : "";

			// ---

	        // surface
	        DataItem surface = (DataItem) _regionData.att_get( "SURFACE" );
	
            Ename sParent = new Ename();
            if (Main.editObj(ref sParent, "SURFACE"))
            {
                DtaFilePointer sParentFp = DtaFilePointer.open(DtaType.kNOD, DtaFilePointer.kReadWrite, sParent);
                DtaFilePointer.close(ref sParentFp);
            }

	        // Standard
	        string bt = "";
            Main.cfgGet( new object[] { "*SURFACE*", "BT" }, ref bt);

	        // With SURFACE present, the label shows code and translated label. The swatch is shown
	        // only if a color can be read at TOTAL/COAT, otherwise it is hidden.
	        if (surface != null)
            {
                string surfaceCode = "";
                surface.get( new object[]{ "TOTAL", "COAT", "NAME" }, ref surfaceCode );

                string surfaceLabel = "";
                surface.get( new object[]{ "TOTAL", "COAT", "LABEL" }, ref surfaceLabel );
                surfaceLabel = Main.bezGet( surfaceLabel );
                surfaceColorPb.Visible = true;

                Cpl_Net.Color color = new Cpl_Net.Color();
                if (surface.get(new object[] {"TOTAL", "COAT"}, ref color))
                {
                    surfaceColorPb.BackColor = color.asColor();
                }
                else
                {
                    surfaceColorPb.Visible = false;
                }

                isSurfaceChk.Checked = true;
                surfaceLbl.Text = surfaceCode + " " + surfaceLabel;
            }
            else
            {
                isSurfaceChk.Checked = false;
                surfaceLbl.Text = "";
                surfaceColorPb.Visible = false;
            }
	        
	        // default
	        Ename region = new Ename();
	        DtaFilePointer regionFp = new DtaFilePointer();
	        // Writes the full configuration into the REGION edit object so it matches what the
	        // dialog shows; advDefaults does the same.
	        if( Main.editObj( ref region, "REGION" ) )
	        {
	            regionFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, region );
	            _regionData.gen_to_obj( _regionData.gen_from_cfg( true ), regionFp );
	            DtaFilePointer.close( ref regionFp );
	        }
			
			m_defaults_is_running = false;
		}

		#region Advance
		
		private void btLstLb_SelectedIndexChanged( object sender, EventArgs e )
		{
			// Switches the active contour when the user selects another list row; the other values
			// computed here are also read in advDefaults.
			if( m_defaults_is_running ) return;
			
			string country = "";
			_regionData.att_get( "COUNTRY", ref country );
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			object[] regKeyArray = new object[ 0 ];
			if( reg != null )
			{
				if( reg.getKeyList( ref regKeyArray ) ) // natürlich Sortieren
				{
					System.Array.Sort( regKeyArray, new AlphanumericComparer() );
				}
			}
			
			string activeKey = "";
			_regionData.att_get( "BT", ref activeKey );
			if( !CplArray.Contains( regKeyArray, activeKey ) && regKeyArray.Length > 0 )
			{
				activeKey = (string)regKeyArray[ 0 ];
			}
			
			DataItem source = athHoleSource();
			string key = "";
			// SOURCE falls back to the first key of athHoleSource when none is stored.
			if( !_regionData.att_get( "SOURCE", ref key ) )
			{
				object[] keyArray = new object[ 0 ];
				if( source.getKeyList( ref keyArray ) ) key = (string)keyArray[ 0 ];
			}
			
			int viewMode = -1;
			_regionData.att_get( "VIEW", ref viewMode );
			
			Vertex2Array vllnElm = new Vertex2Array();
			if( reg != null )
			{
				vllnElm = Main.regionVll( reg );
			}
			
			Vertex2Array vll = new Vertex2Array();
			if( vllnElm != null )
			{
				vll = Main.gVllRegionsPrepare( vllnElm );
				
				Vertex3Array vll3 = Main.gVllRegions( vll, false );
				if( vll3.len() > 0 ) vll = vll3.getVertex2Array( 0 );
			}
			
			// vll selected
			bool canProj = false;
			if( vll.len() > 0 && vllnElm.len() == vll.len() && vllnElm.len() == regKeyArray.Length ) canProj = true;
			
			Point3d mov = Point3d.kOrigin;
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "MOV" }, ref mov );
			
			Vector3d scl = new Vector3d( 1, 1, 1 );
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "SCAL" }, ref scl );
			
			double rot = 0;
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "ROT" }, ref rot );
			
			bool isPolar = false;
			Main.cfgGet( new object[]{ "ATH_MENU", "POLAR" }, ref isPolar );
			
			int idx = btLstLb.SelectedIndex;
			
			string bt = "";
			// The list was filled in sorted key order by advDefaults, so the selected index
			// addresses the same sorted regKeyArray; with no keys bt stays empty.
			if( regKeyArray.Length > 0 ) bt = (string)regKeyArray[ idx ];
			
			// Only a real change of contour is stored. The new contour's SOURCE comes from its
			// GEN/TYPE entry, DWG when it has none, so the source combo follows the selection.
			if( bt != activeKey )
			{
				// vorg DWG
				key = "DWG";
				
				// source type
				reg.get( new object[]{ bt, "GEN", "TYPE" }, ref key );
				_regionData.att_set( "SOURCE", key );
				
				_regionData.att_set( "BT", bt.Length > 0 ? bt : null );
				
				defaults0(); advDefaults();
			}
		}
		
		private void addContextMenu_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// null it
			string key = "1";
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			if( reg == null )
			{
				reg = new DataItem();
			}
			
			// max key
			object[] keyArray = new object[ 0 ];
			if( reg.getKeyList( ref keyArray ) && keyArray.Length > 0 )
			{
				System.Array.Sort( keyArray, new AlphanumericComparer() );
                // The last key after alphanumeric sorting is taken as the highest and converted
                // with Convert.ToInt32, so keys must be integer strings. Example: keys "1", "2",
                // "10" give the new key "11".
                key = (Convert.ToInt32(keyArray[keyArray.Length - 1]) + 1).ToString();
			}
			
			Point3d mov = Point3d.kOrigin;
			// Default placement for a new contour: origin offset, scale (1,1,1) and rotation 0,
			// each written only if the key has no such value yet.
			if( !reg.get( new object[]{ key, "MOV" }, ref mov ) )
			{
				reg.set( new object[]{ key, "MOV" }, mov );
			}
			
			Vector3d scl = new Vector3d( 1, 1, 1 );
			if( !reg.get( new object[]{ key, "SCAL" }, ref scl ) )
			{
				reg.set( new object[]{ key, "SCAL" }, scl );
			}
			
			double rot = 0;
			if( !reg.get( new object[]{ key, "ROT" }, ref rot ) )
			{
				reg.set( new object[]{ key, "ROT" }, rot );
			}
			
			_regionData.att_set( "REG", reg );
			
			// The new contour becomes the active one, so the following refresh selects it in the
			// list.
			_regionData.att_set( "BT", key.Length > 0 ? key : null );
			
			defaults0(); advDefaults();
		}
		
		private void remContextMenu_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			// RegionKeys
			object[] keyArray = new object[ 0 ];
			// Keys are taken in the order getKeyList returns them; they are not sorted here.
			if( reg != null ) reg.getKeyList( ref keyArray );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			string nextKey = "";
			// Picks the contour to activate after removal: the next key, or the previous one when
			// the removed key is last, or none when it was the only key. Example: keys [1,2,3] and
			// removing 3 activates 2; removing 1 activates 2.
			if( CplArray.Contains( keyArray, key ) )
			{
				int idx = CplArray.IndexOf( keyArray, key );
				if( keyArray.Length == 1 )
				{
					nextKey = "";
				}
				else if( idx != keyArray.Length - 1 )
				{
					nextKey = (string)keyArray[ idx + 1 ];
				}
				else
				{
					nextKey = (string)keyArray[ idx - 1 ];
				}
			}
			
			string type = "DWG";
			// The source type of the next contour is read before the removal; DWG when it has
			// none.
			if( nextKey.Length > 0 ) reg.get( new object[]{ nextKey, "GEN",  "TYPE" }, ref type );
			
			// The active key's entry is set to null in REG and the changed REG is stored back.
			reg.set( key, (object)null );
			
			_regionData.att_set( "REG", reg );
			
			// next Source
			if( nextKey.Length > 0 ) _regionData.att_set( "SOURCE", type );
			
			// next BT
			_regionData.att_set( "BT", nextKey.Length > 0 ? nextKey : null );
			
			defaults0(); advDefaults();
		}
		
		private void sourceCb_SelectedIndexChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			// old source
			string source = "";
			_regionData.att_get( "SOURCE", ref source );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			// n-Source
			int idx = sourceCb.SelectedIndex;
			
			DataItem holeSources = athHoleSource();
			object[] sourceArray = new object[ 0 ];
			holeSources.getKeyList( ref sourceArray );
			
			// collect data for key
			string value = (string)sourceArray[ idx ];
			
			if( value != source )
			{
				// SOURCE is stored before the sub-dialog opens, so it keeps the new value even
				// when that dialog is cancelled.
				_regionData.att_set( "SOURCE", value );
				
				if( "OUTLINE" == value )
				{
					// new
					DataItem defaults = new DataItem();
					// An outline starts from fresh defaults with EXPL set to 1. On acceptance the
					// generator parameters are reduced by objGenReduce, stored as the contour's
					// GEN, and its scale is reset to (1,1,1).
					Main.OutlineInit( ref defaults );
					Main.cfgSet( new object[]{ "*OUTL*", "EXPL" }, 1 );
					
					if( Dlg.dlOutline( new DlgEnv() ) == 1 )
					{
						// args from dcl
						DataItem parm = Main.cfgGet( "*OUTL*" );
						// generate the outline
						Main.objGenReduce( ref parm );
						
						reg.set( new object[]{ key, "GEN" }, parm );
						// set the scale -> lUmrechnung
						reg.set( new object[]{ key, "SCAL" }, new Vector3d( 1, 1, 1 ) );

						_regionData.att_set( "REG", reg );
						
						defaults0(); advDefaults();
					}
				}
				
				else if( "DRILL" == value )
				{
					// A drill contour is generated in view 1; the same VIEW value is set on the
					// stored parameters after drillGen.
					Main.drillInit();
					Main.cfgSet( new object[]{ "*HZ_DRILL*", "VIEW" }, 1 );
					
					DrillDlg dlF = new DrillDlg();
					dlF.ShowDialog( this );
					if( dlF.m_ret == 1 )
					{
						DataItem parm = Main.drillGen( Main.cfgGet( "*HZ_DRILL*" ) );
						parm.set( "VIEW", 1 ); // obere Planfläche
						
						reg.set( new object[]{ key, "GEN" }, parm );

                        _regionData.att_set( "REG", reg );
						
						defaults0(); advDefaults();
					}
				}
				
				// DWG Session würde so gar nicht
				else
				{
					// Any other source (DWG) cannot be edited here; return code 5 tells the caller
					// to pick contours from the drawing.
					m_ret = 5;
					
					Close();
				}
			}
		}
		
		private void detailsBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string source = "";
			_regionData.att_get( "SOURCE", ref source );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			if( "OUTLINE" == source )
			{
				// Existing outline parameters fill in what the stored *OUTL* configuration lacks
				// (kReplaceMissing), so the dialog opens with this contour's values.
				DataItem genKey = reg.get( new object[]{ key, "GEN" } );
				
				DataItem defaults = Main.cfgGet( "*OUTL*" );
				if( defaults != null )
				{
					defaults.mergeFrom( genKey, MergeMode.kReplaceMissing );
				}
				Main.cfgSet( "*OUTL*", defaults );
				
				if( Dlg.dlOutline( new DlgEnv() ) == 1 )
				{
					genKey = Main.cfgGet( "*OUTL*" );
					
					// range
					int range = -1;
					Main.cfgGet( new object[]{ "*OUTL*", "RANGE" }, ref range );
					
					// generate the outline
					Main.objGenReduce( ref genKey );
					
					reg.set( new object[]{ key, "GEN" }, genKey );

					_regionData.att_set( "REG", reg );
					
					defaults0(); advDefaults();
				}
			}
			
			else if( "DRILL" == source )
			{
				// The stored drill parameters are regenerated and put into *HZ_DRILL* with VIEW 1
				// before the drill dialog opens; on acceptance they are regenerated again and
				// stored as GEN.
				Main.drillInit();
				
				DataItem genKey = reg.get( new object[]{ key, "GEN" } );
				genKey = Main.drillGen( genKey );
				
				Main.cfgSet( "*HZ_DRILL*", genKey );
				Main.cfgSet( new object[]{ "*HZ_DRILL*", "VIEW" }, 1 ); // Bohr_draufs
				
				Main.drillInit();
				
				DrillDlg dlF = new DrillDlg();
				dlF.ShowDialog( this );
				if( dlF.m_ret == 1 )
				{
					genKey = Main.drillGen( Main.cfgGet( "*HZ_DRILL*" ) );
					genKey.set( "VIEW", 1 );
					
					reg.set( new object[]{ key, "GEN" }, genKey );
					
					_regionData.att_set( "REG", reg );

					defaults0(); advDefaults();
				}
			}
			
			else
			{
				// For DWG contours the dialog closes: code 5 to edit the active contour in the
				// drawing, code 2 to create a new one when no contour exists.
				if( key.Length > 0 )
				{
					m_ret = 5;
					
					Close();
				}
				else
				{
					m_ret = 2;
					
					Close();
				}
			}
		}
		
		private void xyRadio_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// XY mode is stored by setting POLAR to null and polar mode by setting it to 1;
			// advDefaults then relabels and reformats the two offset boxes.
			Main.cfgSet( new object[]{ "ATH_MENU", "POLAR" }, (bool?)null );
			
			advDefaults();
		}
		
		private void polarRadio_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// Stores polar mode; see xyRadio_CheckedChanged.
			Main.cfgSet( new object[]{ "ATH_MENU", "POLAR" }, 1 );
			
			advDefaults();
		}
		
		private void dxTb_Validating( object sender, CancelEventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			bool isPolar = false;
			Main.cfgGet( new object[]{ "ATH_MENU", "POLAR" }, ref isPolar );
			
			Point3d mov = Point3d.kOrigin;
			if( key.Length > 0 ) reg.get( new object[]{ key, "MOV" }, ref mov );
			
			// In polar mode dxTb holds the distance: the stored angle is kept and the point is
			// rebuilt by Main.polar with the new length. In XY mode only x changes. Example: mov
			// (3,4,0) and 7 entered gives (7,4,0).
			if( isPolar )
			{
				double l = Point3d.kOrigin.distanceTo( mov );
				double w = Main.angle( Point3d.kOrigin, mov );
				
				double x = l;
				dxTb.getVal( ref x );
				mov = Main.polar( Point3d.kOrigin, w, x );
			}
			else
			{
				double x = mov.x;
				dxTb.getVal( ref x );
				mov = new Point3d( x, mov.y, mov.z );
			}
			
			reg.set( new object[]{ key, "MOV" }, mov );
			
			_regionData.att_set( "REG", reg );
			
			defaults0(); advDefaults();
		}
		
		private void dyTb_Validating( object sender, CancelEventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			bool isPolar = false;
			Main.cfgGet( new object[]{ "ATH_MENU", "POLAR" }, ref isPolar );
			
			Point3d mov = Point3d.kOrigin;
			if( key.Length > 0 ) reg.get( new object[]{ key, "MOV" }, ref mov );
			
			// In polar mode dyTb holds the angle: the distance is kept and only the direction
			// changes. In XY mode only y is replaced, with x and z unchanged.
			if( isPolar )
			{
				double l = Point3d.kOrigin.distanceTo( mov );
				double w = Main.angle( Point3d.kOrigin, mov );
				
				double y = w;
				dyTb.getVal( ref y );
				mov = Main.polar( Point3d.kOrigin, y, l );
			}
			else
			{
				double y = mov.y;
				dyTb.getVal( ref y );
				mov = new Point3d( mov.x, y, mov.z );
			}
			
			reg.set( new object[]{ key, "MOV" }, mov );
			
			_regionData.att_set( "REG", reg );
			
			defaults0(); advDefaults();
		}
		
		private void rotTb_Validating( object sender, CancelEventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			double rot = 0;
			if( key.Length > 0 ) reg.get( new object[]{ key, "ROT" }, ref rot );
			
			// The rotation is stored as read from the angle box; the refresh redraws the preview
			// with it.
			rotTb.getVal( ref rot );
			
			reg.set( new object[]{ key, "ROT" }, rot );
			
			_regionData.att_set( "REG", reg );
			
			defaults0(); advDefaults();
		}
		
		private void mirxChk_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			
			Vector3d scl = new Vector3d( 1, 1, 1 );
			if( key.Length > 0 ) reg.get( new object[]{ key, "SCAL" }, ref scl );
			
			// Mirroring sets the x scale to -1 or 1, so any other magnitude is dropped. Example:
			// scale (2,1,1) with the box checked becomes (-1,1,1).
			scl = new Vector3d( mirxChk.Checked ? -1 : 1, scl.y, scl.z );
			
			reg.set( new object[]{ key, "SCAL" }, scl );
			
			_regionData.att_set( "REG", reg );
			
			defaults0(); advDefaults();
		}
		
		private void miryChk_CheckedChanged( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			
			string key = "";
			_regionData.att_get( "BT", ref key );

            Vector3d scl = new Vector3d(1, 1, 1);
			if( key.Length > 0 ) reg.get( new object[]{ key, "SCAL" }, ref scl );
			
			// Same as mirxChk_CheckedChanged for the y component of the scale.
			double y = miryChk.Checked ? -1 : 1;
			scl = new Vector3d( scl.x, y, scl.z );
			
			reg.set( new object[]{ key, "SCAL" }, scl );
			
			_regionData.att_set( "REG", reg );
			
			defaults0(); advDefaults();
		}
		
		private void advDefaults()
		{
			// advDefaults fills the advanced tab: source combo, contour list, offset, rotation and
			// mirror values of the active contour, and the error line. It also stores the
			// normalized SOURCE, BT, X and Y.
			m_defaults_is_running = true;
			
			// unit
			lUnit sUnit = lUnit.kMM;
			_regionData.att_get( "INSUNIT", ref sUnit );
			
			// country
			string country = "";
			_regionData.att_get( "COUNTRY", ref country );
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			object[] regKeyArray = new object[ 0 ];
			if( reg != null )
			{
				if( reg.getKeyList( ref regKeyArray ) ) // natürlich Sortieren
				{
					System.Array.Sort( regKeyArray, new AlphanumericComparer() );
				}
			}
			
			string activeKey = "";
			_regionData.att_get( "BT", ref activeKey );
			if( !CplArray.Contains( regKeyArray, activeKey ) && regKeyArray.Length > 0 )
			{
				activeKey = (string)regKeyArray[ 0 ];
			}
			
			// source
			DataItem holeSources = athHoleSource();
			
			string source = "";
			if( !_regionData.att_get( "SOURCE", ref source ) )
			{
				object[] sourceArray = new object[ 0 ];
				if( holeSources.getKeyList( ref sourceArray ) ) source = (string)sourceArray[ 0 ];
			}
			
			// view
			int viewMode = -1;
			_regionData.att_get( "VIEW", ref viewMode );
			
			Vertex2Array vllnElm = new Vertex2Array();
			if( reg != null )
			{
				vllnElm = Main.regionVll( reg );
			}
			
			Vertex2Array vll = new Vertex2Array();
			if( vllnElm != null )
			{
				vll = Main.gVllRegionsPrepare( vllnElm );
				
				Vertex3Array vll3 = Main.gVllRegions( vll, false );
				if( vll3.len() > 0 ) vll = vll3.getVertex2Array( 0 );
			}
			
			// vll selected
			bool canProj = false;
			if( vll.len() > 0 && vllnElm.len() == vll.len() && vllnElm.len() == regKeyArray.Length ) canProj = true;
			
			// statik
			double x_len = 0;
			double y_len = 0;
			if( canProj )
			{
				VertexArray vert = new VertexArray();
			    for (int i = 0; i < vll.len(); ++i)
			    {
			        vert = vert.append(vll.getVertexArray(i));
			    }

                double factor = 1;
				Main.acad_unit_cv( ref factor, sUnit, lUnit.kMM );
				// Extents over all contours in millimetres, the same way propDefaults computes
				// them.
				x_len = Main.gVlExtmaxX( vert ) * factor;
				y_len = Main.gVlExtmaxY( vert ) * factor;
			}
			
			Point3d mov = Point3d.kOrigin;
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "MOV" }, ref mov );
			
			Vector3d scl = new Vector3d( 1, 1, 1 );
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "SCAL" }, ref scl );
			
			double rot = 0;
			if( activeKey.Length > 0 ) reg.get( new object[]{ activeKey, "ROT" }, ref rot );
			
			bool isPolar = false;
			Main.cfgGet( new object[]{ "ATH_MENU", "POLAR" }, ref isPolar );
			
			// Normalized values are written back so handlers that read SOURCE and BT directly see
			// the same fallback choices made here.
			_regionData.att_set( "SOURCE", source );
			_regionData.att_set( "BT", activeKey );
			_regionData.att_set( "X", x_len );
			_regionData.att_set( "Y", y_len );
			
			// add source
			sourceCb.addDataItemValues( holeSources );
			sourceCb.selectDataItemKey( source, holeSources );
			
			// add region
			btLstLb.Items.Clear();
			// Rebuilt in sorted key order with one description per contour's GEN data, which keeps
			// list index i equal to regKeyArray[i].
			for( int i = 0; i < regKeyArray.Length; ++i ) 
			{
				string desc = HoleDlg.outlLabel( reg.get( new object[]{ regKeyArray[ i ], "GEN" } ) );
				
				btLstLb.Insert( i, desc, true );
			}
			
			// Source, details and all position controls are editable only in view 0; other views
			// show the values read-only.
			foreach( Control c in new Control[]{ sourceCb, detailsBtn, xyRadio, polarRadio, dxTb, dyTb, rotTb, mirxChk, miryChk } )
			{
				c.Enabled = viewMode == 0;
			}
			
			if( regKeyArray.Length > 0 )
			{
				if( CplArray.Contains( regKeyArray, activeKey ) )
				{
					// Selecting the row while the guard is set keeps btLstLb_SelectedIndexChanged
					// from running.
					btLstLb.SelectedIndex = CplArray.IndexOf( regKeyArray, activeKey );
				}
				// With contours present, Remove, the details button and the position group are
				// enabled, even outside view 0.
				remContextMenu.Enabled = true;
				detailsBtn.Enabled = true;
				groupBox1.Enabled = true;
			}
			else
			{
				remContextMenu.Enabled = false;
				sourceCb.Enabled = false;
				detailsBtn.Enabled = false;
				groupBox1.Enabled = false;
			}
			
			// label
			DataItem dataItem = _regionData.gen_from_cfg( false );
			if( _regionData.att_get( "X", ref x_len ) )
			{
				dataItem.set( "X", x_len );
			}
			if( _regionData.att_get( "Y", ref y_len ) )
			{
				dataItem.set( "Y", y_len );
			}
			
			obj_label.Text = canProj ? Main.objLabelHeader( dataItem ) : "";
			
			// error
			if( activeKey.Length == 0 )
			{
				errorMsg2.Visible = true;
				errorMsg2.Text = Main.msgGet( "ATH_OBJ_149", "Keine Konturen" );
				btn_OK.Enabled = false;
				athFavoritCtrl1.SaveBtn.Enabled = false;
			}
			else if( activeKey.Length > 0 && !canProj )
			{
				errorMsg2.Visible = true;
				errorMsg2.Text = Main.msgGet( "ATH_OBJ_148", "Keine Region" );
				btn_OK.Enabled = false;
				athFavoritCtrl1.SaveBtn.Enabled = false;
			}
			else
			{
				errorMsg2.Visible = false;
				errorMsg2.Text = "";
				btn_OK.Enabled = true;
				athFavoritCtrl1.SaveBtn.Enabled = true;
			}
			
			// DE / EN
			tDxLbl.Text = isPolar ? "--" : "X";
			tDyLbl.Text = isPolar ? "<" : "Y";
			
			lUnit in_unit = Main.acad_insunit();
			
			double x0 = 0, y0 = 0;
			// Distance and angle of the offset from the origin, shown when polar mode is active.
			if( mov != null ) // Init bei Erstaufruf
			{
				x0 = Point3d.kOrigin.distanceTo( mov );
				y0 = Main.angle( Point3d.kOrigin, mov );
			}
			
			// prop
			cplEditProp editFlags = new cplEditProp();
			editFlags.format = (lFormat)getFormat();
			editFlags.flag = (int)( cplTextBox.flags.kEntRO | cplTextBox.flags.kNeg );
			// Polar mode shows the distance in dxTb and the angle in dyTb with one decimal; XY
			// mode shows both coordinates as floats with two decimals. Only dyTb's format changes,
			// because dxTb is a length in both modes.
			if( isPolar )
			{
				polarRadio.Checked = true;
				xyRadio.Checked = false;
				
				// Stored lengths are converted to the current insert unit before display.
				Main.acad_unit_cv( ref x0, in_unit );
				dxTb.setVal( x0 );
				
				editFlags.type = cplTextBox.type.kAngle;
				editFlags.prec = 1;
				
				dyTb.setEditFlags( editFlags );
				
				dyTb.setVal( y0 );
			}
			else
			{
				// Both radios sit in gb4, so checking xyRadio last leaves it as the checked one;
				// the guard keeps both handlers quiet.
				polarRadio.Checked = true;
				xyRadio.Checked = true;
				
				double x = mov.x;
				Main.acad_unit_cv( ref x, in_unit );
				dxTb.setVal( x );
				
				editFlags.type = cplTextBox.type.kFloat;
				editFlags.prec = 2;
				
				dyTb.setEditFlags( editFlags );
				
				double y = mov.y;
				Main.acad_unit_cv( ref y, in_unit );
				dyTb.setVal( y );
			}
			
			rotTb.setVal( rot );
			
			// Mirror boxes follow the sign of the stored scale components.
			mirxChk.Checked = scl.x < 0;
			miryChk.Checked = scl.y < 0;
			
			// update
			Ename region = new Ename();
			DtaFilePointer regionFp = new DtaFilePointer();
			if( Main.editObj( ref region, "REGION" ) )
			{
				regionFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, region );
				_regionData.gen_to_obj( _regionData.gen_from_cfg( true ), regionFp );
				DtaFilePointer.close( ref regionFp );
			}
			
			m_defaults_is_running = false;
		}
		#endregion
		
		#region Admin
		
		private void restoreBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			int ret = 0;
			// ObjRestore reports its result as a number: 1 means a stored region was fetched, 2
			// means reset.
			ret = LspDlg.ObjRestore( "REGION", 1, Handle.ToInt64() );
			
			// Holen
			if( ret == 1 )
			{
				Ename region = new Ename();
				DtaFilePointer regionFp = new DtaFilePointer();
				if( Main.editObj( ref region, "REGION" ) )
				{
					regionFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, region );
					// After a fetch, the data is loaded from the REGION edit object, then init()
					// runs before the refresh.
					_regionData.gen_from_obj( regionFp );
					DtaFilePointer.close( ref regionFp );
				}
				
				_regionData.init();
				
				defaults0();
				adminDefaults();
			}
			
			// Reset
			else if( ret == 2 )
			{
				// On reset the store is reinitialized and the dialog closes with code 3.
				_regionData.init();
				m_ret = 3;
				
				Close();
			}
		}
		
		private void saveBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
            // update default region
            Ename region = new Ename();
            DtaFilePointer regionFp = null;
            if (Main.editObj(ref region, "REGION"))
            {
                // The current configuration is written into the REGION edit object before the save
                // dialog, so what is saved matches the dialog.
                regionFp = DtaFilePointer.open(DtaType.kNOD, DtaFilePointer.kReadWrite, region);
                _regionData.gen_to_obj(_regionData.gen_from_cfg(true), regionFp);
            }

            if (LspDlg.ObjSave("REGION", Handle.ToInt64()))
            {
                // After a successful save the store is reloaded from the edit object before the
                // admin tab is refreshed. The pointer is closed afterwards whether or not the save
                // succeeded.
                if (regionFp != null) _regionData.gen_from_obj(regionFp);

                adminDefaults();
            }

            if (regionFp != null)
            {
                DtaFilePointer.close(ref regionFp);
            }
		}
		
		private void objectBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// Return code 3 tells the caller to pick an existing object after Close, the same code
			// restoreBtn_Click uses on reset.
			m_ret = 3;
			
			Close();
		}
		
		private void presetBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			DataItem data = _regionData.gen_from_cfg( false );
			// INSUNIT is removed from the preset, so later presets do not carry this region's
			// insert unit.
			data.set( "INSUNIT", (lUnit?)null );
			
			Ath.ObjPresetSave( "REGION", data );
			
			adminDefaults();
		}
		
		private void presetRemBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
			// A confirmation appears only when ObjPresetRem returns 1; the admin tab is refreshed
			// in any case so presetRemBtn reflects the remaining presets.
			if( Ath.ObjPresetRem( "REGION" ) == 1 )
			{
				MessageBox.Show( Main.msgGet( "ATH_HLBZ_061", "Materialkontur" ) + "\n" + Main.msgGet( "ATH_ELEM_049", "Voreinstellungen entfernt" ), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
			}
			
			adminDefaults();
		}
		
		private void resetBtn_Click( object sender, EventArgs e )
		{
			if( m_defaults_is_running ) return;
			
            Ename region = new Ename();
            DtaFilePointer regionFp = null;
            // Overwrites the REGION edit object with an item holding only TYPE = REGION under the
            // empty key, then resets the store's attributes and refreshes.
            if (Main.editObj(ref region, "REGION"))
            {
                regionFp = DtaFilePointer.open(DtaType.kNOD, DtaFilePointer.kReadWrite, region);
                DataItem data = new DataItem();
                data.set(new object[] {"", "TYPE"}, "REGION");
                regionFp.set(null, data);
                DtaFilePointer.close(ref regionFp);
            }
			_regionData.att_reset();
			
			defaults0();
			adminDefaults();
		}
		
		private void adminDefaults()
		{
			// adminDefaults fills the admin tab: name, folder, label and article of the REGION
			// edit object, plus the enable state of save, object, preset-removal and OK.
			m_defaults_is_running = true;
			
			DataItem reg = (DataItem)_regionData.att_get( "REG" );
			object[] keyArray = new object[ 0 ];
			if( reg != null )
			{
				if( reg.getKeyList( ref keyArray ) ) // natürlich Sortieren
				{
					System.Array.Sort( keyArray, new AlphanumericComparer() );
				}
			}
			
			string key = "";
			_regionData.att_get( "BT", ref key );
			if( !CplArray.Contains( keyArray, key ) && keyArray.Length > 0 )
			{
				key = (string)keyArray[ 0 ];
			}
			
			// regionKeys
			Vertex2Array vllnElm = new Vertex2Array();
			if( reg != null )
			{
				vllnElm = Main.regionVll( reg );
			}
			
			Vertex2Array vll = new Vertex2Array();
			if( vllnElm != null )
			{
				vll = Main.gVllRegionsPrepare( vllnElm );
				
				Vertex3Array vll3 = Main.gVllRegions( vll, false );
				if( vll3.len() > 0 ) vll = vll3.getVertex2Array( 0 );
			}
			
			// vll selected
			bool canProj = false;
			if( vll.len() > 0 && vllnElm.len() == vll.len() && vllnElm.len() == keyArray.Length ) canProj = true;
			
			// orig
			Ename orig = new Ename();
			_regionData.att_get( "ORIG", ref orig );
			
			// reg
			Ename region = new Ename();
			DtaFilePointer regionFp = new DtaFilePointer();
			if( Main.editObj( ref region, "REGION" ) )
			{
				regionFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, region );
			}
			
			// regionProj
			Ename regionProj = new Ename();
			DtaFilePointer regionProjFp = new DtaFilePointer();
			// If the edit object refers to a linked object under ""/OBJ, that object is opened and
			// closed again after the labels are set.
			if( regionFp.get( new object[]{ "", "OBJ" }, ref regionProj ) )
			{
				regionProjFp = DtaFilePointer.open( DtaType.kNOD, DtaFilePointer.kReadWrite, regionProj );
			}
			
			// labelProp
			string labelProp = "";
			_regionData.att_get( "LABEL", ref labelProp );
			
			// The label is shown with country "-1", as the material label in propDefaults is.
			labelLbl.Text = Main.bezGet( labelProp, "-1" );
			
			// matKey
			string matKey = "";
			
			DataItem dataItem = _regionData.gen_from_cfg( false );
			string orderType = Main.objKey( dataItem, 3 );
			string orderVersion = Main.objKey( dataItem, 4 );
			if( orderType == orderVersion )
			{
				_regionData.att_get( "ORDER", ref matKey );
			}
			else
			{
				Ath.objOrderGet( ref matKey, dataItem );
			}
			order2Lbl.Text = matKey;
			
			// nameLbl
			nameLbl.setTxt( regionFp );
			folderLbl.setTxt( regionFp );
			
			DtaFilePointer.close( ref regionProjFp );
			
			// Reset
			if( key.Length == 0 )
			{
				nameLbl.Text = "";
				folderLbl.Text = "";
				labelLbl.Text = "";
				order2Lbl.Text = "";
			}

			// statik
			double x_len = 0;
			if( _regionData.att_get( "X", ref x_len ) )
			{
				dataItem.set( "X", x_len );
			}
			
			double y_len = 0;
			if( _regionData.att_get( "Y", ref y_len ) )
			{
				dataItem.set( "Y", y_len );
			}

			obj_label.Text = canProj ? Main.objLabelHeader( dataItem ) : "";
			
			// ---
			saveBtn.Enabled = canProj;
			objectBtn.Enabled = !isSubDlg();
			
			// presetRemBtn
			object[] gen_list = new object[ 0 ];
			Main.cfgDir( new object[]{ "*ATH_OBJ_PROP*", "*REGION*" }, ref gen_list );
			presetRemBtn.Enabled = ( gen_list.Length > 0 );
			
			btn_OK.Enabled = canProj;

			DtaFilePointer.close( ref regionFp );

			m_defaults_is_running = false;
		}
		#endregion

		#region shared methods

		/**
		* Außenkontur, Bohrung, neue Session(?)
		*/
		private DataItem athHoleSource()
		{
			// Sources in key order OUTLINE, DRILL, DWG; the source combo and the SOURCE fallbacks
			// depend on this order.
			DataItem source = new DataItem();
			source.set( "OUTLINE", Main.msgGet( "ATH_MAT018", "Kontur" ) );
			source.set( "DRILL", Main.msgGet( "ATH_MAT023", "Bohrung" ) );
			source.set( "DWG", Main.msgGet( "ATH_SHEET_075", "Eingabe" ) );
			
			// Bei zusammengefasst macht es kein Sinn
			if( isSubDlg() )
			{
				// In a sub-dialog DWG is set to null and a stored SOURCE of DWG is removed. This
				// changes _regionData as a side effect, and the fallbacks then choose the first
				// remaining source.
				source.set( "DWG", (string)null );
				string typeSource = "";
				_regionData.att_get( "SOURCE", ref typeSource );
				if( typeSource == "DWG" )
				{
					_regionData.att_remove( "SOURCE" );
				}
			}
			
			return source;
		}
		#endregion
		
		#region Control Events From Ath

		private void athFavoritCtrl1_RestoreBtn_Click_2( object sender, EventArgs e )
		{
			string tabMode = "";
			_regionData.att_get( "MODE", ref tabMode );
			
			// After a favorite is restored, the view and preview are refreshed, then the tab given
			// by MODE. When MODE is empty or unknown all three tab refreshes run, so every tab
			// shows the restored values.
			defaults0();
			
			if( tabMode == "PROP" ) propDefaults();
			else if( tabMode == "ADV" ) advDefaults();
			else if( tabMode == "ADMIN" ) adminDefaults();
			// bei neuen Objekten ist es NULL
			else
			{
				propDefaults();
				advDefaults();
				adminDefaults();
			}
		}

		#endregion

		#region designer

        protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container before the base form releases its own
			// resources.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/**
		* Required method for Designer support - do not modify
		* the contents of this method with the code editor.
		*/
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionDlg));
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.view32Btn = new System.Windows.Forms.RadioButton();
            this.view2Btn = new System.Windows.Forms.RadioButton();
            this.view34Btn = new System.Windows.Forms.RadioButton();
            this.view3Btn = new System.Windows.Forms.RadioButton();
            this.view33Btn = new System.Windows.Forms.RadioButton();
            this.view0Btn = new System.Windows.Forms.RadioButton();
            this.view1Btn = new System.Windows.Forms.RadioButton();
            this.propTab = new System.Windows.Forms.TabPage();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.surfaceColorPb = new System.Windows.Forms.PictureBox();
            this.isSurfaceChk = new System.Windows.Forms.CheckBox();
            this.surfaceBtn = new System.Windows.Forms.Button();
            this.surfaceLbl = new System.Windows.Forms.Label();
            this.cm1Lbl = new System.Windows.Forms.Label();
            this.cm2Lbl = new System.Windows.Forms.Label();
            this.mm1Lbl = new System.Windows.Forms.Label();
            this.mm2Lbl = new System.Windows.Forms.Label();
            this.uLbl = new System.Windows.Forms.Label();
            this.lbl4 = new System.Windows.Forms.Label();
            this.areaLbl = new System.Windows.Forms.Label();
            this.lbl3 = new System.Windows.Forms.Label();
            this.xLbl = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.labelEditBtn = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.yLbl = new System.Windows.Forms.Label();
            this.bezLbl = new System.Windows.Forms.Label();
            this.lbl2 = new System.Windows.Forms.Label();
            this.labelTb = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.countryCb = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.orderLbl = new System.Windows.Forms.Label();
            this.matEditBtn = new System.Windows.Forms.Button();
            this.orderEditBtn = new System.Windows.Forms.Button();
            this.matLbl = new System.Windows.Forms.Label();
            this.errorMsg1 = new QuavaNorSharp.Controls.CplErrorMsg();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb7 = new System.Windows.Forms.GroupBox();
            this.fLbl = new System.Windows.Forms.Label();
            this.nameLbl = new QuavaNorSharp.Controls.CplNameLabel();
            this.order2Lbl = new System.Windows.Forms.Label();
            this.labelLbl = new System.Windows.Forms.Label();
            this.folderLbl = new QuavaNorSharp.Controls.CplProdSysLabel();
            this.oLbl = new System.Windows.Forms.Label();
            this.lLbl = new System.Windows.Forms.Label();
            this.nLbl = new System.Windows.Forms.Label();
            this.presetBtn = new System.Windows.Forms.Button();
            this.objectBtn = new System.Windows.Forms.Button();
            this.saveBtn = new System.Windows.Forms.Button();
            this.restoreBtn = new System.Windows.Forms.Button();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.advTab = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.miryChk = new System.Windows.Forms.CheckBox();
            this.mirxChk = new System.Windows.Forms.CheckBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.tDyLbl = new System.Windows.Forms.Label();
            this.tDxLbl = new System.Windows.Forms.Label();
            this.dyTb = new QuavaNorSharp.Controls.cplTextBox();
            this.dxTb = new QuavaNorSharp.Controls.cplTextBox();
            this.xyRadio = new System.Windows.Forms.RadioButton();
            this.polarRadio = new System.Windows.Forms.RadioButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.rotTb = new QuavaNorSharp.Controls.cplTextBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.errorMsg2 = new QuavaNorSharp.Controls.CplErrorMsg();
            this.detailsBtn = new System.Windows.Forms.Button();
            this.sourceCb = new QuavaNorSharp.Controls.CplComboBox();
            this.btLstLb = new QuavaNorSharp.Controls.CplListbox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.remContextMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.hatchBtn = new QuavaNorSharp.Controls.CplHatchButton();
            this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.layerBtn = new QuavaNorSharp.Controls.CplLayerButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.auxChk = new System.Windows.Forms.CheckBox();
            this.hidChk = new System.Windows.Forms.CheckBox();
            this.cenChk = new System.Windows.Forms.CheckBox();
            this.sRadio = new System.Windows.Forms.RadioButton();
            this.fRadio = new System.Windows.Forms.RadioButton();
            this.kRadio = new System.Windows.Forms.RadioButton();
            this.objInsBtn = new System.Windows.Forms.Button();
            this.obj_label = new QuavaNorSharp.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.newBtn = new System.Windows.Forms.Button();
            this.infoTxtView = new QuavaNorSharp.Controls.CplErrorMsg();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.propTab.SuspendLayout();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.surfaceColorPb)).BeginInit();
            this.adminTab.SuspendLayout();
            this.gb7.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.advTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(1066, 976);
            this.panel4.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(99, 86);
            this.imgDp.Margin = new System.Windows.Forms.Padding(6);
            this.imgDp.MinimumSize = new System.Drawing.Size(666, 562);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(666, 562);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // view32Btn
            // 
            this.view32Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view32Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
            this.view32Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view32Btn.Location = new System.Drawing.Point(18, 322);
            this.view32Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view32Btn.Name = "view32Btn";
            this.view32Btn.Size = new System.Drawing.Size(73, 74);
            this.view32Btn.TabIndex = 5;
            this.view32Btn.UseVisualStyleBackColor = true;
            this.view32Btn.Click += new System.EventHandler(this.view32Btn_Click);
            // 
            // view2Btn
            // 
            this.view2Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view2Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
            this.view2Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view2Btn.Location = new System.Drawing.Point(18, 410);
            this.view2Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view2Btn.Name = "view2Btn";
            this.view2Btn.Size = new System.Drawing.Size(73, 74);
            this.view2Btn.TabIndex = 6;
            this.view2Btn.UseVisualStyleBackColor = true;
            this.view2Btn.Click += new System.EventHandler(this.view2Btn_Click);
            // 
            // view34Btn
            // 
            this.view34Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view34Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
            this.view34Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view34Btn.Location = new System.Drawing.Point(18, 494);
            this.view34Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view34Btn.Name = "view34Btn";
            this.view34Btn.Size = new System.Drawing.Size(73, 74);
            this.view34Btn.TabIndex = 7;
            this.view34Btn.UseVisualStyleBackColor = true;
            this.view34Btn.Click += new System.EventHandler(this.view34Btn_Click);
            // 
            // view3Btn
            // 
            this.view3Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view3Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
            this.view3Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view3Btn.Location = new System.Drawing.Point(18, 574);
            this.view3Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view3Btn.Name = "view3Btn";
            this.view3Btn.Size = new System.Drawing.Size(73, 74);
            this.view3Btn.TabIndex = 8;
            this.view3Btn.UseVisualStyleBackColor = true;
            this.view3Btn.Click += new System.EventHandler(this.view3Btn_Click);
            // 
            // view33Btn
            // 
            this.view33Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view33Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Bottom_b_2d;
            this.view33Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view33Btn.Location = new System.Drawing.Point(18, 162);
            this.view33Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view33Btn.Name = "view33Btn";
            this.view33Btn.Size = new System.Drawing.Size(73, 74);
            this.view33Btn.TabIndex = 3;
            this.view33Btn.UseVisualStyleBackColor = true;
            this.view33Btn.Click += new System.EventHandler(this.view33Btn_Click);
            // 
            // view0Btn
            // 
            this.view0Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view0Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
            this.view0Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view0Btn.Location = new System.Drawing.Point(18, 243);
            this.view0Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view0Btn.Name = "view0Btn";
            this.view0Btn.Size = new System.Drawing.Size(73, 74);
            this.view0Btn.TabIndex = 4;
            this.view0Btn.UseVisualStyleBackColor = true;
            this.view0Btn.Click += new System.EventHandler(this.view0Btn_Click);
            // 
            // view1Btn
            // 
            this.view1Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view1Btn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
            this.view1Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view1Btn.Location = new System.Drawing.Point(18, 86);
            this.view1Btn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.view1Btn.Name = "view1Btn";
            this.view1Btn.Size = new System.Drawing.Size(73, 74);
            this.view1Btn.TabIndex = 2;
            this.view1Btn.UseVisualStyleBackColor = true;
            this.view1Btn.Click += new System.EventHandler(this.view1Btn_Click);
            // 
            // propTab
            // 
            this.propTab.Controls.Add(this.gb2);
            this.propTab.Location = new System.Drawing.Point(4, 33);
            this.propTab.Margin = new System.Windows.Forms.Padding(6);
            this.propTab.Name = "propTab";
            this.propTab.Padding = new System.Windows.Forms.Padding(6);
            this.propTab.Size = new System.Drawing.Size(703, 849);
            this.propTab.TabIndex = 3;
            this.propTab.Text = "Eigenschaften";
            this.propTab.UseVisualStyleBackColor = true;
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.surfaceColorPb);
            this.gb2.Controls.Add(this.isSurfaceChk);
            this.gb2.Controls.Add(this.surfaceBtn);
            this.gb2.Controls.Add(this.surfaceLbl);
            this.gb2.Controls.Add(this.cm1Lbl);
            this.gb2.Controls.Add(this.cm2Lbl);
            this.gb2.Controls.Add(this.mm1Lbl);
            this.gb2.Controls.Add(this.mm2Lbl);
            this.gb2.Controls.Add(this.uLbl);
            this.gb2.Controls.Add(this.lbl4);
            this.gb2.Controls.Add(this.areaLbl);
            this.gb2.Controls.Add(this.lbl3);
            this.gb2.Controls.Add(this.xLbl);
            this.gb2.Controls.Add(this.lbl1);
            this.gb2.Controls.Add(this.labelEditBtn);
            this.gb2.Controls.Add(this.yLbl);
            this.gb2.Controls.Add(this.bezLbl);
            this.gb2.Controls.Add(this.lbl2);
            this.gb2.Controls.Add(this.labelTb);
            this.gb2.Controls.Add(this.countryCb);
            this.gb2.Controls.Add(this.orderLbl);
            this.gb2.Controls.Add(this.matEditBtn);
            this.gb2.Controls.Add(this.orderEditBtn);
            this.gb2.Controls.Add(this.matLbl);
            this.gb2.Location = new System.Drawing.Point(29, 30);
            this.gb2.Margin = new System.Windows.Forms.Padding(6);
            this.gb2.Name = "gb2";
            this.gb2.Padding = new System.Windows.Forms.Padding(6);
            this.gb2.Size = new System.Drawing.Size(637, 488);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Eigenschaften";
            // 
            // surfaceColorPb
            // 
            this.surfaceColorPb.BackColor = System.Drawing.Color.Transparent;
            this.surfaceColorPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.surfaceColorPb.Location = new System.Drawing.Point(263, 255);
            this.surfaceColorPb.Margin = new System.Windows.Forms.Padding(6);
            this.surfaceColorPb.Name = "surfaceColorPb";
            this.surfaceColorPb.Size = new System.Drawing.Size(24, 24);
            this.surfaceColorPb.TabIndex = 53;
            this.surfaceColorPb.TabStop = false;
            // 
            // isSurfaceChk
            // 
            this.isSurfaceChk.AutoSize = true;
            this.isSurfaceChk.Location = new System.Drawing.Point(11, 255);
            this.isSurfaceChk.Margin = new System.Windows.Forms.Padding(6);
            this.isSurfaceChk.Name = "isSurfaceChk";
            this.isSurfaceChk.Size = new System.Drawing.Size(22, 21);
            this.isSurfaceChk.TabIndex = 50;
            this.isSurfaceChk.UseVisualStyleBackColor = true;
            this.isSurfaceChk.CheckedChanged += new System.EventHandler(this.isSurfaceChk_CheckedChanged);
            // 
            // surfaceBtn
            // 
            this.surfaceBtn.Location = new System.Drawing.Point(52, 244);
            this.surfaceBtn.Margin = new System.Windows.Forms.Padding(6);
            this.surfaceBtn.Name = "surfaceBtn";
            this.surfaceBtn.Size = new System.Drawing.Size(179, 42);
            this.surfaceBtn.TabIndex = 51;
            this.surfaceBtn.Text = " Oberfläche... ";
            this.surfaceBtn.Click += new System.EventHandler(this.surfaceBtn_Click);
            // 
            // surfaceLbl
            // 
            this.surfaceLbl.AutoSize = true;
            this.surfaceLbl.Location = new System.Drawing.Point(298, 255);
            this.surfaceLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.surfaceLbl.Name = "surfaceLbl";
            this.surfaceLbl.Size = new System.Drawing.Size(76, 25);
            this.surfaceLbl.TabIndex = 52;
            this.surfaceLbl.Text = "surface";
            // 
            // cm1Lbl
            // 
            this.cm1Lbl.AutoSize = true;
            this.cm1Lbl.Location = new System.Drawing.Point(258, 436);
            this.cm1Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.cm1Lbl.Name = "cm1Lbl";
            this.cm1Lbl.Size = new System.Drawing.Size(38, 25);
            this.cm1Lbl.TabIndex = 20;
            this.cm1Lbl.Text = "cm";
            // 
            // cm2Lbl
            // 
            this.cm2Lbl.AutoSize = true;
            this.cm2Lbl.Location = new System.Drawing.Point(258, 404);
            this.cm2Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.cm2Lbl.Name = "cm2Lbl";
            this.cm2Lbl.Size = new System.Drawing.Size(38, 25);
            this.cm2Lbl.TabIndex = 19;
            this.cm2Lbl.Text = "cm";
            // 
            // mm1Lbl
            // 
            this.mm1Lbl.AutoSize = true;
            this.mm1Lbl.Location = new System.Drawing.Point(258, 338);
            this.mm1Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.mm1Lbl.Name = "mm1Lbl";
            this.mm1Lbl.Size = new System.Drawing.Size(44, 25);
            this.mm1Lbl.TabIndex = 18;
            this.mm1Lbl.Text = "mm";
            // 
            // mm2Lbl
            // 
            this.mm2Lbl.AutoSize = true;
            this.mm2Lbl.Location = new System.Drawing.Point(258, 370);
            this.mm2Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.mm2Lbl.Name = "mm2Lbl";
            this.mm2Lbl.Size = new System.Drawing.Size(44, 25);
            this.mm2Lbl.TabIndex = 17;
            this.mm2Lbl.Text = "mm";
            // 
            // uLbl
            // 
            this.uLbl.AutoSize = true;
            this.uLbl.Location = new System.Drawing.Point(143, 436);
            this.uLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.uLbl.Name = "uLbl";
            this.uLbl.Size = new System.Drawing.Size(23, 25);
            this.uLbl.TabIndex = 16;
            this.uLbl.Text = "u";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point(33, 436);
            this.lbl4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(80, 25);
            this.lbl4.TabIndex = 15;
            this.lbl4.Text = "Umfang";
            // 
            // areaLbl
            // 
            this.areaLbl.AutoSize = true;
            this.areaLbl.Location = new System.Drawing.Point(143, 404);
            this.areaLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.areaLbl.Name = "areaLbl";
            this.areaLbl.Size = new System.Drawing.Size(51, 25);
            this.areaLbl.TabIndex = 14;
            this.areaLbl.Text = "area";
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point(33, 404);
            this.lbl3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(71, 25);
            this.lbl3.TabIndex = 13;
            this.lbl3.Text = "Fläche";
            // 
            // xLbl
            // 
            this.xLbl.AutoSize = true;
            this.xLbl.Location = new System.Drawing.Point(143, 338);
            this.xLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.xLbl.Name = "xLbl";
            this.xLbl.Size = new System.Drawing.Size(22, 25);
            this.xLbl.TabIndex = 12;
            this.xLbl.Text = "x";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(33, 338);
            this.lbl1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(62, 25);
            this.lbl1.TabIndex = 11;
            this.lbl1.Text = "Breite";
            // 
            // labelEditBtn
            // 
            this.labelEditBtn.Location = new System.Drawing.Point(505, 32);
            this.labelEditBtn.Margin = new System.Windows.Forms.Padding(6);
            this.labelEditBtn.Name = "labelEditBtn";
            this.labelEditBtn.Size = new System.Drawing.Size(66, 42);
            this.labelEditBtn.TabIndex = 2;
            this.labelEditBtn.Text = "...";
            this.labelEditBtn.UseVisualStyleBackColor = true;
            this.labelEditBtn.Click += new System.EventHandler(this.labelEditBtn_Click);
            // 
            // yLbl
            // 
            this.yLbl.AutoSize = true;
            this.yLbl.Location = new System.Drawing.Point(143, 370);
            this.yLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.yLbl.Name = "yLbl";
            this.yLbl.Size = new System.Drawing.Size(22, 25);
            this.yLbl.TabIndex = 10;
            this.yLbl.Text = "y";
            // 
            // bezLbl
            // 
            this.bezLbl.AutoSize = true;
            this.bezLbl.Location = new System.Drawing.Point(33, 40);
            this.bezLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.bezLbl.Name = "bezLbl";
            this.bezLbl.Size = new System.Drawing.Size(126, 25);
            this.bezLbl.TabIndex = 0;
            this.bezLbl.Text = "Bezeichnung";
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(33, 370);
            this.lbl2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(59, 25);
            this.lbl2.TabIndex = 9;
            this.lbl2.Text = "Höhe";
            // 
            // labelTb
            // 
            this.labelTb.Location = new System.Drawing.Point(264, 88);
            this.labelTb.Margin = new System.Windows.Forms.Padding(6);
            this.labelTb.Name = "labelTb";
            this.labelTb.Size = new System.Drawing.Size(302, 29);
            this.labelTb.TabIndex = 3;
            this.labelTb.Validating += new System.ComponentModel.CancelEventHandler(this.labelTb_Validating);
            // 
            // countryCb
            // 
            this.countryCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.countryCb.FormattingEnabled = true;
            this.countryCb.Location = new System.Drawing.Point(264, 34);
            this.countryCb.Margin = new System.Windows.Forms.Padding(6);
            this.countryCb.Name = "countryCb";
            this.countryCb.Size = new System.Drawing.Size(225, 32);
            this.countryCb.TabIndex = 1;
            this.countryCb.SelectedIndexChanged += new System.EventHandler(this.countryCb_SelectedIndexChanged);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(258, 200);
            this.orderLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(45, 25);
            this.orderLbl.TabIndex = 7;
            this.orderLbl.Text = "123";
            // 
            // matEditBtn
            // 
            this.matEditBtn.Location = new System.Drawing.Point(52, 136);
            this.matEditBtn.Margin = new System.Windows.Forms.Padding(6);
            this.matEditBtn.Name = "matEditBtn";
            this.matEditBtn.Size = new System.Drawing.Size(179, 42);
            this.matEditBtn.TabIndex = 4;
            this.matEditBtn.Text = "Material...";
            this.matEditBtn.UseVisualStyleBackColor = true;
            this.matEditBtn.Click += new System.EventHandler(this.matEditBtn_Click);
            // 
            // orderEditBtn
            // 
            this.orderEditBtn.Location = new System.Drawing.Point(52, 190);
            this.orderEditBtn.Margin = new System.Windows.Forms.Padding(6);
            this.orderEditBtn.Name = "orderEditBtn";
            this.orderEditBtn.Size = new System.Drawing.Size(179, 42);
            this.orderEditBtn.TabIndex = 6;
            this.orderEditBtn.Tag = "";
            this.orderEditBtn.Text = "Artikel...";
            this.orderEditBtn.UseVisualStyleBackColor = true;
            this.orderEditBtn.Click += new System.EventHandler(this.orderEditBtn_Click);
            // 
            // matLbl
            // 
            this.matLbl.AutoSize = true;
            this.matLbl.Location = new System.Drawing.Point(258, 146);
            this.matLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.matLbl.Name = "matLbl";
            this.matLbl.Size = new System.Drawing.Size(96, 25);
            this.matLbl.TabIndex = 5;
            this.matLbl.Text = "SYSTEM";
            // 
            // errorMsg1
            // 
            this.errorMsg1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.errorMsg1.AutoSize = true;
            this.errorMsg1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorMsg1.Location = new System.Drawing.Point(26, 931);
            this.errorMsg1.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.errorMsg1.Name = "errorMsg1";
            this.errorMsg1.Size = new System.Drawing.Size(67, 55);
            this.errorMsg1.TabIndex = 8;
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.gb7);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 33);
            this.adminTab.Margin = new System.Windows.Forms.Padding(6);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(6);
            this.adminTab.Size = new System.Drawing.Size(703, 849);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(461, 630);
            this.presetRemBtn.Margin = new System.Windows.Forms.Padding(6);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(220, 42);
            this.presetRemBtn.TabIndex = 9;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(461, 682);
            this.resetBtn.Margin = new System.Windows.Forms.Padding(6);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(220, 42);
            this.resetBtn.TabIndex = 10;
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // gb7
            // 
            this.gb7.Controls.Add(this.fLbl);
            this.gb7.Controls.Add(this.nameLbl);
            this.gb7.Controls.Add(this.order2Lbl);
            this.gb7.Controls.Add(this.labelLbl);
            this.gb7.Controls.Add(this.folderLbl);
            this.gb7.Controls.Add(this.oLbl);
            this.gb7.Controls.Add(this.lLbl);
            this.gb7.Controls.Add(this.nLbl);
            this.gb7.Location = new System.Drawing.Point(22, 16);
            this.gb7.Margin = new System.Windows.Forms.Padding(6);
            this.gb7.Name = "gb7";
            this.gb7.Padding = new System.Windows.Forms.Padding(6);
            this.gb7.Size = new System.Drawing.Size(659, 286);
            this.gb7.TabIndex = 0;
            this.gb7.TabStop = false;
            this.gb7.Text = "Eigenschaften";
            // 
            // fLbl
            // 
            this.fLbl.AutoSize = true;
            this.fLbl.Location = new System.Drawing.Point(34, 110);
            this.fLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.fLbl.Name = "fLbl";
            this.fLbl.Size = new System.Drawing.Size(73, 25);
            this.fLbl.TabIndex = 2;
            this.fLbl.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(235, 62);
            this.nameLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(64, 25);
            this.nameLbl.TabIndex = 1;
            this.nameLbl.Text = "Name";
            // 
            // order2Lbl
            // 
            this.order2Lbl.AutoSize = true;
            this.order2Lbl.Location = new System.Drawing.Point(235, 218);
            this.order2Lbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.order2Lbl.Name = "order2Lbl";
            this.order2Lbl.Size = new System.Drawing.Size(57, 25);
            this.order2Lbl.TabIndex = 7;
            this.order2Lbl.Text = "order";
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new System.Drawing.Point(235, 170);
            this.labelLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new System.Drawing.Size(126, 25);
            this.labelLbl.TabIndex = 5;
            this.labelLbl.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(235, 110);
            this.folderLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(81, 25);
            this.folderLbl.TabIndex = 3;
            this.folderLbl.Text = "prodsys";
            // 
            // oLbl
            // 
            this.oLbl.AutoSize = true;
            this.oLbl.Location = new System.Drawing.Point(34, 218);
            this.oLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.oLbl.Name = "oLbl";
            this.oLbl.Size = new System.Drawing.Size(66, 25);
            this.oLbl.TabIndex = 6;
            this.oLbl.Text = "Artikel";
            // 
            // lLbl
            // 
            this.lLbl.AutoSize = true;
            this.lLbl.Location = new System.Drawing.Point(34, 170);
            this.lLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lLbl.Name = "lLbl";
            this.lLbl.Size = new System.Drawing.Size(126, 25);
            this.lLbl.TabIndex = 4;
            this.lLbl.Text = "Bezeichnung";
            // 
            // nLbl
            // 
            this.nLbl.AutoSize = true;
            this.nLbl.Location = new System.Drawing.Point(34, 62);
            this.nLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.nLbl.Name = "nLbl";
            this.nLbl.Size = new System.Drawing.Size(64, 25);
            this.nLbl.TabIndex = 0;
            this.nLbl.Text = "Name";
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new System.Drawing.Point(461, 576);
            this.presetBtn.Margin = new System.Windows.Forms.Padding(6);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new System.Drawing.Size(220, 42);
            this.presetBtn.TabIndex = 8;
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(461, 522);
            this.objectBtn.Margin = new System.Windows.Forms.Padding(6);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(220, 42);
            this.objectBtn.TabIndex = 6;
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(461, 470);
            this.saveBtn.Margin = new System.Windows.Forms.Padding(6);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(220, 42);
            this.saveBtn.TabIndex = 2;
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(461, 416);
            this.restoreBtn.Margin = new System.Windows.Forms.Padding(6);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(220, 42);
            this.restoreBtn.TabIndex = 1;
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabCtrl.Controls.Add(this.propTab);
            this.TabCtrl.Controls.Add(this.advTab);
            this.TabCtrl.Controls.Add(this.adminTab);
            this.TabCtrl.Location = new System.Drawing.Point(776, 45);
            this.TabCtrl.Margin = new System.Windows.Forms.Padding(6);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(711, 886);
            this.TabCtrl.TabIndex = 13;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // advTab
            // 
            this.advTab.Controls.Add(this.groupBox1);
            this.advTab.Controls.Add(this.gb3);
            this.advTab.Location = new System.Drawing.Point(4, 33);
            this.advTab.Margin = new System.Windows.Forms.Padding(6);
            this.advTab.Name = "advTab";
            this.advTab.Padding = new System.Windows.Forms.Padding(6);
            this.advTab.Size = new System.Drawing.Size(703, 849);
            this.advTab.TabIndex = 4;
            this.advTab.Text = "Erweitert";
            this.advTab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gb6);
            this.groupBox1.Controls.Add(this.gb4);
            this.groupBox1.Controls.Add(this.gb5);
            this.groupBox1.Location = new System.Drawing.Point(11, 330);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.Size = new System.Drawing.Size(671, 192);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Position";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.miryChk);
            this.gb6.Controls.Add(this.mirxChk);
            this.gb6.Location = new System.Drawing.Point(505, 34);
            this.gb6.Margin = new System.Windows.Forms.Padding(6);
            this.gb6.Name = "gb6";
            this.gb6.Padding = new System.Windows.Forms.Padding(6);
            this.gb6.Size = new System.Drawing.Size(143, 136);
            this.gb6.TabIndex = 3;
            this.gb6.TabStop = false;
            this.gb6.Text = "Spiegelung";
            // 
            // miryChk
            // 
            this.miryChk.AutoSize = true;
            this.miryChk.Location = new System.Drawing.Point(12, 80);
            this.miryChk.Margin = new System.Windows.Forms.Padding(6);
            this.miryChk.Name = "miryChk";
            this.miryChk.Size = new System.Drawing.Size(51, 29);
            this.miryChk.TabIndex = 1;
            this.miryChk.Text = "Y";
            this.miryChk.UseVisualStyleBackColor = true;
            this.miryChk.CheckedChanged += new System.EventHandler(this.miryChk_CheckedChanged);
            // 
            // mirxChk
            // 
            this.mirxChk.AutoSize = true;
            this.mirxChk.Location = new System.Drawing.Point(12, 38);
            this.mirxChk.Margin = new System.Windows.Forms.Padding(6);
            this.mirxChk.Name = "mirxChk";
            this.mirxChk.Size = new System.Drawing.Size(52, 29);
            this.mirxChk.TabIndex = 0;
            this.mirxChk.Text = "X";
            this.mirxChk.UseVisualStyleBackColor = true;
            this.mirxChk.CheckedChanged += new System.EventHandler(this.mirxChk_CheckedChanged);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.tDyLbl);
            this.gb4.Controls.Add(this.tDxLbl);
            this.gb4.Controls.Add(this.dyTb);
            this.gb4.Controls.Add(this.dxTb);
            this.gb4.Controls.Add(this.xyRadio);
            this.gb4.Controls.Add(this.polarRadio);
            this.gb4.Location = new System.Drawing.Point(26, 34);
            this.gb4.Margin = new System.Windows.Forms.Padding(6);
            this.gb4.Name = "gb4";
            this.gb4.Padding = new System.Windows.Forms.Padding(6);
            this.gb4.Size = new System.Drawing.Size(264, 136);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verschiebung";
            // 
            // tDyLbl
            // 
            this.tDyLbl.AutoSize = true;
            this.tDyLbl.Location = new System.Drawing.Point(94, 86);
            this.tDyLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.tDyLbl.Name = "tDyLbl";
            this.tDyLbl.Size = new System.Drawing.Size(24, 25);
            this.tDyLbl.TabIndex = 3;
            this.tDyLbl.Text = "<";
            // 
            // tDxLbl
            // 
            this.tDxLbl.AutoSize = true;
            this.tDxLbl.Location = new System.Drawing.Point(94, 39);
            this.tDxLbl.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.tDxLbl.Name = "tDxLbl";
            this.tDxLbl.Size = new System.Drawing.Size(26, 25);
            this.tDxLbl.TabIndex = 1;
            this.tDxLbl.Text = "--";
            // 
            // dyTb
            // 
            this.dyTb.Location = new System.Drawing.Point(125, 80);
            this.dyTb.Margin = new System.Windows.Forms.Padding(6);
            this.dyTb.Name = "dyTb";
            this.dyTb.Size = new System.Drawing.Size(125, 29);
            this.dyTb.TabIndex = 9;
            this.dyTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dyTb.Validating += new System.ComponentModel.CancelEventHandler(this.dyTb_Validating);
            // 
            // dxTb
            // 
            this.dxTb.Location = new System.Drawing.Point(125, 33);
            this.dxTb.Margin = new System.Windows.Forms.Padding(6);
            this.dxTb.Name = "dxTb";
            this.dxTb.Size = new System.Drawing.Size(125, 29);
            this.dxTb.TabIndex = 8;
            this.dxTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dxTb.Validating += new System.ComponentModel.CancelEventHandler(this.dxTb_Validating);
            // 
            // xyRadio
            // 
            this.xyRadio.AutoSize = true;
            this.xyRadio.Location = new System.Drawing.Point(11, 34);
            this.xyRadio.Margin = new System.Windows.Forms.Padding(6);
            this.xyRadio.Name = "xyRadio";
            this.xyRadio.Size = new System.Drawing.Size(64, 29);
            this.xyRadio.TabIndex = 0;
            this.xyRadio.TabStop = true;
            this.xyRadio.Text = "XY";
            this.xyRadio.UseVisualStyleBackColor = true;
            this.xyRadio.CheckedChanged += new System.EventHandler(this.xyRadio_CheckedChanged);
            // 
            // polarRadio
            // 
            this.polarRadio.AutoSize = true;
            this.polarRadio.Location = new System.Drawing.Point(11, 78);
            this.polarRadio.Margin = new System.Windows.Forms.Padding(6);
            this.polarRadio.Name = "polarRadio";
            this.polarRadio.Size = new System.Drawing.Size(56, 29);
            this.polarRadio.TabIndex = 2;
            this.polarRadio.TabStop = true;
            this.polarRadio.Text = "->";
            this.polarRadio.UseVisualStyleBackColor = true;
            this.polarRadio.CheckedChanged += new System.EventHandler(this.polarRadio_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.rotTb);
            this.gb5.Location = new System.Drawing.Point(301, 34);
            this.gb5.Margin = new System.Windows.Forms.Padding(6);
            this.gb5.Name = "gb5";
            this.gb5.Padding = new System.Windows.Forms.Padding(6);
            this.gb5.Size = new System.Drawing.Size(192, 136);
            this.gb5.TabIndex = 2;
            this.gb5.TabStop = false;
            this.gb5.Text = "Drehung";
            // 
            // rotTb
            // 
            this.rotTb.Location = new System.Drawing.Point(33, 32);
            this.rotTb.Margin = new System.Windows.Forms.Padding(6);
            this.rotTb.Name = "rotTb";
            this.rotTb.Size = new System.Drawing.Size(125, 29);
            this.rotTb.TabIndex = 0;
            this.rotTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.rotTb.Validating += new System.ComponentModel.CancelEventHandler(this.rotTb_Validating);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.errorMsg2);
            this.gb3.Controls.Add(this.detailsBtn);
            this.gb3.Controls.Add(this.sourceCb);
            this.gb3.Controls.Add(this.btLstLb);
            this.gb3.Location = new System.Drawing.Point(11, 10);
            this.gb3.Margin = new System.Windows.Forms.Padding(6);
            this.gb3.Name = "gb3";
            this.gb3.Padding = new System.Windows.Forms.Padding(6);
            this.gb3.Size = new System.Drawing.Size(671, 309);
            this.gb3.TabIndex = 0;
            this.gb3.TabStop = false;
            this.gb3.Text = "Konturen";
            // 
            // errorMsg2
            // 
            this.errorMsg2.AutoSize = true;
            this.errorMsg2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.errorMsg2.Location = new System.Drawing.Point(23, 243);
            this.errorMsg2.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.errorMsg2.Name = "errorMsg2";
            this.errorMsg2.Size = new System.Drawing.Size(67, 55);
            this.errorMsg2.TabIndex = 3;
            // 
            // detailsBtn
            // 
            this.detailsBtn.Location = new System.Drawing.Point(320, 194);
            this.detailsBtn.Margin = new System.Windows.Forms.Padding(6);
            this.detailsBtn.Name = "detailsBtn";
            this.detailsBtn.Size = new System.Drawing.Size(66, 42);
            this.detailsBtn.TabIndex = 2;
            this.detailsBtn.Text = "...";
            this.detailsBtn.UseVisualStyleBackColor = true;
            this.detailsBtn.Click += new System.EventHandler(this.detailsBtn_Click);
            // 
            // sourceCb
            // 
            this.sourceCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceCb.FormattingEnabled = true;
            this.sourceCb.Location = new System.Drawing.Point(23, 194);
            this.sourceCb.Margin = new System.Windows.Forms.Padding(6);
            this.sourceCb.Name = "sourceCb";
            this.sourceCb.Size = new System.Drawing.Size(283, 32);
            this.sourceCb.TabIndex = 1;
            this.sourceCb.SelectedIndexChanged += new System.EventHandler(this.sourceCb_SelectedIndexChanged);
            // 
            // btLstLb
            // 
            this.btLstLb.ContextMenuStrip = this.contextMenuStrip1;
            this.btLstLb.FormattingEnabled = true;
            this.btLstLb.ItemHeight = 24;
            this.btLstLb.Location = new System.Drawing.Point(23, 32);
            this.btLstLb.Margin = new System.Windows.Forms.Padding(6);
            this.btLstLb.Name = "btLstLb";
            this.btLstLb.Size = new System.Drawing.Size(624, 148);
            this.btLstLb.TabIndex = 0;
            this.btLstLb.SelectedIndexChanged += new System.EventHandler(this.btLstLb_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContextMenu,
            this.remContextMenu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(128, 72);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // addContextMenu
            // 
            this.addContextMenu.Name = "addContextMenu";
            this.addContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Insert;
            this.addContextMenu.ShowShortcutKeys = false;
            this.addContextMenu.Size = new System.Drawing.Size(127, 34);
            this.addContextMenu.Text = "Hinzu";
            this.addContextMenu.Click += new System.EventHandler(this.addContextMenu_Click);
            // 
            // remContextMenu
            // 
            this.remContextMenu.Name = "remContextMenu";
            this.remContextMenu.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.remContextMenu.ShowShortcutKeys = false;
            this.remContextMenu.Size = new System.Drawing.Size(127, 34);
            this.remContextMenu.Text = "Entf";
            this.remContextMenu.Click += new System.EventHandler(this.remContextMenu_Click);
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hatchBtn.Image = ((System.Drawing.Image)(resources.GetObject("hatchBtn.Image")));
            this.hatchBtn.Location = new System.Drawing.Point(639, 104);
            this.hatchBtn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new System.Drawing.Size(73, 74);
            this.hatchBtn.TabIndex = 10;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new System.EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = ((System.Drawing.Image)(resources.GetObject("txtgenBtn.Image")));
            this.txtgenBtn.Location = new System.Drawing.Point(639, 182);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(73, 74);
            this.txtgenBtn.TabIndex = 11;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = ((System.Drawing.Image)(resources.GetObject("layerBtn.Image")));
            this.layerBtn.Location = new System.Drawing.Point(639, 26);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1, 2, 1, 2);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(73, 74);
            this.layerBtn.TabIndex = 9;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.auxChk);
            this.gb1.Controls.Add(this.hidChk);
            this.gb1.Controls.Add(this.cenChk);
            this.gb1.Controls.Add(this.sRadio);
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.fRadio);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.kRadio);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Location = new System.Drawing.Point(22, 658);
            this.gb1.Margin = new System.Windows.Forms.Padding(6);
            this.gb1.Name = "gb1";
            this.gb1.Padding = new System.Windows.Forms.Padding(6);
            this.gb1.Size = new System.Drawing.Size(742, 272);
            this.gb1.TabIndex = 9;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // auxChk
            // 
            this.auxChk.AutoSize = true;
            this.auxChk.Location = new System.Drawing.Point(62, 152);
            this.auxChk.Margin = new System.Windows.Forms.Padding(6);
            this.auxChk.Name = "auxChk";
            this.auxChk.Size = new System.Drawing.Size(138, 29);
            this.auxChk.TabIndex = 2;
            this.auxChk.Text = "Lichtkanten";
            this.auxChk.UseVisualStyleBackColor = true;
            this.auxChk.CheckedChanged += new System.EventHandler(this.auxChk_CheckedChanged);
            // 
            // hidChk
            // 
            this.hidChk.AutoSize = true;
            this.hidChk.Location = new System.Drawing.Point(62, 104);
            this.hidChk.Margin = new System.Windows.Forms.Padding(6);
            this.hidChk.Name = "hidChk";
            this.hidChk.Size = new System.Drawing.Size(184, 29);
            this.hidChk.TabIndex = 1;
            this.hidChk.Text = "Verdeckte Linien";
            this.hidChk.UseVisualStyleBackColor = true;
            this.hidChk.CheckedChanged += new System.EventHandler(this.hidChk_CheckedChanged);
            // 
            // cenChk
            // 
            this.cenChk.AutoSize = true;
            this.cenChk.Location = new System.Drawing.Point(62, 56);
            this.cenChk.Margin = new System.Windows.Forms.Padding(6);
            this.cenChk.Name = "cenChk";
            this.cenChk.Size = new System.Drawing.Size(148, 29);
            this.cenChk.TabIndex = 0;
            this.cenChk.Text = "Mittelachsen";
            this.cenChk.UseVisualStyleBackColor = true;
            this.cenChk.CheckedChanged += new System.EventHandler(this.cenChk_CheckedChanged);
            // 
            // sRadio
            // 
            this.sRadio.AutoSize = true;
            this.sRadio.Location = new System.Drawing.Point(373, 152);
            this.sRadio.Margin = new System.Windows.Forms.Padding(6);
            this.sRadio.Name = "sRadio";
            this.sRadio.Size = new System.Drawing.Size(125, 29);
            this.sRadio.TabIndex = 5;
            this.sRadio.TabStop = true;
            this.sRadio.Text = "Schraffiert";
            this.sRadio.UseVisualStyleBackColor = true;
            this.sRadio.CheckedChanged += new System.EventHandler(this.sRadio_CheckedChanged);
            // 
            // fRadio
            // 
            this.fRadio.AutoSize = true;
            this.fRadio.Location = new System.Drawing.Point(373, 104);
            this.fRadio.Margin = new System.Windows.Forms.Padding(6);
            this.fRadio.Name = "fRadio";
            this.fRadio.Size = new System.Drawing.Size(92, 29);
            this.fRadio.TabIndex = 4;
            this.fRadio.TabStop = true;
            this.fRadio.Text = "Gefüllt";
            this.fRadio.UseVisualStyleBackColor = true;
            this.fRadio.CheckedChanged += new System.EventHandler(this.fRadio_CheckedChanged);
            // 
            // kRadio
            // 
            this.kRadio.AutoSize = true;
            this.kRadio.Location = new System.Drawing.Point(373, 56);
            this.kRadio.Margin = new System.Windows.Forms.Padding(6);
            this.kRadio.Name = "kRadio";
            this.kRadio.Size = new System.Drawing.Size(95, 29);
            this.kRadio.TabIndex = 3;
            this.kRadio.TabStop = true;
            this.kRadio.Text = "Kontur";
            this.kRadio.UseVisualStyleBackColor = true;
            this.kRadio.CheckedChanged += new System.EventHandler(this.kRadio_CheckedChanged);
            // 
            // objInsBtn
            // 
            this.objInsBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.objInsBtn.Location = new System.Drawing.Point(22, 978);
            this.objInsBtn.Margin = new System.Windows.Forms.Padding(6);
            this.objInsBtn.Name = "objInsBtn";
            this.objInsBtn.Size = new System.Drawing.Size(220, 42);
            this.objInsBtn.TabIndex = 38;
            this.objInsBtn.Text = "Objekt <";
            this.objInsBtn.UseVisualStyleBackColor = true;
            this.objInsBtn.Click += new System.EventHandler(this.objInsBtn_Click);
            // 
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(242, 38);
            this.obj_label.Margin = new System.Windows.Forms.Padding(6);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(522, 22);
            this.obj_label.TabIndex = 43;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(99, 16);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "REGION";
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(44, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(39, 38);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_2);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(39, 38);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(121, 57);
            this.athFavoritCtrl1.TabIndex = 42;
            // 
            // newBtn
            // 
            this.newBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.newBtn.Location = new System.Drawing.Point(253, 978);
            this.newBtn.Margin = new System.Windows.Forms.Padding(6);
            this.newBtn.Name = "newBtn";
            this.newBtn.Size = new System.Drawing.Size(220, 42);
            this.newBtn.TabIndex = 44;
            this.newBtn.Text = "Neu";
            this.newBtn.UseVisualStyleBackColor = true;
            this.newBtn.Click += new System.EventHandler(this.newBtn_Click);
            // 
            // infoTxtView
            // 
            this.infoTxtView.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.infoTxtView.AutoSize = true;
            this.infoTxtView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.infoTxtView.Location = new System.Drawing.Point(506, 934);
            this.infoTxtView.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.infoTxtView.Name = "infoTxtView";
            this.infoTxtView.Size = new System.Drawing.Size(67, 55);
            this.infoTxtView.TabIndex = 52;
            // 
            // RegionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1500, 1035);
            this.Controls.Add(this.infoTxtView);
            this.Controls.Add(this.newBtn);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
            this.Controls.Add(this.objInsBtn);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.imgDp);
            this.Controls.Add(this.view32Btn);
            this.Controls.Add(this.view2Btn);
            this.Controls.Add(this.view34Btn);
            this.Controls.Add(this.view3Btn);
            this.Controls.Add(this.view33Btn);
            this.Controls.Add(this.view0Btn);
            this.Controls.Add(this.view1Btn);
            this.Controls.Add(this.errorMsg1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.MinimumSize = new System.Drawing.Size(1524, 1099);
            this.Name = "RegionDlg";
            this.Text = "Materialkontur";
            this.Controls.SetChildIndex(this.errorMsg1, 0);
            this.Controls.SetChildIndex(this.view1Btn, 0);
            this.Controls.SetChildIndex(this.view0Btn, 0);
            this.Controls.SetChildIndex(this.view33Btn, 0);
            this.Controls.SetChildIndex(this.view3Btn, 0);
            this.Controls.SetChildIndex(this.view34Btn, 0);
            this.Controls.SetChildIndex(this.view2Btn, 0);
            this.Controls.SetChildIndex(this.view32Btn, 0);
            this.Controls.SetChildIndex(this.imgDp, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.objInsBtn, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.Controls.SetChildIndex(this.newBtn, 0);
            this.Controls.SetChildIndex(this.infoTxtView, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.propTab.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.surfaceColorPb)).EndInit();
            this.adminTab.ResumeLayout(false);
            this.gb7.ResumeLayout(false);
            this.gb7.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.advTab.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion
		#endregion

    }
}
