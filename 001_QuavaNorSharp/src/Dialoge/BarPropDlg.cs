/*
 * Edits the parameters and display settings of one bar object, whose handle is kept in the
 * configuration tree under *BAR_PROP*|OBJ; objOpen reopens that object for each read and returns
 * an empty pointer when it cannot be opened. The dialog keeps its state in that configuration tree
 * (*BAR_PROP* and *BT_VIS*) rather than in fields. Each event handler reads the current setting,
 * writes the change with cfgSet and calls the matching ...Defaults method, which rereads the tree,
 * refills the controls and redraws the preview in imgDp through image. While a Defaults method
 * runs, m_defaults_is_running is true, so the change events raised by refilling controls return at
 * once instead of writing back. The parameter tab opens one popup at a time, chosen by
 * *BAR_PROP*|PARM|MODE; the view tab drives part visibility through visUpd and btInvis, and three
 * '<' buttons end the dialog with return codes 101, 102 or 103.
 */
using System.Drawing;
using System.Collections.Generic   ;
using System.ComponentModel        ;
using System.Windows.Forms         ;
using System.Linq                  ;
using System                       ;

using QuavaNorSharp.Controls          ;
using QuavaNorSharp.Basics            ;

using Color = System.Drawing.Color;

namespace  QuavaNorSharp.Dialoge
{
/// <summary>
/// Inherits from CplForm the fields m_ret, m_helpTopic, m_bez, m_isInitialized,
/// m_defaults_is_running and RSC_MAP, as well as the helpers setFormText, getFormat, isSubDlg and
/// upd that this class calls.
/// </summary>
public class BarPropDlg : CplForm
{
	//=========================================================================
	public
	BarPropDlg()
	{
	  // m_isInitialized is set only after InitializeComponent has created every control and
	  // attached every event handler.
	  InitializeComponent() ;
		m_isInitialized = true;
	}
	//-------------------------------------------------------------------------
	//							defaults					
	//-------------------------------------------------------------------------
	public override
	void DlgInit()
	{
		// DlgInit overrides a CplForm hook. It sets the localized title (resource key with a
		// German fallback), the edit formats and the resource map, then fills the tab that was
		// used last.
		setFormText("ATH_BAR_088","Eigenschaften");
		m_helpTopic = "~_BAR_PROP";
		m_bez = "BAR_PROP";
		//
		setRscMAP();
		//
		cplEditProp     cData;
    // One cplEditProp object serves all nine value boxes. type, flag and prec are set for the
    // three angle boxes, and then only type and format change for the six length boxes, so flag
    // 129 and prec 2 stay in effect for those as well.
    cData      = new cplEditProp() ;
    cData.type = cplTextBox.type.kAngle;
    cData.flag = 129;
    cData.prec = 2;
		planangMaxTb.setEditFlags(cData);
		planangMinTb.setEditFlags(cData);
		planangSetTb.setEditFlags(cData);
		//
    cData.type = cplTextBox.type.kFloat;
    // The width and thickness boxes take their number format from getFormat, cast to the Cpl_Net
    // format type.
    cData.format = (Cpl_Net.lFormat)getFormat();
		dbMaxTb.setEditFlags(cData) ;
		dbMinTb.setEditFlags(cData) ;
		dbSetTb.setEditFlags(cData) ;
		ddMaxTb.setEditFlags(cData) ;
		ddMinTb.setEditFlags(cData) ;
		ddSetTb.setEditFlags(cData) ;
		//
		defaults0();
		//
		string mode = ""; 
		// Reopens the tab chosen last time, as stored by tabControl1_SelectedIndexChanged. With no
		// stored mode, the designer default (the parameter tab) stays selected and nothing
		// tab-specific is filled here.
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","MODE"},ref mode);
		if(mode == "PARM")
		{
			// The parameter tab is already the designer's initial selection, so setting it raises
			// no SelectedIndexChanged and parmDefaults0 has to be called here. Switching to the
			// view tab raises the change event, which fills that tab as well.
			tabControl1.SelectedTab = parmTab;
		  parmDefaults0();
		}
		else if(mode == "VIEW")
		{
			tabControl1.SelectedTab = viewTab;
		  viewDefaults();
		}
    // In a sub dialog the three '<' buttons, which close the dialog with a return code, start
    // disabled. parmPlanangDefaults and parmStretchDefaults keep them disabled whenever they
    // recompute Enabled.
    if(isSubDlg())
    {
      planangGetBtn.Enabled = false;
      dbGetBtn.Enabled = false;
      ddGetBtn.Enabled = false;
    }
	}
	//	
	private
	void setRscMAP()
	{
		// Each entry ties a control name to a resource key and a German fallback text. The six
		// popup header buttons are all named InternalButton, so their entries use the strings
		// InitializeComponent stores in their Tag property instead of a Name.
		RSC_MAP.Add(new CtrlResourceItem(parmTab.Name,"ATH_BAR_086","Parameter"));
		RSC_MAP.Add(new CtrlResourceItem("planangBtn","ATH_BAR_161","Flächenwinkel"));
		RSC_MAP.Add(new CtrlResourceItem("glazingBtn","ATH_BAR_162","Einspannung"));
		RSC_MAP.Add(new CtrlResourceItem(isGd1Chk.Name,"ATH_DCL_ST3D_353","links"));
		RSC_MAP.Add(new CtrlResourceItem(isGd2Chk.Name,"ATH_DCL_ST3D_354","rechts"));
		RSC_MAP.Add(new CtrlResourceItem("exchgBtn","ATH_DCL_ST3D_360","Varianten"));
		RSC_MAP.Add(new CtrlResourceItem(partsLbl.Name,"ATH_DCL_ST3D_359","Bauteile"));
		RSC_MAP.Add(new CtrlResourceItem(exchgLstLbl.Name,"ATH_DCL_ST3D_360","Varianten"));
		RSC_MAP.Add(new CtrlResourceItem("surfaceBtn","ATH_BAR_163","Oberfläche"));
		RSC_MAP.Add(new CtrlResourceItem(btLstLbl.Name,"ATH_BAR_250","Bauteil"));
		RSC_MAP.Add(new CtrlResourceItem(totalGb.Name,"ATH_BAR_248","Umlaufend")) ;
		RSC_MAP.Add(new CtrlResourceItem(surface1Gb.Name,"ATH_BAR_249","Teilfläche")) ;
		RSC_MAP.Add(new CtrlResourceItem(surface2Gb.Name,"ATH_BAR_249","Teilfläche")) ;
		RSC_MAP.Add(new CtrlResourceItem("stretchBtn","ATH_DCL_ST3D_466","Strecken"));
		RSC_MAP.Add(new CtrlResourceItem(dbLbl.Name,"ATH_DCL_ST3D_349","Breite"));
		RSC_MAP.Add(new CtrlResourceItem(ddLbl.Name,"ATH_DCL_ST3D_350","Dicke"));
		RSC_MAP.Add(new CtrlResourceItem("strutBtn","ATH_DCL_ST3D_320","Versteifung"));
    RSC_MAP.Add(new CtrlResourceItem(consLbl.Name, "ATH_DCL_ST3D_351", "Konstruktion"));
		RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name,"ATH_DCL_ST3D_357","Rücksetzen"));
		RSC_MAP.Add(new CtrlResourceItem(isMultipleChk.Name,"ATH_BAR_224","Parameter mehrfach ändern"));
		RSC_MAP.Add(new CtrlResourceItem(viewTab.Name,"ATH_BAR_087","Darstellung"));
		RSC_MAP.Add(new CtrlResourceItem(gb3.Name,"ATH_DCL_ST3D_165","Darstellung"));
		RSC_MAP.Add(new CtrlResourceItem(axisRadio.Name,"ATH_DCL_ST3D_166","Achse"));
		RSC_MAP.Add(new CtrlResourceItem(rectRadio.Name,"ATH_BAR_089","Einfach"));
		RSC_MAP.Add(new CtrlResourceItem(cutRadio.Name,"ATH_BAR_090","Konstruktion"));
		RSC_MAP.Add(new CtrlResourceItem(fullRadio.Name,"ATH_DCL_ST3D_169","Voll"));
		RSC_MAP.Add(new CtrlResourceItem(gb6.Name,"ATH_DCL_ST3D_170","Objektfang"));
		RSC_MAP.Add(new CtrlResourceItem(barAxRadio.Name,"ATH_DCL_ST3D_171","Achsen"));
		RSC_MAP.Add(new CtrlResourceItem(barSolidRadio.Name,"ATH_DCL_ST3D_172","Solid"));
		RSC_MAP.Add(new CtrlResourceItem(gb4.Name,"ATH_BAR_091","Bearbeitungen/Baugruppen"));
		RSC_MAP.Add(new CtrlResourceItem(vmode0Radio.Name,"ATH_BAR_092","Ausblenden"));
		RSC_MAP.Add(new CtrlResourceItem(vmode2Radio.Name,"ATH_BAR_093","Symbolisch"));
		RSC_MAP.Add(new CtrlResourceItem(vmode4Radio.Name,"ATH_DCL_ST3D_169","Voll"));
		RSC_MAP.Add(new CtrlResourceItem(gb7.Name,"ATH_DCL_ST3D_174","Layer"));
		RSC_MAP.Add(new CtrlResourceItem(barLconRadio.Name,"ATH_DCL_ST3D_175","Ausgezogen"));
		RSC_MAP.Add(new CtrlResourceItem(barLsolRadio.Name,"ATH_DCL_ST3D_176","Volumenkörper"));
		RSC_MAP.Add(new CtrlResourceItem(barLbarRadio.Name,"ATH_DCL_ST3D_530","Von Stab"));
		RSC_MAP.Add(new CtrlResourceItem(gb8.Name,"ATH_BAR_094","Sichtbarkeit"));
		RSC_MAP.Add(new CtrlResourceItem(orderRadio.Name,"ATH_BAR_095","Artikel"));
		RSC_MAP.Add(new CtrlResourceItem(classRadio.Name,"ATH_BAR_096","Zuschnittsklasse"));
		RSC_MAP.Add(new CtrlResourceItem(visOnBtn.Name,"ATH_BAR_097","Ein"));
		RSC_MAP.Add(new CtrlResourceItem(visOffBtn.Name,"ATH_BAR_098","Aus"));
		RSC_MAP.Add(new CtrlResourceItem(gb11.Name,"ATH_BAR_099","Bearbeitungen"));
		RSC_MAP.Add(new CtrlResourceItem(bgrSepChk.Name,"ATH_BAR_100","Gesondert erzeugen"));
		RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name,"DLG_001","Ok"));
		RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name,"DLG_002","Abbrechen"));
		this.upd("RSC",this.Controls);
	}
	//-------------------------------------------------------------------------
	//
	//-------------------------------------------------------------------------
	private 
	void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
	{
	  // Like every handler below, this returns while a Defaults method is refilling controls, so
	  // programmatic changes are not written back as user input.
	  if(m_defaults_is_running == true) return;
		//
		defaults0();
		//
		if(tabControl1.SelectedTab == parmTab)
		{
			// Stores the tab in *BAR_PROP*|MODE so that DlgInit reopens it the next time the
			// dialog starts.
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","MODE"},"PARM");
		  parmDefaults0();
		}
		else if(tabControl1.SelectedTab == viewTab)
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","MODE"},"VIEW");
		  viewDefaults();
		}
	}
	//-------------------------------------------------------------------------
	private void defaults0()
	{
		// Refreshes only what both tabs share: whether the parameter tab is usable, and the object
		// label at the top left.
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		string mode = "";  Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","MODE"},ref mode);
		Cpl_Net.DataItem       parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
    //
		parmTab.Enabled = ath.bar_parmp(obj);
		// lobjLabel works on the object's root data item, which get(null) returns.
		labelLbl.Text   = Cpl_Net.Main.lobjLabel(obj.get((object)null),"-1");
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	private
	void planangPop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// Works as a toggle on *BAR_PROP*|PARM|MODE. Clicking the header of the open popup writes
		// null and closes it; clicking any other header makes PLANANG the mode. Example: with mode
		// GLAZING, a click here sets PLANANG, and parmDefaults0 closes the glazing popup and opens
		// this one.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "PLANANG"?"PLANANG":null);
		//
		parmDefaults0();
	}
	//-------------------------------------------------------------------------
	private
	void glazingPop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// The same toggle for GLAZING. The mode string has to match the one parmDefaults0 tests,
		// or the popup never opens.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "GLAZING"?"GLAZING":null);
		//
		parmDefaults0();
	}
	//-------------------------------------------------------------------------
	private
	void exchgPop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// The same toggle for the variant popup, with mode EXCHG.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "EXCHG"?"EXCHG":null);
		//
		parmDefaults0();
	}
	//-------------------------------------------------------------------------
	private
	void surfacePop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// The same toggle for the surface popup, with mode SURFACE.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "SURFACE"?"SURFACE":null);
		//
		parmDefaults0();
	}
	//-------------------------------------------------------------------------
	private
	void stretchPop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// The same toggle for the stretch popup, with mode STRETCH.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "STRETCH"?"STRETCH":null);
		//
		parmDefaults0();
	}
	//------------------------------------------------------------------------------
	private
	void strutPop_InternalButton_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string mode = "";
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// The same toggle for the strut popup, with mode STRUT.
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode != "STRUT"?"STRUT":null);
		//
		parmDefaults0();
	}
	//------------------------------------------------------------------------------
	private
	void resetBtn_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
    Cpl_Net.DtaFilePointer obj          = objOpen();
    Cpl_Net.DataItem parm = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		// The open popup's MODE is read first because PARM, which contains it, is replaced
		// wholesale below. Writing MODE back afterwards keeps the same popup open after the reset.
		string           mode = "";      Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
    obj          = objOpen();
    // Replaces every edit stored under PARM with the parameters barParm0 derives from the object.
    // Settings kept outside PARM, such as the selected surface part, are not touched.
    Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM"},Cpl_Net.Main.barParm0(obj));
    Cpl_Net.DtaFilePointer.close(ref obj);
    //
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MODE"},mode);
		//
		parmDefaults0();
	}
	//------------------------------------------------------------------------------
	private
	void isMultipleChk_CheckedChanged(object sender, EventArgs e)
	{
	  // MULTIPLE is stored as 1 when checked and as null otherwise; parmDefaults0 reads it back as
	  // a bool.
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","MULTIPLE"},isMultipleChk.Checked?(object)1:null);
	}
	//------------------------------------------------------------------------------
	private
	void parmDefaults0()
	{
		// Refreshes the parameter tab: which popups are available, which one is open, that popup's
		// values and the preview.
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer   obj          = objOpen();
		Cpl_Net.DataItem         parm         = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		//
		bool is_glazing   = Cpl_Net.Main.barGlazingp(obj);
		bool is_stretch   = Cpl_Net.Main.barStretchp(obj);
		bool is_strut     = Cpl_Net.Main.barStrutp(obj);
		bool is_exchg     = Cpl_Net.Main.barExchgp(obj);
		bool is_planang   = Cpl_Net.Main.barPlanangp(obj);
		bool is_surface   = Cpl_Net.Main.barSurfacep(obj);
		//
		bool is_multiple = false;      Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MULTIPLE"},ref is_multiple);
		//
		labelLbl.Text    = Cpl_Net.Main.lobjLabel(obj.get((object)null),"-1");
		//
		planangPop. Enabled  = is_planang;
		glazingPop. Enabled  = is_glazing;
		exchgPop.   Enabled  = is_exchg;
		strutPop.   Enabled  = is_strut;
		stretchPop. Enabled  = is_stretch;
		surfacePop. Enabled  = is_surface;
		//
		string mode = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","MODE"},ref mode);
		// Only the popup named by PARM|MODE is opened, and only its controls are refilled. An
		// empty or unknown mode closes all six and draws the plain preview with image(null,null).
		// The multiple-change checkbox is set afterwards, while the flag is still true, so its
		// handler does not write the value back.
		if     (mode == "PLANANG" ) athFlowLayoutForPopup1.UpdateView(planangPop);
		else if(mode == "GLAZING" ) athFlowLayoutForPopup1.UpdateView(glazingPop);
		else if(mode == "EXCHG"   ) athFlowLayoutForPopup1.UpdateView(exchgPop);
		else if(mode == "SURFACE" ) athFlowLayoutForPopup1.UpdateView(surfacePop);
		else if(mode == "STRETCH" ) athFlowLayoutForPopup1.UpdateView(stretchPop);
		else if(mode == "STRUT"   ) athFlowLayoutForPopup1.UpdateView(strutPop  );
		else                        athFlowLayoutForPopup1.CloseAll();
		//														
		if     (mode == "PLANANG" ) parmPlanangDefaults()  ;
		else if(mode == "GLAZING" ) parmGlazingDefaults()  ;
		else if(mode == "EXCHG"   ) parmExchgDefaults()    ;
		else if(mode == "SURFACE" ) parmSurfaceDefaults()  ;
		else if(mode == "STRETCH" ) parmStretchDefaults()  ;
		else if(mode == "STRUT"   ) parmStrutDefaults()    ;
		else                        image(null,null);
		//
		isMultipleChk.Checked = is_multiple;
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	private
	void planangSetTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
	{
	  // Runs when focus leaves the angle box. It checks the entry against the object's limits and
	  // stores it only when it changed.
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		// max and min start out as the default, so a missing limit equals PLANANG_DEF. These three
		// are compared directly with the box value, while the configuration holds the angle
		// converted by gRad, which gDeg converts back.
		double def = 0.0; bool def_is_ok = obj.get("PLANANG_DEF",ref def);  double max = def; 
		                                   obj.get("PLANANG_MAX",ref max);  double min = def; 
		                                   obj.get("PLANANG_MIN",ref min);
		Cpl_Net.DtaFilePointer.close(ref obj);
		
		double initial = Cpl_Net.Main.gRad(def);
		// When no angle has been stored yet, initial keeps gRad(def), and initial_is_ok tells the
		// two cases apart.
		bool initial_is_ok = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","PLANANG"},ref initial);
		double value = 0.0; 
		planangSetTb.getVal(ref value);
		//
	  if(!(min <= value)
     ||!(value <= max))
		{
			// For an out-of-range entry, the warning shows the limits, for example "Wertebereich:
			// 0 ... 90". The box then gets the stored angle back, or min when neither a stored
			// angle nor a default exists.
			MessageBox.Show(
				Cpl_Net.Main.msgGet("ATH_BAR_002","Wertebereich") + 
				": "                           + 
				min.ToString() + " ... " + max.ToString(),
				Cpl_Net.Main.MsgBoxTitle()    ,
				MessageBoxButtons.OK          ,
				MessageBoxIcon.Warning);
        if(initial_is_ok||def_is_ok)
          value = Cpl_Net.Main.gDeg(initial);
        else value = min;

		planangSetTb.setVal(value);
		}

		// Writes only when the value differs from the stored angle, or when neither a stored angle
		// nor a default exists. Leaving the box without an edit therefore normally neither
		// rewrites PARM nor redraws.
		if(
			 value !=  Cpl_Net.Main.gDeg(initial) 
			 || 
			 (!(initial_is_ok || def_is_ok))
			) 
		//
		{
			// The angle is stored converted by gRad, and parmPlanangDefaults then checks it
			// against the limits again and redraws.
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","PLANANG"},Cpl_Net.Main.gRad(value));
			parmPlanangDefaults();
		}
	}
	//-------------------------------------------------------------------------
	private
	void planangGetBtn_Click(object sender, EventArgs e)
	{
	  // Ends the dialog with return code 103. The stretch buttons use 101 and 102, so the caller
	  // can tell which '<' button closed the dialog.
	  if(m_defaults_is_running == true) return;
		//
		m_ret = 103 ;  Close();
	}
	//-------------------------------------------------------------------------
	private
	void parmPlanangDefaults()
	{
		// Fills the angle popup with the limits and the current angle, and decides whether the
		// angle can be edited.
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		double def = 0.0;     bool def_is_ok = obj.get("PLANANG_DEF",ref def);
		// A missing limit counts as present when a default exists, because max and min were seeded
		// with it. Example: DEF 45 and no PLANANG_MAX give max 45 with max_is_ok true.
		double max = def;     bool max_is_ok = obj.get("PLANANG_MAX",ref max); max_is_ok|=def_is_ok;
		double min = def;     bool min_is_ok = obj.get("PLANANG_MIN",ref min); min_is_ok|=def_is_ok;

    // These are nullable, so an angle that was never stored and cannot be defaulted stays null and
    // is written back as null.
    double? initial = null; double? value = null;
    bool initial_is_ok = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","PLANANG"},ref initial);
		if(initial_is_ok)
			value = Cpl_Net.Main.gDeg(initial.Value);
		double tol = 0.0000001;
		// When nothing is stored, the first test is already true, so value.Value is never read
		// while value is null. The tolerance lets an angle that went through gRad and gDeg pass at
		// a limit: with min 30, a read-back value of 29.99999999 is accepted.
		if(!(initial_is_ok&max_is_ok&min_is_ok)
			|| !(min<=value.Value+tol && value.Value-tol<=max))
		{
			// The default replaces a missing or out-of-range angle only when the default, max and
			// min are all known. Otherwise initial is written back as it was read, which is null
			// when nothing was stored.
			if(def_is_ok&max_is_ok&min_is_ok)
			{
				value   = def;
			  initial = Cpl_Net.Main.gRad(def);
			}
		}
		Cpl_Net.Main.cfgSet    (new object[] {"*BAR_PROP*","PARM","PLANANG"},initial);
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		planangMaxTb.setVal(max);
		planangMinTb.setVal(min);
		if(value!=null)
			planangSetTb.setVal(value.Value);
        else
            planangSetTb.Clear();

		// The angle is editable only when the default and both limits are known and the range
		// holds more than one value. Example: min 90 and max 90 leave nothing to choose, so the
		// box is disabled.
		planangSetTb.         Enabled  = def_is_ok & min_is_ok & max_is_ok && !(max==min);
		// The '<' button follows the box, except in a sub dialog, where it stays disabled.
		planangGetBtn.        Enabled  = !isSubDlg() && planangSetTb.Enabled;
		//
		image(null,null);
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//									GLAZING								
	//-------------------------------------------------------------------------
	private void isGd1Chk_CheckedChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","IS_GD1"},isGd1Chk.Checked);
		parmGlazingDefaults();
	}
	//-------------------------------------------------------------------------
	private void isGd2Chk_CheckedChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
    Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","IS_GD2"},isGd2Chk.Checked);
		parmGlazingDefaults();
	}
	//-------------------------------------------------------------------------
	private void gd1Cb_SelectedIndexChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		// The combo box was filled from the same GLAZING|GD key list, sorted the same way, so
		// SelectedIndex indexes key directly.
		Cpl_Net.DataItem       gd  = obj.get(new object[] {"GLAZING","GD"});   object[] key = new object[]{}; gd.getKeyList(ref key); Array.Sort(key); // sortieren Wert
		double                 gd1 = 0.0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","GD1"},ref gd1);
		int                    fill = 0;      obj.        lobjGet   (new object[] {"GLAZING","FILLS"}  ,ref fill); 
		// Side 2 follows side 1 only when GD_EQUAL is set and FILLS is 3.
		bool                   equal = false; obj.        lobjGet(new object[] {"GLAZING","GD_EQUAL"},ref equal);  equal = equal && fill == 3;
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
    int i = gd1Cb.SelectedIndex;
    // An index past the keys, or a non-string key, writes nothing and only refreshes the controls.
    if(i < key.Length && typeof(string) == key[i].GetType())
    {
	    double value = Cpl_Net.Main.strKeyGd((string)key[i]);
	    // strKeyGd turns the key string into the stored number, which is written only when it
	    // differs from PARM|GD1.
	    if(value != gd1)
	    {
        Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","GD1"},value);
        // With equal sides the same value also goes to GD2, whose own combo box is disabled in
        // that case.
        if(equal){Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","GD2"},value);}
        parmGlazingDefaults();
      }
    }
    else parmGlazingDefaults();
	}
	//-------------------------------------------------------------------------
	private void gd2Cb_SelectedIndexChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
    Cpl_Net.DataItem       gd  = obj.get(new object[] {"GLAZING","GD"});   object[] key = new object[]{}; gd.getKeyList(ref key); Array.Sort(key); // sortieren Wert
    double                 gd2 = 0.0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","GD2"},ref gd2);
		//
    Cpl_Net.DtaFilePointer.close(ref obj);
    int i = gd2Cb.SelectedIndex;
    // This is the same lookup as for side 1. There is no coupling back to GD1, because side 2 is
    // disabled whenever the sides are equal.
    if(i < key.Length && typeof(string) == key[i].GetType())
    {
	    double value = Cpl_Net.Main.strKeyGd((string)key[i]);
	    if(value != gd2)
	    {
        Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","GD2"},value);
        parmGlazingDefaults();
      }
    }
    else parmGlazingDefaults();
	}
	//-------------------------------------------------------------------------
	private
	void parmGlazingDefaults()
	{
		// Refills the glazing popup from the object's GLAZING data and the stored PARM values,
		// then redraws.
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.DataItem       parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		Cpl_Net.lUnit          unit       = 0;   if(!obj.get(new object[] {"","INSUNIT"},ref unit))   unit = Cpl_Net.Main.acadUnitGet();
    //
    if(obj.get("GLAZING")!= null && obj.get("GLAZING").isDir())
    {
      // STD is the fallback value for both sides. Its key string also replaces any value whose key
      // is missing from the GD list.
      double def = 0.0;           obj.lobjGet  (new object[] {"GLAZING","STD"},ref def);
      string def_key = Cpl_Net.Main.strGdKey(def);
      
      // Sorting matches the order the two combo handlers use to index the same list.
      Cpl_Net.DataItem       gd   = obj.get(new object[] {"GLAZING","GD"});              object[] key = new object[]{}; gd.getKeyList(ref key); Array.Sort(key);
      int                    fill = 0;      obj.lobjGet   (new object[] {"GLAZING","FILLS"}  ,ref fill); 
	    bool                   equal = false; obj.lobjGet(new object[] {"GLAZING","GD_EQUAL"},ref equal);  equal = equal && fill == 3; // nur bei 3 wählbaren Seiten
    //
      double value1 = def;  if(!Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","GD1"},ref value1)) parm.get("GD1",ref value1);
      string gd1_key = Cpl_Net.Main.strGdKey(value1);
      // A stored value whose key is not in GD is shown and selected as the STD key.
      if(!CplArray.Contains(key,gd1_key)) gd1_key = def_key;
      // A side counts as switched on when its IS_GD entry is missing or nonzero. The side 2 read
      // below reuses v1, and a failed read there still gives true through the first operand.
      int v1 = 1; bool is_gd1 = !Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","IS_GD1"},ref v1) || v1 != 0;
      
      double value2 = def;  if(!Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","GD2"},ref value2)) parm.get("GD2",ref value2);
      string gd2_key = Cpl_Net.Main.strGdKey(value2);
      if(!CplArray.Contains(key,gd2_key)) gd2_key = def_key;
      bool is_gd2 = !Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","IS_GD2"},ref v1) || v1 != 0;
      //
      parm.       set("GD1",is_gd1?(object)value1:null); // ungültVal löschen damit Prüfung auch vor der Parametrisierung ok liefert
      parm.       set("GD2",is_gd2?(object)value2:null); //
      //.........................................................................
      gd1Cb.     Items.Clear();
	    for(int i = 0 ; i < key.Length ; i++)
	    {
        // Each key becomes one item: its numeric value as text, or an empty item for a non-string
        // key. Item positions therefore stay equal to key positions.
        gd1Cb.     Items.Add(key[i].GetType() == typeof(string)? Cpl_Net.Main.strKeyGd((string)key[i]).ToString(): "");
	    }
      // A switched-off side shows the STD key. Setting SelectedIndex raises the change event,
      // which returns because the flag is set.
      gd1Cb.     SelectedIndex = CplArray.IndexOf(key,is_gd1?gd1_key:def_key);
      bool c1;
        // Bit value 1 of FILLS makes side 1 selectable and bit value 2 makes side 2 selectable.
        // Example: FILLS 2 disables side 1 and leaves side 2 usable.
        c1                  = ((fill&1) == 1);
      gd1Cb.      Enabled = c1 &&  is_gd1;
      // With equal sides the side 1 switch is locked and all of side 2 is disabled, which leaves
      // only the side 1 value editable.
      isGd1Chk. Enabled = c1 && !equal;
      isGd1Chk. Checked = is_gd1;
      //
      gd2Cb.     Items.Clear();
	    for(int i = 0 ; i < key.Length ; i++)
	    {
        gd2Cb.     Items.Add(key[i].GetType() == typeof(string)? Cpl_Net.Main.strKeyGd((string)key[i]).ToString(): "");
	    }
      gd2Cb.     SelectedIndex = CplArray.IndexOf(key,is_gd2?gd2_key:def_key);
      bool c2;
        c2                  = ((fill&2) == 2) && !equal;
      gd2Cb.      Enabled = c2 &&  is_gd2;
      isGd2Chk. Enabled = c2 ;
      isGd2Chk. Checked = is_gd2;
      //
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","GD1"   } ,is_gd1?(object)value1:null);
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","IS_GD1"} ,is_gd1);
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","GD2"   } ,is_gd2?(object)value2:null);
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","IS_GD2"} ,is_gd2);
    }
    else
    {
      // Without a GLAZING directory, the popup's group box is disabled and no glazing values are
      // written.
      glazingPop.gb.Enabled = false;
    }
		//
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		image(obj,parm);
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//												EXCHG															
	//-------------------------------------------------------------------------
	private void partsLb_SelectedIndexChanged(object sender, EventArgs ea)
	{
	  // Selecting a part only records it as PARM|BT; parmExchgDefaults then rebuilds the variant
	  // list for it.
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.DataItem       parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		//																 
		object[] btA = new object[]{};
		// The BT keys are sorted so that list positions match partsLb, which parmExchgDefaults
		// fills from the same sorted and filtered list.
		Cpl_Net.DataItem         btG   = obj.get("BT"); if(btG != null && btG.isDir()){btG.getKeyList(ref btA); Array.Sort(btA);}
    Cpl_Net.DataItem         exchgG  = obj.get("EXCHG");  object[] exchgA = new object[]{}; if(exchgG != null && exchgG.isDir()) exchgG.getKeyList(ref exchgA);
    
    Cpl_Net.Ename xr = new Cpl_Net.Ename(); // Xref und Subtract teilweise nicht in EXCHG enthalten 
    // A part is kept when its XREF (an Ename or a string) is a key of EXCHG, or when SUBTRACT is 1
    // and its own key is; all other parts are removed. Decrementing i after RemoveAt rechecks the
    // element that moved into the freed slot. Example: with keys 1, 2, 3 and key 2 removed at i 1,
    // i drops to 0 and rises to 1, so key 3 is tested next.
    for(int i= 0 ; i < btA.Length ; i++)
    {
      object xx = null; string xs = "";
      if     (obj.get(new object[] {"BT",btA[i],"XREF"},ref xr)) xx = xr;
      else if(obj.get(new object[] {"BT",btA[i],"XREF"},ref xs)) xx = xs;
      //
      int sub = 0;  obj.        lobjGet(new object[] {"BT",btA[i],"SUBTRACT"},ref sub); 
      if(!CplArray.Contains(exchgA,xx))
        if(!(sub == 1 && CplArray.Contains(exchgA,btA[i]))) btA = CplArray.RemoveAt(btA,i--);
    }
    //
		string act = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","BT"},ref act);
    // A stored part that is no longer in the filtered list falls back to the first listed part.
    if(!CplArray.Contains(btA,act) && btA.Length > 0 && btA[0].GetType() == typeof(string)) act = (string)btA[0];
		//
		object       btEx    = null;
		if(act.Length > 0)
		{
      // btEx identifies where the part's variants come from: its XREF when it has one, else the
      // part key itself.
      xr = new Cpl_Net.Ename(); string xrw = "";     // Xref
      if     (obj.get(new object[] {"BT",act,"XREF"},ref xr)) btEx = xr;
      else if(obj.get(new object[] {"BT",act,"XREF"},ref xrw)) btEx = xrw;   else  btEx = act;
		}
		//
		object[] exchgAct = new object[]{};
		// ath_bar_exchg_lst lists the variants for btEx. exchg becomes the stored choice for this
		// part when it is in that list, else the first variant.
		if(btEx != null) exchgAct = BarParmDlg.ath_bar_exchg_lst(obj,btEx);
		//
		object      exchg = null;
		if(btEx != null && exchgAct.Length > 0)
		{
      xr  = new Cpl_Net.Ename(); string xrw = "";  // Xref
      if     (Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",act},ref xr )) exchg = xr;
      else if(Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",act},ref xrw)) exchg = xrw;
      if(!CplArray.Contains(exchgAct,exchg))
              exchg = exchgAct[0];
		}
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		if(partsLb.SelectedIndex < btA.Length)
		{
			// Only a different part is written; reselecting the current part changes nothing.
			string bt1 = (string)btA[partsLb.SelectedIndex];
			if(bt1 != act)
			{
				Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","BT" } ,bt1);
				parmExchgDefaults();
			}
		}
	}
	//-------------------------------------------------------------------------
	private void exchgLstLb_SelectedIndexChanged(object sender, EventArgs ea)
	{
	  // Derives the current part and its variant list exactly as the part handler does, then
	  // stores the variant picked in the list.
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		//																 
		object[] btA = new object[]{};
		Cpl_Net.DataItem         btG   = obj.get("BT"); if(btG!=null && btG.isDir()){btG.getKeyList(ref btA); Array.Sort(btA);}
    Cpl_Net.DataItem         exchgG  = obj.get("EXCHG");   object[] exchgA = new object[]{}; if(exchgG != null && exchgG.isDir()) exchgG.getKeyList(ref exchgA);
    //
    Cpl_Net.Ename xr = new Cpl_Net.Ename(); // Xref und Subtract teilweise nicht in EXCHG enthalten 
    for(int i= 0 ; i < btA.Length ; i++)
    {
      object xx = null; string xs = "";
      if     (obj.get(new object[] {"BT",btA[i],"XREF"},ref xr)) xx = xr;
      else if(obj.get(new object[] {"BT",btA[i],"XREF"},ref xs)) xx = xs;
      //
      int sub = 0;  obj.        lobjGet(new object[] {"BT",btA[i],"SUBTRACT"},ref sub); 
      if(!CplArray.Contains(exchgA,xx))
        if(!(sub == 1 && CplArray.Contains(exchgA,btA[i]))) btA = CplArray.RemoveAt(btA,i--);
    }
    //
    string act = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","BT"},ref act);
    if(!CplArray.Contains(btA,act) && btA.Length > 0 && btA[0].GetType() == typeof(string)) act = (string)btA[0];
		//
		object       btEx    = null;
		if(act.Length > 0)
		{
      xr = new Cpl_Net.Ename(); string xrw = ""; // Xref
      if     (obj.get(new object[] {"BT",act,"XREF"},ref xr)) btEx = xr;
      else if(obj.get(new object[] {"BT",act,"XREF"},ref xrw)) btEx = xrw; else  btEx = act;
		}
		//
		object[] exchgAct = new object[]{};
		if(btEx != null) exchgAct = BarParmDlg.ath_bar_exchg_lst(obj,btEx);
		//
		object      exchg = null;
		if(btEx != null && exchgAct.Length > 0)
		{
      xr  = new Cpl_Net.Ename(); string xrw = "";  // Xref
      if     (Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",act},ref xr )) exchg = xr;
      else if(Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",act},ref xrw)) exchg = xrw;
      if(!CplArray.Contains(exchgAct,exchg))
              exchg = exchgAct[0];
		}
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		if(exchgAct.Length > exchgLstLb.SelectedIndex)
		{
			// The list items were added in exchgAct order, so SelectedIndex indexes it directly.
			object exchg1 = exchgAct[exchgLstLb.SelectedIndex];
			if(exchg1 != exchg)
			{
        // Varianten-Eintrag in cfgGet(*BAR_PROP*|PARM|EXCHG|main) erzeugen
        Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","EXCHG",act} ,(exchg1 == btEx)?null:exchg1); // Main ist die Voranlage, d.h. in dieser Voranlage keinen Eintrag machen
				//
        Cpl_Net.DataItem XXrem = new Cpl_Net.DataItem(); XXrem.set(null,exchg1);
			
        Cpl_Net.DtaFilePointer remXX = Cpl_Net.DtaFilePointer.lobjOpen(XXrem);
        object[]          bts    = new object[]{};
        if(remXX != null) remXX.dir("BT",ref bts);
        //---------------------------------------------------------------------
        if(1 == bts.Length && typeof(string) == bts[0].GetType())
        {
          Cpl_Net.DataItem srf = remXX.get(new object[] {"BT",(string)bts[0],"SURFACE"});
          Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",act},srf);
          // defaults0 refreshes the tab state and the object label before the variant list is
          // rebuilt.
          defaults0();
        }
				parmExchgDefaults();
			}
		}
	}
	//-------------------------------------------------------------------------
	private
	void parmExchgDefaults()
	{
		// Rebuilds both exchange lists and the preview. The part filter has to stay identical to
		// the one in the two handlers above, or their SelectedIndex values stop matching these
		// rows.
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		//																 
		object[] btA = new object[]{};
		Cpl_Net.DataItem         btG   = obj.get("BT"); if(btG != null && btG.isDir()){btG.getKeyList(ref btA); Array.Sort(btA);}
    Cpl_Net.DataItem         exchgG  = obj.get("EXCHG");  object[] exchgA = new object[]{}; if(exchgG != null && exchgG.isDir()) exchgG.getKeyList(ref exchgA);
    
    Cpl_Net.Ename xr = new Cpl_Net.Ename();
    for(int i= 0 ; i < btA.Length ; i++)
    {
      object xx = null; string xs = "";
      if     (obj.get(new object[] {"BT",btA[i],"XREF"},ref xr)) xx = xr;
      else if(obj.get(new object[] {"BT",btA[i],"XREF"},ref xs)) xx = xs;
      //
      int sub = 0;  obj.        lobjGet(new object[] {"BT",btA[i],"SUBTRACT"},ref sub); 
      if(!CplArray.Contains(exchgA,xx))
        if(!(sub == 1 && CplArray.Contains(exchgA,btA[i]))) btA = CplArray.RemoveAt(btA,i--);
    }
    //
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","BT"},ref bt);
    if(!CplArray.Contains(btA,bt) && btA.Length > 0 && btA[0].GetType() == typeof(string)) bt = (string)btA[0];
		//
		partsLb.Items.Clear();
		for(int i= 0 ; i < btA.Length ; i++)
		{
      // A non-string key gets an empty item, so positions stay aligned with btA.
      string item = btA[i].GetType() == typeof(string)?ath.bar_bt_label(obj,"BT",(string)btA[i],"-1"):"";
			partsLb.Items.Add(item);
		}
		//
		if(btA.Length > 0 && bt.Length > 0)
		{
			int index = CplArray.IndexOf(btA,bt);
			if( index >= 0 && index < partsLb.Items.Count)
			partsLb.SelectedIndex = index;
		}
		//
		object       btEx    = null;
		if(bt.Length > 0)
		{
      xr = new Cpl_Net.Ename(); string xrw = ""; // Xref
      if     (obj.get(new object[] {"BT",bt,"XREF"},ref xr)) btEx = xr;
      else if(obj.get(new object[] {"BT",bt,"XREF"},ref xrw)) btEx = xrw; else  btEx = bt;
		}
		//
		object[] exchgAct = new object[]{};
		if(btEx != null) exchgAct = BarParmDlg.ath_bar_exchg_lst(obj,btEx);
		//
		object      exchg = null;
		if(btEx != null && exchgAct.Length > 0)
		{
      xr  = new Cpl_Net.Ename(); string xrw = "";  // Xref
      if     (Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",bt},ref xr )) exchg = xr;
      else if(Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",bt},ref xrw)) exchg = xrw;
      if(!CplArray.Contains(exchgAct,exchg))
              exchg = exchgAct[0];
		}
		//
		exchgLstLb.Items.Clear();
		for(int i = 0 ; i < exchgAct.Length ; i++)
		{
			string item = "";
			// Item text: the key NUL gets the localized 'Entfällt' text, a variant that is one of
			// the listed parts gets that part's label, and any other variant is opened to read its
			// own label.
			if(exchgAct[i].GetType() == typeof(string) && (string)exchgAct[i] == "NUL") item = Cpl_Net.Main.msgGet("ATH_BAR_003","Entfällt");
				else if(CplArray.Contains(btA,exchgAct[i])) item = ath.bar_bt_label(obj,"BT",(string)exchgAct[i],"-1");
			else { Cpl_Net.DataItem itemXX = new Cpl_Net.DataItem(); itemXX.set(null,exchgAct[i]);
              // The using block disposes the variant pointer once its label has been read.
              using(Cpl_Net.DtaFilePointer remXX = Cpl_Net.DtaFilePointer.lobjOpen(itemXX))
                        if(remXX!=null) item = BarParmDlg.ath_bar_label1(remXX,"-1"); }
      //
			exchgLstLb.Items.Add(item);
		}
		//
  	if(exchgAct.Length > 0 && exchg != null)
		{
			int index = CplArray.IndexOf(exchgAct,exchg);
			if( index >= 0 && index < exchgLstLb.Items.Count)
			exchgLstLb.SelectedIndex = index;
		}
		//
		for(int i=            0 ; i < exchgAct.Length ; i++)
		{
      Cpl_Net.DtaFilePointer fl = null;
      if(typeof(string)     == exchgAct[i].GetType()) fl = Cpl_Net.DtaFilePointer.lobjOpen((string)exchgAct[i]);
      else if(typeof(Cpl_Net.Ename) == exchgAct[i].GetType()) fl = Cpl_Net.DtaFilePointer.lobjOpen((Cpl_Net.Ename)exchgAct[i]);
			if(fl == null) fl = new Cpl_Net.DtaFilePointer();
			if(fl.get(new object[] {"BT","1","SURFACE"}) != null) break;
		}
		//

		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		if(parm == null || !parm.isDir()) parm = new Cpl_Net.DataItem();
		parm.set("ACT",bt);
    parm.set(new object[] {"EXCHG",bt},exchg!=btEx?exchg:null);
		//
		image(obj,parm);
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//											SURFACE										
	//-------------------------------------------------------------------------
	private
	void btLstCb_SelectedIndexChanged(object sender, EventArgs e)
	{
	  // Stores the chosen part under *BAR_PROP*|BT, outside PARM, and refreshes the surface popup.
	  if(m_defaults_is_running == true) return;
		//
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(objOpen());
		string  bt;  int ix = btLstCb.SelectedIndex;
		// Positions match because parmSurfaceDefaults fills btLstCb from the same
		// cpl_bar_surface_bt_lst result.
		if(btA.Length > 0 && ix < btA.Length)
		{
			bt = btA[ix];
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","BT"},bt);
			parmSurfaceDefaults();
		}
	}
	//-------------------------------------------------------------------------
	private
	void isTotalChk_CheckedChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(obj);
		// All surface handlers resolve the part the same way: the stored BT if it is still listed,
		// else the first listed part, else an empty string.
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
		if(parm == null) parm = new Cpl_Net.DataItem();
		//
		Cpl_Net.DataItem baseSurface = null;
		// Switching the total coating on copies the object's base TOTAL entry; baseSurface is null when
		// barParm0 returns null, so this needs a base SURFACE entry for the part.
		if(Cpl_Net.Main.barParm0(obj)!=null) baseSurface = Cpl_Net.Main.barParm0(obj).get(new object[] {"SURFACE",bt});
		// Unchecking writes null to PARM|SURFACE|bt|TOTAL, after which parmSurfaceDefaults offers
		// the partial surfaces again.
		if(isTotalChk.Checked)
    {
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"TOTAL"},baseSurface.get("TOTAL"));
    }
		else
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"TOTAL"},null);
		//
		parmSurfaceDefaults();
	}
	//-------------------------------------------------------------------------
	private
	void surfaceTotalBtn_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(objOpen());
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
		//
    Cpl_Net.Main.cfgSet(new object[] {"*SURFACE*","CALL"},"SELECT");
    // CALL is set to SELECT before the surface object is opened and SurfaceEditDlg.menu is shown.
    // menu returns whether the user confirmed, and the picked entry is then read from
    // *SURFACE*|BT.
    Cpl_Net.Ename surfaceEn = new Cpl_Net.Ename(); Cpl_Net.DtaFilePointer surfaceXX = null;  if(Cpl_Net.Main.editObj(ref surfaceEn,"SURFACE")) surfaceXX = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_ENAME,Cpl_Net.DtaFilePointer.kReadWrite,surfaceEn,null);
		if(parm == null) parm = new Cpl_Net.DataItem();
		// The current total coat name, if one is stored, is passed to btSearch before the menu
		// opens.
		string surface = "";  parm.get(new object[] {"TOTAL","COAT","NAME"},ref surface);
    if(surface.Length > 0) SurfaceEditDlg.btSearch(surface); 
    bool ok = SurfaceEditDlg.menu();
    string bt1 = "";  Cpl_Net.Main.cfgGet(new object[] {"*SURFACE*","BT"},ref bt1);
    if(ok&&bt1.Length>0) 
    {
      // The picked entry is copied from the surface object into PARM|SURFACE|bt|TOTAL|COAT.
      Cpl_Net.DataItem surface1 = surfaceXX.get(bt1);
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"TOTAL","COAT"},surface1);
			parmSurfaceDefaults();
    }
    // The surface object is closed whether or not a surface was picked.
    if(surfaceXX!=null){Cpl_Net.DtaFilePointer.close(ref surfaceXX);}

	}
	//-------------------------------------------------------------------------
	private
	void isSurface1Chk_CheckedChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(obj);
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
    Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
    //
    Cpl_Net.DataItem baseSurface = null;
    if(Cpl_Net.Main.barParm0(obj)!=null) baseSurface = Cpl_Net.Main.barParm0(obj).get(new object[] {"SURFACE",bt});
    // Same as the total switch, for partial surface 1: checking copies entry 1 of the part's base
    // SURFACE, and unchecking removes it.
    if(isSurface1Chk.Checked)
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"1"},baseSurface.get("1"));
    else 
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"1"},null);
    //
		parmSurfaceDefaults();
	}
	//-------------------------------------------------------------------------
	private
	void surface1Btn_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(objOpen());
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
		//
    Cpl_Net.Main.cfgSet(new object[] {"*SURFACE*","CALL"},"SELECT");
    Cpl_Net.Ename surfaceEn = new Cpl_Net.Ename(); Cpl_Net.DtaFilePointer surfaceXX = null; 
    // Same selection flow as the total button, for surface 1, writing to PARM|SURFACE|bt|1|COAT.
    if(Cpl_Net.Main.editObj(ref surfaceEn,"SURFACE")) surfaceXX = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_ENAME,Cpl_Net.DtaFilePointer.kReadWrite,surfaceEn,null);
		//search 
		string surface = "";  parm.get(new object[] {"1","COAT","NAME"},ref surface);
    if(surface.Length > 0) SurfaceEditDlg.btSearch(surface); 
    //
    bool ok = SurfaceEditDlg.menu();
    string bt1 = "";  Cpl_Net.Main.cfgGet(new object[] {"*SURFACE*","BT"},ref bt1);
    if(ok&&bt1.Length>0) 
    {
      Cpl_Net.DataItem surface1 = surfaceXX.get(bt1);
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"1","COAT"},surface1);
			parmSurfaceDefaults();
    }
    if(surfaceXX!=null){Cpl_Net.DtaFilePointer.close(ref surfaceXX);}
	}
	//-------------------------------------------------------------------------
	private
	void isSurface2Chk_CheckedChanged(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		string[] btA   = BarParmDlg.cpl_bar_surface_bt_lst(obj);
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
    //
    Cpl_Net.DataItem baseSurface = null;
    if(Cpl_Net.Main.barParm0(obj)!=null) baseSurface = Cpl_Net.Main.barParm0(obj).get(new object[] {"SURFACE",bt});
    // Same as the surface 1 switch, for entry 2 of the base SURFACE.
    if(isSurface2Chk.Checked)
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"2"},baseSurface.get("2"));
    else 
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"2"},null);
    //
		parmSurfaceDefaults();
	}
	//-------------------------------------------------------------------------
	private
	void surface2Btn_Click(object sender, EventArgs e)
	{
	  if(m_defaults_is_running == true) return;
		//
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(objOpen());
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		//
		Cpl_Net.DataItem parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
		//
    Cpl_Net.Main.cfgSet(new object[] {"*SURFACE*","CALL"},"SELECT");
    Cpl_Net.Ename surfaceEn = new Cpl_Net.Ename(); Cpl_Net.DtaFilePointer surfaceXX = null; 
    // Same selection flow as the total button, for surface 2, writing to PARM|SURFACE|bt|2|COAT.
    if(Cpl_Net.Main.editObj(ref surfaceEn,"SURFACE")) surfaceXX = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_ENAME,Cpl_Net.DtaFilePointer.kReadWrite,surfaceEn,null);
    //
		string surface = "";  parm.get(new object[] {"2","COAT","NAME"},ref surface);
    if(surface.Length > 0) SurfaceEditDlg.btSearch(surface); 
    bool ok = SurfaceEditDlg.menu();
    string bt1 = "";  Cpl_Net.Main.cfgGet(new object[] {"*SURFACE*","BT"},ref bt1);
    if(ok&&bt1.Length>0) 
    {
      Cpl_Net.DataItem surface1 = surfaceXX.get(bt1);
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt,"2","COAT"},surface1);
			parmSurfaceDefaults();
    }
    if(surfaceXX!=null){Cpl_Net.DtaFilePointer.close(ref surfaceXX);}
		//
	}
	//-------------------------------------------------------------------------
	private
	void parmSurfaceDefaults()
	{
		// Refills the surface popup for one part and draws its own surface preview instead of
		// going through image.
		m_defaults_is_running = true;
		//
    Cpl_Net.DtaFilePointer remXX = objOpen();
		string[] btA = BarParmDlg.cpl_bar_surface_bt_lst(remXX);
		string bt = ""; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BT"},ref bt);
		if(!CplArray.Contains(btA,bt)) bt = btA.Length > 0?btA[0]:"";
		// PARM|SURFACE|bt holds this dialog's edits. baseSurface holds the object's own values
		// from barParm0, which decide what can be switched on.
		Cpl_Net.DataItem parm         = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","SURFACE",bt});
    if(parm == null) parm = new Cpl_Net.DataItem();
   	//
		Cpl_Net.DataItem baseSurface = null;
		if(Cpl_Net.Main.barParm0(remXX)!=null) baseSurface = Cpl_Net.Main.barParm0(remXX).get(new object[] {"SURFACE",bt});
		if(baseSurface == null) baseSurface = new Cpl_Net.DataItem();
		//	
		Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","BT"},bt);
		//
		btLstCb.Items.Clear();
    // One combo item per part. When a variant is chosen for the part, label and order come from
    // that variant's single part; otherwise they come from the object.
    foreach(string bt1 in btA)
    {
      string label    = "";   string order = "";
			Cpl_Net.DataItem EXCHG    = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",bt1});
			if(EXCHG  != null)
			{
        Cpl_Net.DtaFilePointer remEX = Cpl_Net.DtaFilePointer.lobjOpen(EXCHG);
        object[] remBT = new object[]{};
        if(remEX != null) remEX.dir("BT",ref remBT);
        if(1 == remBT.Length && typeof(string) == remBT[0].GetType())
				{
          label    = Cpl_Net.Main.barBtLabel0    (remEX.get((object)null),"BT",(string)remBT[0]);
          order   =  Cpl_Net.Main.barBtOrder0    (remEX.get((object)null),"BT",(string)remBT[0]);
				}
			}
			else
      {
        label    = Cpl_Net.Main.barBtLabel0    (remXX.get((object)null),"BT",(string)bt1);
        order   =  Cpl_Net.Main.barBtOrder0    (remXX.get((object)null),"BT",(string)bt1);
      }
			string item = label + " " + order;
			  // Example: label A and order 12 give "A 12"; if both are empty, the item reads
			  // "???".
			  if(string.IsNullOrEmpty(item.Trim()))  item = "???";
			btLstCb.Items.Add(item);
    }
		if(btA.Length > 0 && CplArray.Contains(btA,bt))
			btLstCb.SelectedIndex = CplArray.IndexOf(btA,bt);
		//......................................................................
		Cpl_Net.DataItem EXCHGG    = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","EXCHG",bt});
		// When a variant is chosen for the current part and holds one part, the preview reads from
		// the variant: bt and remXX are switched to it.
		if(EXCHGG!=null)
		{
      Cpl_Net.DtaFilePointer remEX = Cpl_Net.DtaFilePointer.lobjOpen(EXCHGG);  // Dateipointer auf Klasse
      object[] remBT = new object[]{};
      if(remEX != null) remEX.dir("BT",ref remBT);
      if(1 == remBT.Length && typeof(string) == remBT[0].GetType())
      {
        bt = (string)remBT[0];
        remXX = remEX;           // aus BT des Objekts neuer Datenpunkt auf SURFACE
      }
		}
		object[] materialA           = new object[]{};
		//
		isTotalChk.Enabled = false;
		// There are three cases. A TOTAL entry in PARM shows the total coat and disables both
		// partial surfaces. A TOTAL only in the base offers the total switch unchecked. Otherwise
		// surfaces 1 and 2 are handled separately.
		if(parm.get("TOTAL") != null)
		{
			isTotalChk.Enabled = true;
			isTotalChk.Checked = true;
			//
			Cpl_Net.DataItem coat        = parm.get(new object[] {"TOTAL","COAT"});
			if(coat == null){coat = new Cpl_Net.DataItem();}
			//
			string s_name = ""; coat.get("NAME",ref s_name);
			nameTotalLbl.Text = s_name;
			string s_label = ""; coat.get("LABEL",ref s_label);
			labelTotalLbl.Text = Cpl_Net.Main.bezGet(s_label);
			//
			colorTotalPb.Enabled = true;
			colorTotalPb.Visible = true;
			Cpl_Net.Color color = new Cpl_Net.Color();
			// The colour is read from the coat item itself; without one, the swatch is hidden.
			if(coat.get((object)null,ref color))
				colorTotalPb.BackColor = color.asColor();
			else
				colorTotalPb.Visible   = false;
			//
			surfaceTotalBtn.Enabled = true;
			//
			isSurface1Chk.    Enabled   = false;
			isSurface1Chk.    Checked   = false;
			name1Lbl.         Text      = "";
			label1Lbl.        Text      = "";
			color1Pb.         Visible   = false;
			surface1Btn.      Enabled   = false;
			//
			isSurface2Chk.    Enabled   = false;
			isSurface2Chk.    Checked   = false;
			name2Lbl.         Text      = "";
			label2Lbl.        Text      = "";
			color2Pb.         Visible   = false;
			surface2Btn.      Enabled   = false;
		}
		else if(baseSurface.getKeyList(ref materialA,"TOTAL"))
		{
			isTotalChk.Enabled = true;
			isTotalChk.Checked = false;
			nameTotalLbl.Text = "";
			labelTotalLbl.Text = "";
			colorTotalPb.Visible   = false;
			surfaceTotalBtn.Enabled = true;
			//
			isSurface1Chk.    Enabled   = false;
			isSurface1Chk.    Checked   = false;
			name1Lbl.         Text      = "";
			label1Lbl.        Text      = "";
			color1Pb.         Visible   = false;
			surface1Btn.      Enabled   = false;
			//
			isSurface2Chk.    Enabled   = false;
			isSurface2Chk.    Checked   = false;
			name2Lbl.         Text      = "";
			label2Lbl.        Text      = "";
			color2Pb.         Visible   = false;
			surface2Btn.      Enabled   = false;
		}
		else
		{
			isTotalChk.       Enabled   = false;
			isTotalChk.       Checked   = false;
			nameTotalLbl.     Text      = "";
			labelTotalLbl.    Text      = "";
			colorTotalPb.     Visible   = false;
			surfaceTotalBtn.  Enabled   = false;
			//
			isSurface1Chk.    Enabled   = false;
			// A partial surface present in PARM is checked and editable. Its name, label and
			// colour are shown only when a coat NAME exists.
			if(parm.getKeyList(ref materialA,"1"))
			{
				isSurface1Chk.    Enabled   = true;
				isSurface1Chk.    Checked   = true;
				if(parm.get(new object[] {"1","COAT","NAME"}) != null)
				{
					Cpl_Net.DataItem coat        = parm.get(new object[] {"1","COAT"});
					if(coat == null){coat = new Cpl_Net.DataItem();}
					//
					string s_name = ""; coat.get("NAME",ref s_name);
					name1Lbl.Text = s_name;
					string s_label = ""; coat.get("LABEL",ref s_label);
					label1Lbl.Text = Cpl_Net.Main.bezGet(s_label);
					//
					color1Pb.       Enabled   = true;
					color1Pb.       Visible   = true;
					Cpl_Net.Color color = new Cpl_Net.Color();
					if(coat.get((object)null,ref color))
					  color1Pb.BackColor = color.asColor();
					else
						color1Pb.Visible   = false;
				}
				else
				{
					name1Lbl.   Text    = "";
					label1Lbl.  Text    = "";
					color1Pb.   Visible = false;
				}
				surface1Btn.    Enabled   = true;
			}
			else
			{
				// Otherwise the switch is offered only when the base has an entry 1 that it could
				// copy.
				baseSurface.getKeyList(ref materialA,"1");
				isSurface1Chk.    Enabled   = materialA.Length > 0;
				isSurface1Chk.    Checked   = false;
				name1Lbl.         Text      = "";
				label1Lbl.        Text      = "";
				color1Pb.         Visible   = false;
				surface1Btn.      Enabled   = false;
			}
			//
			isSurface2Chk.    Enabled   = false;
			// The same rules apply to surface 2.
			if(parm.getKeyList(ref materialA,"2"))
			{
				isSurface2Chk.    Enabled   = true;
				isSurface2Chk.    Checked   = true;
				if(parm.get(new object[] {"2","COAT","NAME"}) != null)
				{
					Cpl_Net.DataItem coat        = parm.get(new object[] {"2","COAT"});
					if(coat == null){coat = new Cpl_Net.DataItem();}
					//
					string s_name = ""; coat.get("NAME",ref s_name);
					name2Lbl.Text = s_name;
					string s_label = ""; coat.get("LABEL",ref s_label);
					label2Lbl.Text = Cpl_Net.Main.bezGet(s_label);
					//
					color2Pb.       Enabled   = true;
					color2Pb.       Visible   = true;
					Cpl_Net.Color color = new Cpl_Net.Color();
					if(coat.get((object)null,ref color))
					  color2Pb.BackColor = color.asColor();
					else
						color2Pb.Visible = false;
				}
				else
				{
					name2Lbl.   Text    = "";
					label2Lbl.  Text    = "";
					color2Pb.   Visible = false;
				}
				surface2Btn.    Enabled   = true;
			}
			else
			{
				baseSurface.getKeyList(ref materialA,"2");
				isSurface2Chk.    Enabled   = materialA.Length > 0;
				isSurface2Chk.    Checked   = false;
				name2Lbl.         Text      = "";
				label2Lbl.        Text      = "";
				color2Pb.         Visible   = false;
				surface2Btn.      Enabled   = false;
			}
		}
		//
		Cpl_Net.DataItem parmK        = new Cpl_Net.DataItem();
		    parmK.set("GRP","BT");
        parmK.set("BT"                     ,bt);
    //
        Cpl_Net.DataItem XXX         = remXX.get((object)null);
            XXX.set(new object[] {"BT",bt,"SURFACE"} ,parm);

		Cpl_Net.DtaFilePointer obj     = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kReadWrite,XXX);
		Cpl_Net.DtaFilePointer parmO   = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kReadWrite,parmK);
		//
		imgDp.gdx().clear();
		imgDp.gdx().AddDisplayList(Cpl_Net.Main.gdx_image_bar_surface(obj,parmO));
		// Zooms to fit the surface preview just drawn.
		imgDp.zoomExtents();
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//											STRETCH																
	//-------------------------------------------------------------------------
  private 
  void dbSetTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Checks the width against STRETCH XMIN and XMAX. The starting value is PARM|DB, or the
    // object's DB when none is stored. Example: limits 50 and 120 with an entry of 130 show "…: 50
    // ... 120" and put the starting value back.
    Cpl_Net.DtaFilePointer obj = objOpen();
    double db = 0.0;          obj.get("DB",          ref db);
    double db_max = 0.0;      obj.get(new object[] {"STRETCH","XMAX"},ref db_max);
    double db_min = 0.0;      obj.get(new object[] {"STRETCH","XMIN"},ref db_min);
	  double initial=db; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","DB"},ref initial);
    Cpl_Net.DtaFilePointer.close(ref obj);
    double value = 0.0; dbSetTb.getVal(ref value);
    // Missing limits stay 0.0, so only 0 would pass; parmStretchDefaults disables the box in that
    // case.
    if(!(db_min <= value)
     ||!(value <= db_max))
    {
	    MessageBox.Show(
		    Cpl_Net.Main.msgGet("ATH_BAR_002","Wertebereich") + 
		    ": "                           + 
		    db_min.ToString() + " ... " + db_max.ToString(),
		    Cpl_Net.Main.MsgBoxTitle()    ,
		    MessageBoxButtons.OK          ,
		    MessageBoxIcon.Warning);
        value = initial;
        dbSetTb.setVal(value);
    }
    // Only a changed width is stored, followed by a refresh and redraw.
    if(value != initial)
    {
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","DB"},value);
      parmStretchDefaults();
    }
  }
  //-------------------------------------------------------------------------
  private 
  void dbGetBtn_Click(object sender, EventArgs e)
  {
    // Ends the dialog with return code 101 for the width; the thickness button uses 102.
    m_ret = 101 ;  Close();
  }	
	//-------------------------------------------------------------------------
  private 
  void ddSetTb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
  {
    // Same check for the thickness, against YMIN and YMAX, stored as PARM|DD.
    Cpl_Net.DtaFilePointer obj = objOpen();
    double dd = 0.0;          obj.get("DD",          ref dd);
    double dd_max = 0.0;      obj.get(new object[] {"STRETCH","YMAX"},ref dd_max);
    double dd_min = 0.0;      obj.get(new object[] {"STRETCH","YMIN"},ref dd_min);
	  double initial=dd; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","DD"},ref initial);
    Cpl_Net.DtaFilePointer.close(ref obj);
    double value = 0.0; ddSetTb.getVal(ref value);
    if(!(dd_min <= value)
     ||!(value <= dd_max))
    {
	    MessageBox.Show(
		    Cpl_Net.Main.msgGet("ATH_BAR_002","Wertebereich") + 
		    ": "                           + 
		    dd_min.ToString() + " ... " + dd_max.ToString(),
		    Cpl_Net.Main.MsgBoxTitle()    ,
		    MessageBoxButtons.OK          ,
		    MessageBoxIcon.Warning);
        value = initial;
        ddSetTb.setVal(value);
    }
    if(value != initial)
    {
      Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","DD"},value);
      parmStretchDefaults();
    }
  }

	//-------------------------------------------------------------------------
  private 
  void ddGetBtn_Click(object sender, EventArgs e)
  {
    // Ends the dialog with return code 102 for the thickness.
    m_ret = 102 ;  Close();
  }	
	//------------------------------------------------------------------------------
	private
	void parmStretchDefaults()
	{
		m_defaults_is_running = true;
		//
    Cpl_Net.DtaFilePointer obj = objOpen();
    double db = 0.0;   obj.get("DB",ref db);
		Cpl_Net.DataItem       parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
    // The width counts as stretchable only when both XMAX and XMIN exist; && skips reading XMIN
    // once XMAX is missing.
    double db_max = 0.0, db_min = 0.0;  bool db_is_ok = obj.get(new object[] {"STRETCH","XMAX"},ref db_max) && obj.get(new object[] {"STRETCH","XMIN"},ref db_min);
    //
    double dd = 0.0;   obj.get("DD",ref dd);
    double dd_max = 0.0, dd_min = 0.0;  bool dd_is_ok = obj.get(new object[] {"STRETCH","YMAX"},ref dd_max) && obj.get(new object[] {"STRETCH","YMIN"},ref dd_min);
    //
		Cpl_Net.DtaFilePointer.close(ref obj);
    //
    double db1 = db; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","DB"},ref db1);
    double dd1 = dd; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","DD"},ref dd1);
    //
    parm.set("DB",db_is_ok?(object)db1:null);
    // The item passed to image gets DB and DD only for stretchable directions, and null otherwise.
    parm.set("DD",dd_is_ok?(object)dd1:null);
    //
    if(db_is_ok)
    {
      dbMaxTb.setVal(db_max);
      dbMinTb.setVal(db_min);
      dbSetTb.setVal(db1);
    }
    else
    {
      dbMaxTb.Clear();
      dbMinTb.Clear();
      dbSetTb.Clear();
    }
    // For a direction without limits, the boxes are cleared and the entry box disabled.
    dbSetTb.Enabled = db_is_ok;
    // The '<' button follows the box, except in a sub dialog.
    dbGetBtn.Enabled = !isSubDlg() && dbSetTb.Enabled;
    if(dd_is_ok)
    {
			ddMaxTb.setVal(dd_max);
			ddMinTb.setVal(dd_min);
			ddSetTb.setVal(dd1);
    }
    else
    {
      ddMaxTb.Clear();
      ddMinTb.Clear();
      ddSetTb.Clear();
    }
    ddSetTb.Enabled = dd_is_ok;
    ddGetBtn.Enabled = !isSubDlg() && ddSetTb.Enabled;
		//
    image(obj,parm);
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//										STRUT																		
	//-------------------------------------------------------------------------
	private
	void consCb_SelectedIndexChanged(object sender, EventArgs e)
	{
		// The construction list depends on the object's STRUT|CONS. The current value is the
		// stored PARM|STRUT, or CONS when nothing is stored.
		Cpl_Net.DtaFilePointer obj = objOpen();
		string                 cons = null;     obj.get(new object[] {"STRUT","CONS"},ref cons);
		QuavaNorSharp.Basics.CplMap_Unsorted<string,string> lst = BarParmDlg.ath_bar_strut_lst(cons);
		//
		string                 value = null;
	  if(!Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","STRUT"},ref value)) value = cons;
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
	 	string value1 = consCb.SelectedIndex < lst.Count ? lst.Keys[consCb.SelectedIndex] : null;
		// Example: selecting the second item writes lst.Keys[1]; an index at or past the list's
		// end writes null.
		if(value1 != value)
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","PARM","STRUT"},value1);
			parmStrutDefaults();
		}
	}
	//-------------------------------------------------------------------------
	private
	void parmStrutDefaults()
	{
		m_defaults_is_running = true;
		//
		Cpl_Net.DtaFilePointer obj = objOpen();
		Cpl_Net.DataItem       parm        = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		//
		string         cons = null;  obj.get(new object[] {"STRUT","CONS"},ref cons);
		QuavaNorSharp.Basics.CplMap_Unsorted<string,string> lst    = BarParmDlg.ath_bar_strut_lst(cons);
		//
		string         value = null;
	  if(!Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM","STRUT"},ref value)) value = cons;
    // A value that is not a key of the list becomes null, which leaves the combo box without a
    // selection and disabled.
    if(!lst.ContainsKey(value)) value = null;
		Cpl_Net.DtaFilePointer.close(ref obj);
		//
		parm.set("STRUT",value);
		//
		consCb.Items.Clear();
		// Items are the list's values in list order, so IndexOfKey gives the matching position.
		for(int i = 0 ; i < lst.Count ; i++)
		{
			consCb.Items.Add(lst.Values[i]);
		}
		if(value != null)
			consCb.SelectedIndex = lst.IndexOfKey(value);
		//
		consCb.Enabled = value != null;
		//
    image(obj,parm);
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	//									V	I	E	W						
	//-------------------------------------------------------------------------
	private void axisRadio_CheckedChanged(object sender, EventArgs e)
	{
		// The view radios, the list and the buttons all route to viewAction with a fixed key
		// string. They do not check Checked, so a radio calls it both when it becomes checked and
		// when it becomes unchecked.
		viewAction("axis");}
	private void rectRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("rect");}
	private void cutRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("cut" );}
	private void fullRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("full");}
	private void barAxRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bar_ax");}
	private void barSolidRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bar_solid");}
	private void vmode0Radio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("vmode0");}
	private void vmode2Radio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("vmode2");}
	private void vmode4Radio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("vmode4");}
	private void barLconRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bar_lcon");}
	private void barLsolRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bar_lsol");}
	private void barLbarRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bar_lbar");}
	private void orderRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("order");}
	private void classRadio_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("class");}
	private void btLstLb_SelectedIndexChanged(object sender, EventArgs e)
	{
		viewAction("bt_lst");}
	private void visOnBtn_Click(object sender, EventArgs e)
	{
		viewAction("vis_on");}
	private void visOffBtn_Click(object sender, EventArgs e)
	{
		viewAction("vis_off");}
	private void bgrSepChk_CheckedChanged(object sender, EventArgs e)
	{
		viewAction("bgr_sep");}

	//-------------------------------------------------------------------------
	private
	void viewAction(string key)
	{
		// Reads the *BT_VIS* state once; the key string then selects which single setting is
		// written.
		if(m_defaults_is_running == true) return;
		//
		Cpl_Net.DataItem       bt_lst      = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","BT_LST"});
		string[]               bt          = new string[] {};
		Cpl_Net.Main.cfgGet    (new object[] {"*BT_VIS*","BT"}    ,ref bt);
		string                 filter = ""; Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","FILTER"},ref filter);
		Cpl_Net.DataItem       cut_lst     = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","CUT_LST"});
		string[]               cut         = new string[] {};
		Cpl_Net.Main.cfgGet    (new object[] {"*BT_VIS*","CUT"}   ,ref cut);
		//
    int vmode = 0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","VMODE"},ref vmode);
		//
		// Beschreiben der Variablen
		if(key == "axis")
		{
			// VIEW 0 to 3 belong to the axis, rect, cut and full radios, and viewDefaults redraws
			// after each change.
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VIEW"},0);
			viewDefaults();
		}
		else if(key == "rect")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VIEW"},1);
			viewDefaults();
		}
		else if(key == "cut")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VIEW"},2);
			viewDefaults();
		}
		else if(key == "full")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VIEW"},3);
			viewDefaults();
		}
		else if(key == "bar_ax")
		{
			// Object snap and layer mode are only stored; no redraw follows, and the same holds
			// for VMODE.
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","OSNAP"},0);
		}
		else if(key == "bar_solid")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","OSNAP"},1);
		}
		else if(key == "vmode0")
		{
			// VMODE keeps bits 2 and 4 mutually exclusive and leaves all other bits alone.
			// Example: from 7, vmode2 gives 3, then vmode4 gives 5, then vmode0 gives 1.
			if((vmode & 2) == 2) vmode-=2;
			if((vmode & 4) == 4) vmode-=4;
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VMODE"},vmode);
		}
		else if(key == "vmode2")
		{
			if((vmode & 4) == 4) vmode-=4;
			vmode |= 2;
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VMODE"},vmode);
		}
		else if(key == "vmode4")
		{
			if((vmode & 2) == 2) vmode-=2;
			vmode |= 4;
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","VMODE"},vmode);
		}
		else if(key == "bar_lcon")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","LAYMOD"},0);
		}
		else if(key == "bar_lsol")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","LAYMOD"},1);
		}
		else if(key == "bar_lbar")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","LAYMOD"},2);
		}
		else if(key == "order")
		{
			// Switches the list between parts ('ORDER') and cut classes ('CUT'); viewDefaults
			// refills it.
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","FILTER"},"ORDER");
			viewDefaults();
		}
		else if(key == "class")
		{
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","FILTER"},"CUT");
			viewDefaults();
		}
		else if(key == "bt_lst" && filter == "ORDER")
		{
			string[] lst = null;
			// Selected rows map to the keys of BT_LST by position, since viewDefaults lists the
			// rows in key order. InsertAt at 0 reverses them: rows 0 and 2 of keys A, B, C store
			// C, A.
			int[] id = new int[btLstLb.SelectedIndices.Count];  btLstLb.SelectedIndices.CopyTo(id,0);
			object[] order = new object[]{};
			if(bt_lst != null) bt_lst.getKeyList(ref order); 
			foreach(int id1 in id)
			{
				lst = CplArray.InsertAt(lst,0,(string)order[id1]);
			}
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT"} ,lst);
		}
		else if(key == "bt_lst" && filter == "CUT")
		{
			string[] lst = null;
			int[] id = new int[btLstLb.SelectedIndices.Count];  btLstLb.SelectedIndices.CopyTo(id,0);
			object[] order = new object[]{};
			// The same row-to-key mapping for the cut-class filter, against CUT_LST.
			if(bt_lst != null) cut_lst.getKeyList(ref order); 
			foreach(int id1 in id)
			{
				lst = CplArray.InsertAt(lst,0,(string)order[id1]);
			}
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","CUT"} ,lst);
		}
		else if(key == "vis_on" && filter == "ORDER")
		{
      // VIS 1 marks a part shown and VIS 2 marks it hidden; btInvis hides a part when either its
      // order or its cut class has VIS 2.
      foreach(string btA in bt)
      {
				Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT_LST",btA,"VIS"},1);
      }
			visUpd(false);
			viewDefaults();
		}
		else if(key == "vis_on" && filter == "CUT")
		{
			if(bt_lst != null)
			{
				// Setting a class also sets every BT_LST part whose CUT is one of the selected
				// classes, so parts follow their class.
				foreach(string cut1 in cut)
				{
					Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","CUT_LST",cut1,"VIS"},1);
				}
        {object[] bt2=new object[]{};bt_lst.getKeyList(ref bt2);
        foreach(object bt1 in bt2)
        {
					string cut1 = "";  bt_lst.get(new object[] {bt1,"CUT"},ref cut1);
					if(CplArray.Contains(cut,cut1))
					{
						Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT_LST",bt1,"VIS"},1);
					}
        }
				// visUpd(false) rebuilds both lists while keeping the current selection.
				visUpd(false);}
			}
			else
			{
				// Without a part list, only the classes change.
				foreach(string cut1 in cut)
				{
					Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","CUT_LST",cut1,"VIS"},1);
				}
			}
			viewDefaults();
		}
		else if(key == "vis_off" && filter == "ORDER")
		{
      foreach(string btA in bt)
        Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT_LST",btA,"VIS"},2);
			visUpd(false);
			viewDefaults();
		}
		else if(key == "vis_off" && filter == "CUT")
		{
			if(bt_lst != null)
			{
				foreach(string cut1 in cut)
				{
					Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","CUT_LST",cut1,"VIS"},2);
				}
        {object[] bt2=new object[]{};bt_lst.getKeyList(ref bt2);
        foreach(object bt1 in bt2)
        {
					string cut1 = "";  bt_lst.get(new object[] {bt1,"CUT"},ref cut1);
					if(CplArray.Contains(cut,cut1))
						Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT_LST",bt1,"VIS"},2);
        }
				visUpd(false);
				viewDefaults();}
			}
		}
		else if(key == "bgr_sep")
		{
			// BGR_SEP is stored as 1 or null; viewDefaults reads it back as a bool.
			Cpl_Net.Main.cfgSet(new object[] {"*BAR_PROP*","BGR_SEP"},bgrSepChk.Checked?(object)1:null);
		}
	}
	//-------------------------------------------------------------------------
	private
	void viewDefaults()
	{
		// Refills the view tab from *BAR_PROP* and *BT_VIS*, then draws the object without its
		// hidden parts.
		m_defaults_is_running = true;
		//
    objOpen();
		Cpl_Net.DataItem         parm         = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"}); if(parm == null) parm = new Cpl_Net.DataItem();
		//
    int    view = 0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","VIEW"},ref view);
    int    vmode = 0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","VMODE"},ref vmode);
    int    osnap = 0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","OSNAP"},ref osnap);
    int    laymod = 0; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","LAYMOD"},ref laymod);
    bool   bgr_sep = false; Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","BGR_SEP"},ref bgr_sep);
		string filter = "";      Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","FILTER"},ref filter);
		Cpl_Net.DataItem       bt_lst      = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","BT_LST"});
		string[]               bt          = new string[] {};
		Cpl_Net.Main.cfgGet    (new object[] {"*BT_VIS*","BT"}    ,ref bt);
    Cpl_Net.DataItem       cut_lst     = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","CUT_LST"});
		string[]               cut         = new string[] {};
		Cpl_Net.Main.cfgGet    (new object[] {"*BT_VIS*","CUT"}   ,ref cut);
		//
		if(view == 0)
    {
      // In the axis view, mode 0 is selected and all three mode radios and the separate-creation
      // box are disabled.
      axisRadio.       Checked   = true;
      vmode0Radio.     Checked   = true;
      vmode0Radio.     Enabled   = false;
      vmode2Radio.     Enabled   = false;
      vmode4Radio.     Enabled   = false;
      bgrSepChk.       Enabled   = false;
      bgrSepChk.       Checked   = false;
    }
    else if(view == 1)
    {
    	rectRadio.       Checked   = true;
    	vmode0Radio.     Enabled   = true;
    	vmode2Radio.     Enabled   = true;
    	vmode4Radio.     Enabled   = false;
    	bgrSepChk.       Enabled   = false;
    	bgrSepChk.       Checked   = false;
      // The rect and cut views offer only modes 0 and 2, so a stored bit 4 is shown as mode 2.
      // Example: VMODE 4 selects vmode2Radio.
      if((4 & vmode) == 4 || (2 & vmode) == 2)
    	{
    	vmode2Radio.   Checked   = true;
    	  }
    	else vmode0Radio.   Checked   = true;
    }
    else if(view == 2)
    {
    	cutRadio.        Checked   = true;
    	vmode0Radio.     Enabled   = true;
    	vmode2Radio.     Enabled   = true;
    	vmode4Radio.     Enabled   = false;
    	bgrSepChk.       Enabled   = false;
    	bgrSepChk.       Checked   = false;
      if((4 & vmode) == 4 || (2 & vmode) == 2)
    	{
    	vmode2Radio.   Checked   = true;
    	  }
    	else vmode0Radio.   Checked   = true;
    }
    else if(view == 3)
    {
    	fullRadio.       Checked   = true;
    	vmode0Radio.     Enabled   = true;
    	vmode2Radio.     Enabled   = true;
    	vmode4Radio.     Enabled   = true;
    	bgrSepChk.       Enabled   = true;
    	bgrSepChk.       Checked   = bgr_sep;
      // The full view enables all three modes, and bit 4 takes precedence over bit 2.
      if((4 & vmode) == 4)
    	{
    	vmode4Radio.   Checked   = true;
    	  }
    	else if((2 & vmode) == 2)
    	{
    	vmode2Radio.   Checked   = true;
    	  }
    	else vmode0Radio.   Checked   = true;
    }
    // An osnap value other than 0 or 1 leaves both radios unchecked; the same applies to laymod
    // outside 0 to 2.
    barAxRadio.    Checked   = osnap == 0;
    barSolidRadio. Checked   = (1 == osnap);
    barLconRadio.  Checked   = laymod == 0;
    barLsolRadio.  Checked   = laymod == 1;
    barLbarRadio.  Checked   = laymod == 2;
		//
		if(bt_lst == null && cut_lst == null)
		{
			// With neither list stored, all visibility controls are disabled.
			classRadio. Enabled   = false;
			orderRadio. Enabled   = false;
			btLstLb.    Enabled   = false;
			visOnBtn.   Enabled   = false;
			visOffBtn.  Enabled   = false;
		}
		else if("CUT" == filter)
		{
			classRadio. Checked   = true;
			//
			btLstLb.    Items.Clear();
			object[] cutA = new object[]{}; cut_lst.getKeyList(ref cutA);
			// Stored selections are turned into row positions, and names no longer in the list are
			// skipped.
			int[] cutIX = new int[]{};
			foreach(string cut1 in cut)
			{
				if(CplArray.Contains(cutA,cut1))
					cutIX = CplArray.Append(cutIX,CplArray.IndexOf(cutA,cut1));
			}
			//
			foreach(string cut1 in cutA)
			{
				int vis = 0; cut_lst.get(new object[] {cut1,"VIS"},ref vis);
				string vis1 = "";
				// Row text is '+' for VIS 1, '-' for 2 and '#' otherwise, followed by the key and
				// the label. Example: class K with VIS 2 and label L gives "-  K L".
				if(vis == 1) vis1 = "+";
				else if(vis == 2) vis1 = "-";
				else		vis1 = "#";
				string label = "";  cut_lst.get  (new object[] {cut1,"LABEL"},ref label);
				btLstLb.Items.Add(vis1 + "  " + cut1 + " " + label);
			}
			//
			foreach(int ix1 in cutIX)
			{
				btLstLb.SetSelected(ix1,true);
			}
		}
		else if("ORDER" == filter)
		{
			orderRadio. Checked   = true;
			//
			btLstLb.    Items.Clear();
			object[] btA = new object[]{}; bt_lst.getKeyList(ref btA);

			int[] btIX = new int[]{};
			foreach(string bt1 in bt)
			{
				if(CplArray.Contains(btA,bt1))
					btIX = CplArray.Append(btIX,CplArray.IndexOf(btA,bt1));
			}
			//
			foreach(string bt1 in btA)
			{
				int vis = 0; bt_lst.get(new object[] {bt1,"VIS"},ref vis);
        string order = "";
        Cpl_Net.Ename extnV  = new Cpl_Net.Ename(); string extn = "";
        // A successful lookup with a non-empty Ename shows '*' plus extn. A failed lookup shows
        // the key itself, and a successful one with an empty Ename shows no order.
        if(Cpl_Net.Main.lobjOrderfromTmp(ref extnV,ref extn,bt1))
        {
             if(!Cpl_Net.Ename.isNullOrEmpty(extnV)) order = "*" + extn;
        }
        else order = bt1;
				string vis1 = "";
				if(vis == 1) vis1 = "+";
				else if(vis == 2) vis1 = "-";
				else		vis1 = "#";
				string label = "";  bt_lst.get(new object[] {bt1,"LABEL"},ref label);
				btLstLb.Items.Add(vis1 + "  " + order + " " + label);
			}
			//
			foreach(int ix1 in btIX)
			{
				btLstLb.SetSelected(ix1,true);
			}
		}
		//
	  Cpl_Net.Ename obj = new Cpl_Net.Ename(); Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","OBJ"},ref obj);
	  // btInvis, called with data true, returns the object's data with every hidden part removed.
	  Cpl_Net.DataItem vvObj = (Cpl_Net.DataItem)btInvis(obj,parm,true) ;
		//
    view=view==2?3:view; //CUT=>FULL
		parm. set("VIEW",view);
		parm. set("LAYMOD",laymod);
		// The preview is drawn only when parts remain and the view is not the axis view; otherwise
		// imgDp is disabled.
		if(vvObj.get("BT") != null && view != 0)
		{
			imgDp.Enabled = true;
			Cpl_Net.DtaFilePointer fl = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kRead);
			fl.set(null,vvObj);
			image(fl,parm);
		}
		else
		{
			imgDp.Enabled = false;
		}
		//
		m_defaults_is_running = false;
	}
	//-------------------------------------------------------------------------
	private object btInvis(Cpl_Net.Ename obj,Cpl_Net.DataItem parm,bool data)
	{
		// Computes the bar with barCalc and sorts each part into hidden or shown. With data false,
		// the result is a string array of the hidden parts followed by the shown ones.
		Cpl_Net.DtaFilePointer        objDp  = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_ENAME,Cpl_Net.DtaFilePointer.kReadWrite,obj);
		Cpl_Net.DtaFilePointer        parmDp   = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kReadWrite,parm);
		Cpl_Net.DataItem              btLst = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","BT_LST"});
		Cpl_Net.DataItem              cutLst= Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","CUT_LST"});
		//
		Cpl_Net.DataItem              comp  = Cpl_Net.Main.barCalc(objDp,parmDp).get((object)null);
    //
    List<string>                  cuts  = cpl.bar_cut_classes(comp,false);
    //
		string                        htO    = "BT";
		                              object[] btA = new object[] {}; comp.getKeyList(ref btA,"BT");
    string[] invisBts = new string[]{};
    string[] visBts   = new string[]{};
    foreach(string bt1 in btA)
    {
			string label =                Cpl_Net.Main.barBtLabel0     (comp, htO,bt1);
			string order = Cpl_Net.Main.barBtOrder0     (comp, htO,bt1); if(order == null) order = ""; order = order.Trim();
      string absBt = "";    objDp.get(new object[] {htO,bt1,"GEN","TYPE"},ref absBt);
      // Axis-type and subtracted parts get an empty order, so only their cut class can hide them.
      // A part without an order gets a temporary one from lobjOrderToTmp, derived the same way
      // visUpd derives its keys.
      int subBt = 0;      objDp.get(new object[] {htO,bt1,"SUBSTRACT"},ref subBt);
      //
      if(    absBt == "AXIS"                     ) order = "";
      else if(subBt == 1                         ) order = "";
      else if(order == ""                       ) order = Cpl_Net.Main.lobjOrderToTmp(obj,bt1);  // order ist hier noch nicht beschrieben
      //
      string cut="";   comp.get(new object[] {htO,bt1,"CUT"},ref cut);
			// A cut class that bar_cut_classes does not report is treated as empty.
			cut = cuts.Contains(cut) ? cut : "";
      //
      int visBt=0; if(btLst != null) btLst. get(new object[] {order,"VIS"},ref visBt);
      int visCut=0; if(cutLst != null) cutLst. get(new object[] {cut,  "VIS"},ref visCut);
      //
      bool stable = visBt == 2 || visCut == 2;
      // InsertAt at 0 reverses the order within each group.
      if(stable)
        invisBts = CplArray.InsertAt(invisBts,0,bt1);
      else
        visBts = CplArray.InsertAt(visBts,0,bt1);
    }
    // Hidden parts are removed from the object's own data, not from the barCalc result.
    comp=objDp.get((object)null);
    if(data)
    {
      foreach(string btI in invisBts)
      {
        comp.set(new object[] {"BT",btI},null);
      }
    }
    Cpl_Net.DtaFilePointer.close(ref objDp);
    Cpl_Net.DtaFilePointer.close(ref parmDp);
    if(data) return comp;
    else return CplArray.Append(invisBts,visBts);
	}
	//
	private	void visUpd(bool reset)
	{
	  // Rebuilds BT_LST and CUT_LST in *BT_VIS* from every glazing segment of the axis, keeping
	  // existing visibility and dropping entries that no longer occur.
	  Cpl_Net.Ename      axis    = new Cpl_Net.Ename(); Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","AX"},ref axis);
    Cpl_Net.DtaFilePointer remX0   = objOpen();
		Cpl_Net.DataItem parm         = Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","PARM"});
		Cpl_Net.DataItem bt_lst      = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","BT_LST"});
		Cpl_Net.DataItem cut_lst     = Cpl_Net.Main.cfgGet(new object[] {"*BT_VIS*","CUT_LST"});
    //
    string          htO       = "BT";
    Cpl_Net.DataItem        arch      = Cpl_Net.Main.barGlazingSegmentGen(axis);

    object[] archA = new object[] {}; arch.getKeyList(ref archA);

    string[] cutsOut = new string[]{};
    string[] btsOut  = new string[]{};

    foreach(int archId in archA)
    {
      Cpl_Net.DataItem archGen = arch.get(new object[] {archId,"GEN"});
      if(parm!=null) // Materialaustausch der Abschnitte 70-100 wirksam machen
      {
        archGen.set("PLANANG" ,parm.get("PLANANG"));
        archGen.set("EXCHG",parm.get("EXCHG"));
      }
      Cpl_Net.DtaFilePointer dpArch = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kReadWrite,archGen);

      Cpl_Net.DataItem comp = Cpl_Net.Main.barCalc(remX0,dpArch).get((object)null);
		  // Cut classes are collected over all segments, so a part's class is checked against
		  // every class seen so far.
		  cutsOut = CplArray.SetUnion(cpl.bar_cut_classes(comp,false).ToArray(),cutsOut);

      object[] btArchA = new object[]{}; comp.getKeyList(ref btArchA,"BT");

      foreach(string btArch in btArchA)
      {
			  string label =                Cpl_Net.Main.barBtLabel0(comp,htO,btArch);
			  string order = Cpl_Net.Main.barBtOrder0(comp,htO,btArch); if(order!=null) order = order.Trim(); else order="";
        string absBt = "";    remX0.get(new object[] {htO,btArch,"GEN","TYPE"},ref absBt);
        int subBt = 0;      remX0.get(new object[] {htO,btArch,"SUBSTRACT"},ref subBt);
        //
        if(absBt == "AXIS"                     ) order = "";
        else if(subBt == 1                     ) order = "";

        else if(order == ""                        )
        {
          Cpl_Net.Ename obj          = new Cpl_Net.Ename(); Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","OBJ"},ref obj);
          order = Cpl_Net.Main.lobjOrderToTmp(obj,btArch);
        }
        //
        string cut="";   comp.get(new object[] {htO,btArch,"CUT"},ref cut);
			  cut = CplArray.Contains(cutsOut,cut) ? cut : "";
        //
        int viz = 1; bt_lst. get(new object[] {order,"VIS"},ref viz);
	      if(order != "") bt_lst.set(new object[] {order,"LABEL"},label);
        //
        if(order != ""  && !CplArray.Contains(btsOut,order)) btsOut = CplArray.Append(btsOut,order);
        if(order != "") {int vizO = 0; if(bt_lst.get(new object[] {order,"VIS"},ref vizO)) bt_lst.set(new object[] {order,"VIS"},vizO|viz);else bt_lst.set(new object[] {order,"VIS"},viz);}
        //
        if(order != "") bt_lst.set(new object[] {order,"CUT"},cut);
        //
	      int vizC = 0; cut_lst.get(new object[] {cut  ,"VIS"},ref vizC);
        // A class's VIS is ORed with the VIS of each of its parts. Example: a class at 2 with a
        // part at 1 becomes 3, which viewDefaults lists as '#'.
        if(cut != "") cut_lst.set(new object[] {cut  ,"VIS"},vizC|viz);
      }
      Cpl_Net.DtaFilePointer.close(ref dpArch);
    }
    // Entries not met in any segment are removed. Both lists are then sorted, so the row order in
    // viewDefaults matches the key order.
    object[] btLstA = new object[]{}; bt_lst. getKeyList(ref btLstA);
    foreach(string btLst in btLstA)
      if(!CplArray.Contains(btsOut,btLst)) bt_lst. set(btLst,null);

    object[] cutLstA = new object[]{};cut_lst. getKeyList(ref cutLstA);
    foreach(string cutLst in cutLstA)
      if(!CplArray.Contains(cutsOut,cutLst)) cut_lst. set(cutLst,null);

    bt_lst.sort();
    cut_lst.sort();

    cutLstA = new object[]{};cut_lst. getKeyList(ref cutLstA);
    foreach(string cutLst in cutLstA)
    {
      // Class labels come from the material manager; an empty label keeps the previous one.
      string cLLabel = new Cpl_Net.MatMgr().cutLabel(cutLst,true,"-1");
      if(cLLabel != "") cut_lst.set(new object[] {cutLst,"LABEL"},cLLabel);
    }
    //
    //
		if(reset)
		{
			// Only a reset clears both selections; viewAction passes false.
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","BT"} ,null);
			Cpl_Net.Main.cfgSet(new object[] {"*BT_VIS*","CUT"},null);
		}

	  // Both rebuilt lists are written back only at the end, after all segments have been
	  // processed.
	  Cpl_Net.Main.cfgSet    (new object[] {"*BT_VIS*","BT_LST"} ,bt_lst);
		Cpl_Net.Main.cfgSet    (new object[] {"*BT_VIS*","CUT_LST"},cut_lst);
	}
	//-------------------------------------------------------------------------
	private
	void image(Cpl_Net.DtaFilePointer obj,Cpl_Net.DataItem parm)
	{
		// Clears the preview and draws the bar from obj and parm with BarAttachDlg.image_bar. It
		// takes ownership of obj and closes it, so callers must not use obj afterwards.
		imgDp.gdx().clear();
		//
		if(obj == null) obj = objOpen();
		Cpl_Net.DtaFilePointer parmO = null;
		// With parm null, the parameters are read straight from *BAR_PROP*|PARM in the
		// configuration; otherwise the given item is wrapped in a read-only text pointer.
		if(parm == null) parmO =  Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_FILE,Cpl_Net.DtaFilePointer.kRead,new Cpl_Net.DataKey(new object[] {"*BAR_PROP*","PARM"}));
		else                {parmO =  Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.TYPE_IS_TEXT,Cpl_Net.DtaFilePointer.kRead);parmO.set(null,parm);}
		BarAttachDlg.image_bar(imgDp.gdx(),obj,parmO);
		//
		Cpl_Net.DtaFilePointer.close(ref obj);
		Cpl_Net.DtaFilePointer.close(ref parmO);
		//
		imgDp.zoomExtents();
	}
	//-------------------------------------------------------------------------
	//								O	B	J	E	K	T						
	//-------------------------------------------------------------------------
	public static
	Cpl_Net.DtaFilePointer objOpen() {Cpl_Net.DtaFilePointer obj = Cpl_Net.DtaFilePointer.lobjOpen(Cpl_Net.Main.cfgGet(new object[] {"*BAR_PROP*","OBJ"})); if(obj == null) obj = new Cpl_Net.DtaFilePointer(); return(obj);}
	//
  protected
  override
	void Dispose(bool disposing)
  {
    // Releases the designer's component container before the base form disposes itself.
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }
  /// <summary>
  /// Designer-built layout. Every event handler used above is attached here, and each popup header
  /// button is named InternalButton, with its resource tag stored in Tag.
  /// </summary>
  private void InitializeComponent()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarPropDlg));
      this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.parmTab = new System.Windows.Forms.TabPage();
      this.isMultipleChk = new System.Windows.Forms.CheckBox();
      this.resetBtn = new System.Windows.Forms.Button();
      this.athFlowLayoutForPopup1 = new QuavaNorSharp.Controls.CplFlowLayoutForPopup();
      this.planangPop = new QuavaNorSharp.Controls.CplModalPopup();
      this.planangGetBtn = new System.Windows.Forms.Button();
      this.planangSetTb = new QuavaNorSharp.Controls.cplTextBox();
      this.planangMinTb = new QuavaNorSharp.Controls.cplTextBox();
      this.planangMaxTb = new QuavaNorSharp.Controls.cplTextBox();
      this.glazingPop = new QuavaNorSharp.Controls.CplModalPopup();
      this.gd1Cb = new System.Windows.Forms.ComboBox();
      this.gd2Cb = new System.Windows.Forms.ComboBox();
      this.isGd2Chk = new System.Windows.Forms.CheckBox();
      this.isGd1Chk = new System.Windows.Forms.CheckBox();
      this.exchgPop = new QuavaNorSharp.Controls.CplModalPopup();
      this.exchgLstLbl = new System.Windows.Forms.Label();
      this.partsLbl = new System.Windows.Forms.Label();
      this.exchgLstLb = new System.Windows.Forms.ListBox();
      this.partsLb = new System.Windows.Forms.ListBox();
      this.surfacePop = new QuavaNorSharp.Controls.CplModalPopup();
      this.surface2Gb = new System.Windows.Forms.GroupBox();
      this.surface2Btn = new System.Windows.Forms.Button();
      this.label2Lbl = new System.Windows.Forms.Label();
      this.name2Lbl = new System.Windows.Forms.Label();
      this.color2Pb = new System.Windows.Forms.PictureBox();
      this.isSurface2Chk = new System.Windows.Forms.CheckBox();
      this.surface1Gb = new System.Windows.Forms.GroupBox();
      this.surface1Btn = new System.Windows.Forms.Button();
      this.label1Lbl = new System.Windows.Forms.Label();
      this.name1Lbl = new System.Windows.Forms.Label();
      this.color1Pb = new System.Windows.Forms.PictureBox();
      this.isSurface1Chk = new System.Windows.Forms.CheckBox();
      this.totalGb = new System.Windows.Forms.GroupBox();
      this.surfaceTotalBtn = new System.Windows.Forms.Button();
      this.labelTotalLbl = new System.Windows.Forms.Label();
      this.nameTotalLbl = new System.Windows.Forms.Label();
      this.colorTotalPb = new System.Windows.Forms.PictureBox();
      this.isTotalChk = new System.Windows.Forms.CheckBox();
      this.btLstLbl = new System.Windows.Forms.Label();
      this.btLstCb = new System.Windows.Forms.ComboBox();
      this.stretchPop = new QuavaNorSharp.Controls.CplModalPopup();
      this.ddLbl = new System.Windows.Forms.Label();
      this.dbLbl = new System.Windows.Forms.Label();
      this.ddGetBtn = new System.Windows.Forms.Button();
      this.ddSetTb = new QuavaNorSharp.Controls.cplTextBox();
      this.ddMinTb = new QuavaNorSharp.Controls.cplTextBox();
      this.ddMaxTb = new QuavaNorSharp.Controls.cplTextBox();
      this.dbGetBtn = new System.Windows.Forms.Button();
      this.dbSetTb = new QuavaNorSharp.Controls.cplTextBox();
      this.dbMinTb = new QuavaNorSharp.Controls.cplTextBox();
      this.dbMaxTb = new QuavaNorSharp.Controls.cplTextBox();
      this.strutPop = new QuavaNorSharp.Controls.CplModalPopup();
      this.consLbl = new System.Windows.Forms.Label();
      this.consCb = new System.Windows.Forms.ComboBox();
      this.viewTab = new System.Windows.Forms.TabPage();
      this.gb8 = new System.Windows.Forms.GroupBox();
      this.orderRadio = new System.Windows.Forms.RadioButton();
      this.classRadio = new System.Windows.Forms.RadioButton();
      this.btLstLb = new System.Windows.Forms.ListBox();
      this.visOnBtn = new System.Windows.Forms.Button();
      this.visOffBtn = new System.Windows.Forms.Button();
      this.gb11 = new System.Windows.Forms.GroupBox();
      this.bgrSepChk = new System.Windows.Forms.CheckBox();
      this.gb3 = new System.Windows.Forms.GroupBox();
      this.axisRadio = new System.Windows.Forms.RadioButton();
      this.rectRadio = new System.Windows.Forms.RadioButton();
      this.cutRadio = new System.Windows.Forms.RadioButton();
      this.fullRadio = new System.Windows.Forms.RadioButton();
      this.gb4 = new System.Windows.Forms.GroupBox();
      this.vmode0Radio = new System.Windows.Forms.RadioButton();
      this.vmode2Radio = new System.Windows.Forms.RadioButton();
      this.vmode4Radio = new System.Windows.Forms.RadioButton();
      this.gb6 = new System.Windows.Forms.GroupBox();
      this.barAxRadio = new System.Windows.Forms.RadioButton();
      this.barSolidRadio = new System.Windows.Forms.RadioButton();
      this.gb7 = new System.Windows.Forms.GroupBox();
      this.barLconRadio = new System.Windows.Forms.RadioButton();
      this.barLsolRadio = new System.Windows.Forms.RadioButton();
      this.barLbarRadio = new System.Windows.Forms.RadioButton();
      this.labelLbl = new System.Windows.Forms.Label();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.parmTab.SuspendLayout();
      this.athFlowLayoutForPopup1.SuspendLayout();
      this.planangPop.InternalGroupBox.SuspendLayout();
      this.planangPop.SuspendLayout();
      this.glazingPop.InternalGroupBox.SuspendLayout();
      this.glazingPop.SuspendLayout();
      this.exchgPop.InternalGroupBox.SuspendLayout();
      this.exchgPop.SuspendLayout();
      this.surfacePop.InternalGroupBox.SuspendLayout();
      this.surfacePop.SuspendLayout();
      this.surface2Gb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.color2Pb)).BeginInit();
      this.surface1Gb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.color1Pb)).BeginInit();
      this.totalGb.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.colorTotalPb)).BeginInit();
      this.stretchPop.InternalGroupBox.SuspendLayout();
      this.stretchPop.SuspendLayout();
      this.strutPop.InternalGroupBox.SuspendLayout();
      this.strutPop.SuspendLayout();
      this.viewTab.SuspendLayout();
      this.gb8.SuspendLayout();
      this.gb11.SuspendLayout();
      this.gb3.SuspendLayout();
      this.gb4.SuspendLayout();
      this.gb6.SuspendLayout();
      this.gb7.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(517, 570);
      this.panel4.TabIndex = 0;
      // 
      // imgDp
      // 
      this.imgDp.BackColor = System.Drawing.SystemColors.Control;
      this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
      this.imgDp.Location = new System.Drawing.Point(12, 36);
      this.imgDp.Name = "imgDp";
      this.imgDp.Size = new System.Drawing.Size(380, 526);
      this.imgDp.TabIndex = 1;
      this.imgDp.TabStop = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.parmTab);
      this.tabControl1.Controls.Add(this.viewTab);
      this.tabControl1.Location = new System.Drawing.Point(400, 14);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(350, 550);
      this.tabControl1.TabIndex = 38;
      this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
      // 
      // parmTab
      // 
      this.parmTab.Controls.Add(this.isMultipleChk);
      this.parmTab.Controls.Add(this.resetBtn);
      this.parmTab.Controls.Add(this.athFlowLayoutForPopup1);
      this.parmTab.Location = new System.Drawing.Point(4, 22);
      this.parmTab.Name = "parmTab";
      this.parmTab.Padding = new System.Windows.Forms.Padding(3);
      this.parmTab.Size = new System.Drawing.Size(699, 626);
      this.parmTab.TabIndex = 0;
      this.parmTab.Text = "Parameter";
      this.parmTab.UseVisualStyleBackColor = true;
      // 
      // isMultipleChk
      // 
      this.isMultipleChk.AutoSize = true;
      this.isMultipleChk.Location = new System.Drawing.Point(11, 505);
      this.isMultipleChk.Name = "isMultipleChk";
      this.isMultipleChk.Size = new System.Drawing.Size(157, 17);
      this.isMultipleChk.TabIndex = 4;
      this.isMultipleChk.Text = "Parameter mehrfach ändern";
      this.isMultipleChk.UseVisualStyleBackColor = true;
      this.isMultipleChk.CheckedChanged += new System.EventHandler(this.isMultipleChk_CheckedChanged);
      // 
      // resetBtn
      // 
      this.resetBtn.Location = new System.Drawing.Point(11, 470);
      this.resetBtn.Name = "resetBtn";
      this.resetBtn.Size = new System.Drawing.Size(323, 23);
      this.resetBtn.TabIndex = 3;
      this.resetBtn.Text = "Rücksetzen";
      this.resetBtn.UseVisualStyleBackColor = true;
      this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
      // 
      // athFlowLayoutForPopup1
      // 
      this.athFlowLayoutForPopup1.Controls.Add(this.planangPop);
      this.athFlowLayoutForPopup1.Controls.Add(this.glazingPop);
      this.athFlowLayoutForPopup1.Controls.Add(this.exchgPop);
      this.athFlowLayoutForPopup1.Controls.Add(this.surfacePop);
      this.athFlowLayoutForPopup1.Controls.Add(this.stretchPop);
      this.athFlowLayoutForPopup1.Controls.Add(this.strutPop);
      this.athFlowLayoutForPopup1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.athFlowLayoutForPopup1.Location = new System.Drawing.Point(6, 6);
      this.athFlowLayoutForPopup1.Name = "athFlowLayoutForPopup1";
      this.athFlowLayoutForPopup1.Size = new System.Drawing.Size(687, 460);
      this.athFlowLayoutForPopup1.TabIndex = 2;
      // 
      // planangPop
      // 
      this.planangPop.AutoSize = true;
      this.planangPop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.planangPop.BackColor = System.Drawing.Color.Transparent;
      // 
      // planangPop.InternalButton
      // 
      this.planangPop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.planangPop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.planangPop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.planangPop.InternalButton.Name = "InternalButton";
      this.planangPop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.planangPop.InternalButton.TabIndex = 0;
      this.planangPop.InternalButton.Tag = "planangBtn";
      this.planangPop.InternalButton.Text = "Flächenwinkel";
      this.planangPop.InternalButton.UseVisualStyleBackColor = true;
      this.planangPop.InternalButton.Click += new System.EventHandler(this.planangPop_InternalButton_Click);
      // 
      // planangPop.InternalGroupBox
      // 
      this.planangPop.InternalGroupBox.Controls.Add(this.planangGetBtn);
      this.planangPop.InternalGroupBox.Controls.Add(this.planangSetTb);
      this.planangPop.InternalGroupBox.Controls.Add(this.planangMinTb);
      this.planangPop.InternalGroupBox.Controls.Add(this.planangMaxTb);
      this.planangPop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.planangPop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.planangPop.InternalGroupBox.Name = "InternalGroupBox";
      this.planangPop.InternalGroupBox.Size = new System.Drawing.Size(323, 57);
      this.planangPop.InternalGroupBox.TabIndex = 1;
      this.planangPop.InternalGroupBox.TabStop = false;
      this.planangPop.InternalGroupBox.Visible = false;
      this.planangPop.Location = new System.Drawing.Point(3, 3);
      this.planangPop.Name = "planangPop";
      this.planangPop.Size = new System.Drawing.Size(330, 86);
      this.planangPop.TabIndex = 0;
      // 
      // planangGetBtn
      // 
      this.planangGetBtn.Location = new System.Drawing.Point(269, 22);
      this.planangGetBtn.Name = "planangGetBtn";
      this.planangGetBtn.Size = new System.Drawing.Size(40, 23);
      this.planangGetBtn.TabIndex = 3;
      this.planangGetBtn.Text = "<";
      this.planangGetBtn.UseVisualStyleBackColor = true;
      this.planangGetBtn.Click += new System.EventHandler(this.planangGetBtn_Click);
      // 
      // planangSetTb
      // 
      this.planangSetTb.Location = new System.Drawing.Point(182, 24);
      this.planangSetTb.Name = "planangSetTb";
      this.planangSetTb.Size = new System.Drawing.Size(81, 20);
      this.planangSetTb.TabIndex = 2;
      this.planangSetTb.Validating += new System.ComponentModel.CancelEventHandler(this.planangSetTb_Validating);
      // 
      // planangMinTb
      // 
      this.planangMinTb.Enabled = false;
      this.planangMinTb.Location = new System.Drawing.Point(8, 24);
      this.planangMinTb.Name = "planangMinTb";
      this.planangMinTb.Size = new System.Drawing.Size(81, 20);
      this.planangMinTb.TabIndex = 1;
      // 
      // planangMaxTb
      // 
      this.planangMaxTb.Enabled = false;
      this.planangMaxTb.Location = new System.Drawing.Point(95, 24);
      this.planangMaxTb.Name = "planangMaxTb";
      this.planangMaxTb.Size = new System.Drawing.Size(81, 20);
      this.planangMaxTb.TabIndex = 0;
      // 
      // glazingPop
      // 
      this.glazingPop.AutoSize = true;
      this.glazingPop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.glazingPop.BackColor = System.Drawing.Color.Transparent;
      // 
      // glazingPop.InternalButton
      // 
      this.glazingPop.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.glazingPop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.glazingPop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.glazingPop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.glazingPop.InternalButton.Name = "InternalButton";
      this.glazingPop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.glazingPop.InternalButton.TabIndex = 0;
      this.glazingPop.InternalButton.Tag = "glazingBtn";
      this.glazingPop.InternalButton.Text = "Einspannung";
      this.glazingPop.InternalButton.UseVisualStyleBackColor = true;
      this.glazingPop.InternalButton.Click += new System.EventHandler(this.glazingPop_InternalButton_Click);
      // 
      // glazingPop.InternalGroupBox
      // 
      this.glazingPop.InternalGroupBox.Controls.Add(this.gd1Cb);
      this.glazingPop.InternalGroupBox.Controls.Add(this.gd2Cb);
      this.glazingPop.InternalGroupBox.Controls.Add(this.isGd2Chk);
      this.glazingPop.InternalGroupBox.Controls.Add(this.isGd1Chk);
      this.glazingPop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.glazingPop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.glazingPop.InternalGroupBox.Name = "InternalGroupBox";
      this.glazingPop.InternalGroupBox.Size = new System.Drawing.Size(323, 78);
      this.glazingPop.InternalGroupBox.TabIndex = 1;
      this.glazingPop.InternalGroupBox.TabStop = false;
      this.glazingPop.InternalGroupBox.Visible = false;
      this.glazingPop.Location = new System.Drawing.Point(3, 95);
      this.glazingPop.Name = "glazingPop";
      this.glazingPop.Size = new System.Drawing.Size(330, 107);
      this.glazingPop.TabIndex = 1;
      // 
      // gd1Cb
      // 
      this.gd1Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.gd1Cb.FormattingEnabled = true;
      this.gd1Cb.Location = new System.Drawing.Point(100, 18);
      this.gd1Cb.Name = "gd1Cb";
      this.gd1Cb.Size = new System.Drawing.Size(70, 21);
      this.gd1Cb.TabIndex = 1;
      this.gd1Cb.SelectedIndexChanged += new System.EventHandler(this.gd1Cb_SelectedIndexChanged);
      // 
      // gd2Cb
      // 
      this.gd2Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.gd2Cb.FormattingEnabled = true;
      this.gd2Cb.Location = new System.Drawing.Point(100, 45);
      this.gd2Cb.Name = "gd2Cb";
      this.gd2Cb.Size = new System.Drawing.Size(70, 21);
      this.gd2Cb.TabIndex = 3;
      this.gd2Cb.SelectedIndexChanged += new System.EventHandler(this.gd2Cb_SelectedIndexChanged);
      // 
      // isGd2Chk
      // 
      this.isGd2Chk.AutoSize = true;
      this.isGd2Chk.Location = new System.Drawing.Point(8, 47);
      this.isGd2Chk.Name = "isGd2Chk";
      this.isGd2Chk.Size = new System.Drawing.Size(60, 17);
      this.isGd2Chk.TabIndex = 2;
      this.isGd2Chk.Text = "Rechts";
      this.isGd2Chk.UseVisualStyleBackColor = true;
      this.isGd2Chk.CheckedChanged += new System.EventHandler(this.isGd2Chk_CheckedChanged);
      // 
      // isGd1Chk
      // 
      this.isGd1Chk.AutoSize = true;
      this.isGd1Chk.Location = new System.Drawing.Point(8, 20);
      this.isGd1Chk.Name = "isGd1Chk";
      this.isGd1Chk.Size = new System.Drawing.Size(51, 17);
      this.isGd1Chk.TabIndex = 0;
      this.isGd1Chk.Text = "Links";
      this.isGd1Chk.UseVisualStyleBackColor = true;
      this.isGd1Chk.CheckedChanged += new System.EventHandler(this.isGd1Chk_CheckedChanged);
      // 
      // exchgPop
      // 
      this.exchgPop.AutoSize = true;
      this.exchgPop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.exchgPop.BackColor = System.Drawing.Color.Transparent;
      // 
      // exchgPop.InternalButton
      // 
      this.exchgPop.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.exchgPop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.exchgPop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.exchgPop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.exchgPop.InternalButton.Name = "InternalButton";
      this.exchgPop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.exchgPop.InternalButton.TabIndex = 0;
      this.exchgPop.InternalButton.Tag = "exchgBtn";
      this.exchgPop.InternalButton.Text = "Varianten";
      this.exchgPop.InternalButton.UseVisualStyleBackColor = true;
      this.exchgPop.InternalButton.Click += new System.EventHandler(this.exchgPop_InternalButton_Click);
      // 
      // exchgPop.InternalGroupBox
      // 
      this.exchgPop.InternalGroupBox.Controls.Add(this.exchgLstLbl);
      this.exchgPop.InternalGroupBox.Controls.Add(this.partsLbl);
      this.exchgPop.InternalGroupBox.Controls.Add(this.exchgLstLb);
      this.exchgPop.InternalGroupBox.Controls.Add(this.partsLb);
      this.exchgPop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.exchgPop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.exchgPop.InternalGroupBox.Name = "InternalGroupBox";
      this.exchgPop.InternalGroupBox.Size = new System.Drawing.Size(323, 260);
      this.exchgPop.InternalGroupBox.TabIndex = 1;
      this.exchgPop.InternalGroupBox.TabStop = false;
      this.exchgPop.InternalGroupBox.Visible = false;
      this.exchgPop.Location = new System.Drawing.Point(3, 208);
      this.exchgPop.Name = "exchgPop";
      this.exchgPop.Size = new System.Drawing.Size(330, 289);
      this.exchgPop.TabIndex = 2;
      // 
      // exchgLstLbl
      // 
      this.exchgLstLbl.AutoSize = true;
      this.exchgLstLbl.Location = new System.Drawing.Point(8, 106);
      this.exchgLstLbl.Name = "exchgLstLbl";
      this.exchgLstLbl.Size = new System.Drawing.Size(52, 13);
      this.exchgLstLbl.TabIndex = 2;
      this.exchgLstLbl.Text = "Varianten";
      // 
      // partsLbl
      // 
      this.partsLbl.AutoSize = true;
      this.partsLbl.Location = new System.Drawing.Point(8, 17);
      this.partsLbl.Name = "partsLbl";
      this.partsLbl.Size = new System.Drawing.Size(45, 13);
      this.partsLbl.TabIndex = 0;
      this.partsLbl.Text = "Bauteile";
      // 
      // exchgLstLb
      // 
      this.exchgLstLb.FormattingEnabled = true;
      this.exchgLstLb.Location = new System.Drawing.Point(11, 124);
      this.exchgLstLb.Name = "exchgLstLb";
      this.exchgLstLb.Size = new System.Drawing.Size(300, 121);
      this.exchgLstLb.TabIndex = 3;
      this.exchgLstLb.Tag = "";
      this.exchgLstLb.SelectedIndexChanged += new System.EventHandler(this.exchgLstLb_SelectedIndexChanged);
      // 
      // partsLb
      // 
      this.partsLb.FormattingEnabled = true;
      this.partsLb.Location = new System.Drawing.Point(11, 35);
      this.partsLb.Name = "partsLb";
      this.partsLb.Size = new System.Drawing.Size(300, 56);
      this.partsLb.TabIndex = 1;
      this.partsLb.Tag = "";
      this.partsLb.SelectedIndexChanged += new System.EventHandler(this.partsLb_SelectedIndexChanged);
      // 
      // surfacePop
      // 
      this.surfacePop.AutoSize = true;
      this.surfacePop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.surfacePop.BackColor = System.Drawing.Color.Transparent;
      // 
      // surfacePop.InternalButton
      // 
      this.surfacePop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.surfacePop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.surfacePop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.surfacePop.InternalButton.Name = "InternalButton";
      this.surfacePop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.surfacePop.InternalButton.TabIndex = 0;
      this.surfacePop.InternalButton.Tag = "surfaceBtn";
      this.surfacePop.InternalButton.Text = "Oberfläche";
      this.surfacePop.InternalButton.UseVisualStyleBackColor = true;
      this.surfacePop.InternalButton.Click += new System.EventHandler(this.surfacePop_InternalButton_Click);
      // 
      // surfacePop.InternalGroupBox
      // 
      this.surfacePop.InternalGroupBox.Controls.Add(this.surface2Gb);
      this.surfacePop.InternalGroupBox.Controls.Add(this.surface1Gb);
      this.surfacePop.InternalGroupBox.Controls.Add(this.totalGb);
      this.surfacePop.InternalGroupBox.Controls.Add(this.btLstLbl);
      this.surfacePop.InternalGroupBox.Controls.Add(this.btLstCb);
      this.surfacePop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.surfacePop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.surfacePop.InternalGroupBox.Name = "InternalGroupBox";
      this.surfacePop.InternalGroupBox.Size = new System.Drawing.Size(323, 242);
      this.surfacePop.InternalGroupBox.TabIndex = 1;
      this.surfacePop.InternalGroupBox.TabStop = false;
      this.surfacePop.InternalGroupBox.Visible = false;
      this.surfacePop.Location = new System.Drawing.Point(339, 3);
      this.surfacePop.Name = "surfacePop";
      this.surfacePop.Size = new System.Drawing.Size(330, 271);
      this.surfacePop.TabIndex = 40;
      // 
      // surface2Gb
      // 
      this.surface2Gb.Controls.Add(this.surface2Btn);
      this.surface2Gb.Controls.Add(this.label2Lbl);
      this.surface2Gb.Controls.Add(this.name2Lbl);
      this.surface2Gb.Controls.Add(this.color2Pb);
      this.surface2Gb.Controls.Add(this.isSurface2Chk);
      this.surface2Gb.Location = new System.Drawing.Point(17, 175);
      this.surface2Gb.Name = "surface2Gb";
      this.surface2Gb.Size = new System.Drawing.Size(288, 55);
      this.surface2Gb.TabIndex = 7;
      this.surface2Gb.TabStop = false;
      this.surface2Gb.Text = "Teilfläche";
      // 
      // surface2Btn
      // 
      this.surface2Btn.Location = new System.Drawing.Point(242, 21);
      this.surface2Btn.Name = "surface2Btn";
      this.surface2Btn.Size = new System.Drawing.Size(36, 23);
      this.surface2Btn.TabIndex = 46;
      this.surface2Btn.Text = " ... ";
      this.surface2Btn.Click += new System.EventHandler(this.surface2Btn_Click);
      // 
      // label2Lbl
      // 
      this.label2Lbl.AutoSize = true;
      this.label2Lbl.Location = new System.Drawing.Point(125, 26);
      this.label2Lbl.Name = "label2Lbl";
      this.label2Lbl.Size = new System.Drawing.Size(29, 13);
      this.label2Lbl.TabIndex = 45;
      this.label2Lbl.Text = "label";
      // 
      // name2Lbl
      // 
      this.name2Lbl.AutoSize = true;
      this.name2Lbl.Location = new System.Drawing.Point(59, 26);
      this.name2Lbl.Name = "name2Lbl";
      this.name2Lbl.Size = new System.Drawing.Size(33, 13);
      this.name2Lbl.TabIndex = 44;
      this.name2Lbl.Text = "name";
      // 
      // color2Pb
      // 
      this.color2Pb.BackColor = System.Drawing.Color.OrangeRed;
      this.color2Pb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.color2Pb.Location = new System.Drawing.Point(39, 25);
      this.color2Pb.Name = "color2Pb";
      this.color2Pb.Size = new System.Drawing.Size(14, 14);
      this.color2Pb.TabIndex = 43;
      this.color2Pb.TabStop = false;
      // 
      // isSurface2Chk
      // 
      this.isSurface2Chk.AutoSize = true;
      this.isSurface2Chk.Location = new System.Drawing.Point(18, 25);
      this.isSurface2Chk.Name = "isSurface2Chk";
      this.isSurface2Chk.Size = new System.Drawing.Size(15, 14);
      this.isSurface2Chk.TabIndex = 0;
      this.isSurface2Chk.UseVisualStyleBackColor = true;
      this.isSurface2Chk.CheckedChanged += new System.EventHandler(this.isSurface2Chk_CheckedChanged);
      // 
      // surface1Gb
      // 
      this.surface1Gb.Controls.Add(this.surface1Btn);
      this.surface1Gb.Controls.Add(this.label1Lbl);
      this.surface1Gb.Controls.Add(this.name1Lbl);
      this.surface1Gb.Controls.Add(this.color1Pb);
      this.surface1Gb.Controls.Add(this.isSurface1Chk);
      this.surface1Gb.Location = new System.Drawing.Point(17, 114);
      this.surface1Gb.Name = "surface1Gb";
      this.surface1Gb.Size = new System.Drawing.Size(288, 55);
      this.surface1Gb.TabIndex = 6;
      this.surface1Gb.TabStop = false;
      this.surface1Gb.Text = "Teilfläche";
      // 
      // surface1Btn
      // 
      this.surface1Btn.Location = new System.Drawing.Point(242, 21);
      this.surface1Btn.Name = "surface1Btn";
      this.surface1Btn.Size = new System.Drawing.Size(36, 23);
      this.surface1Btn.TabIndex = 46;
      this.surface1Btn.Text = " ... ";
      this.surface1Btn.Click += new System.EventHandler(this.surface1Btn_Click);
      // 
      // label1Lbl
      // 
      this.label1Lbl.AutoSize = true;
      this.label1Lbl.Location = new System.Drawing.Point(125, 26);
      this.label1Lbl.Name = "label1Lbl";
      this.label1Lbl.Size = new System.Drawing.Size(29, 13);
      this.label1Lbl.TabIndex = 45;
      this.label1Lbl.Text = "label";
      // 
      // name1Lbl
      // 
      this.name1Lbl.AutoSize = true;
      this.name1Lbl.Location = new System.Drawing.Point(59, 26);
      this.name1Lbl.Name = "name1Lbl";
      this.name1Lbl.Size = new System.Drawing.Size(33, 13);
      this.name1Lbl.TabIndex = 44;
      this.name1Lbl.Text = "name";
      // 
      // color1Pb
      // 
      this.color1Pb.BackColor = System.Drawing.Color.OrangeRed;
      this.color1Pb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.color1Pb.Location = new System.Drawing.Point(39, 25);
      this.color1Pb.Name = "color1Pb";
      this.color1Pb.Size = new System.Drawing.Size(14, 14);
      this.color1Pb.TabIndex = 43;
      this.color1Pb.TabStop = false;
      // 
      // isSurface1Chk
      // 
      this.isSurface1Chk.AutoSize = true;
      this.isSurface1Chk.Location = new System.Drawing.Point(18, 25);
      this.isSurface1Chk.Name = "isSurface1Chk";
      this.isSurface1Chk.Size = new System.Drawing.Size(15, 14);
      this.isSurface1Chk.TabIndex = 0;
      this.isSurface1Chk.UseVisualStyleBackColor = true;
      this.isSurface1Chk.CheckedChanged += new System.EventHandler(this.isSurface1Chk_CheckedChanged);
      // 
      // totalGb
      // 
      this.totalGb.Controls.Add(this.surfaceTotalBtn);
      this.totalGb.Controls.Add(this.labelTotalLbl);
      this.totalGb.Controls.Add(this.nameTotalLbl);
      this.totalGb.Controls.Add(this.colorTotalPb);
      this.totalGb.Controls.Add(this.isTotalChk);
      this.totalGb.Location = new System.Drawing.Point(17, 53);
      this.totalGb.Name = "totalGb";
      this.totalGb.Size = new System.Drawing.Size(288, 55);
      this.totalGb.TabIndex = 5;
      this.totalGb.TabStop = false;
      this.totalGb.Text = "Umlaufend";
      // 
      // surfaceTotalBtn
      // 
      this.surfaceTotalBtn.Location = new System.Drawing.Point(242, 21);
      this.surfaceTotalBtn.Name = "surfaceTotalBtn";
      this.surfaceTotalBtn.Size = new System.Drawing.Size(36, 23);
      this.surfaceTotalBtn.TabIndex = 46;
      this.surfaceTotalBtn.Text = " ... ";
      this.surfaceTotalBtn.Click += new System.EventHandler(this.surfaceTotalBtn_Click);
      // 
      // labelTotalLbl
      // 
      this.labelTotalLbl.AutoSize = true;
      this.labelTotalLbl.Location = new System.Drawing.Point(125, 26);
      this.labelTotalLbl.Name = "labelTotalLbl";
      this.labelTotalLbl.Size = new System.Drawing.Size(29, 13);
      this.labelTotalLbl.TabIndex = 45;
      this.labelTotalLbl.Text = "label";
      // 
      // nameTotalLbl
      // 
      this.nameTotalLbl.AutoSize = true;
      this.nameTotalLbl.Location = new System.Drawing.Point(59, 26);
      this.nameTotalLbl.Name = "nameTotalLbl";
      this.nameTotalLbl.Size = new System.Drawing.Size(33, 13);
      this.nameTotalLbl.TabIndex = 44;
      this.nameTotalLbl.Text = "name";
      // 
      // colorTotalPb
      // 
      this.colorTotalPb.BackColor = System.Drawing.Color.OrangeRed;
      this.colorTotalPb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.colorTotalPb.Location = new System.Drawing.Point(39, 25);
      this.colorTotalPb.Name = "colorTotalPb";
      this.colorTotalPb.Size = new System.Drawing.Size(14, 14);
      this.colorTotalPb.TabIndex = 43;
      this.colorTotalPb.TabStop = false;
      // 
      // isTotalChk
      // 
      this.isTotalChk.AutoSize = true;
      this.isTotalChk.Location = new System.Drawing.Point(18, 25);
      this.isTotalChk.Name = "isTotalChk";
      this.isTotalChk.Size = new System.Drawing.Size(15, 14);
      this.isTotalChk.TabIndex = 0;
      this.isTotalChk.UseVisualStyleBackColor = true;
      this.isTotalChk.CheckedChanged += new System.EventHandler(this.isTotalChk_CheckedChanged);
      // 
      // btLstLbl
      // 
      this.btLstLbl.AutoSize = true;
      this.btLstLbl.Location = new System.Drawing.Point(14, 21);
      this.btLstLbl.Name = "btLstLbl";
      this.btLstLbl.Size = new System.Drawing.Size(39, 13);
      this.btLstLbl.TabIndex = 4;
      this.btLstLbl.Text = "Bauteil";
      // 
      // btLstCb
      // 
      this.btLstCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.btLstCb.FormattingEnabled = true;
      this.btLstCb.Location = new System.Drawing.Point(100, 18);
      this.btLstCb.Name = "btLstCb";
      this.btLstCb.Size = new System.Drawing.Size(205, 21);
      this.btLstCb.TabIndex = 1;
      this.btLstCb.SelectedIndexChanged += new System.EventHandler(this.btLstCb_SelectedIndexChanged);
      // 
      // stretchPop
      // 
      this.stretchPop.AutoSize = true;
      this.stretchPop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.stretchPop.BackColor = System.Drawing.Color.Transparent;
      // 
      // stretchPop.InternalButton
      // 
      this.stretchPop.InternalButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.stretchPop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.stretchPop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.stretchPop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.stretchPop.InternalButton.Name = "InternalButton";
      this.stretchPop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.stretchPop.InternalButton.TabIndex = 0;
      this.stretchPop.InternalButton.Tag = "stretchBtn";
      this.stretchPop.InternalButton.Text = "Strecken";
      this.stretchPop.InternalButton.UseVisualStyleBackColor = true;
      this.stretchPop.InternalButton.Click += new System.EventHandler(this.stretchPop_InternalButton_Click);
      // 
      // stretchPop.InternalGroupBox
      // 
      this.stretchPop.InternalGroupBox.Controls.Add(this.ddLbl);
      this.stretchPop.InternalGroupBox.Controls.Add(this.dbLbl);
      this.stretchPop.InternalGroupBox.Controls.Add(this.ddGetBtn);
      this.stretchPop.InternalGroupBox.Controls.Add(this.ddSetTb);
      this.stretchPop.InternalGroupBox.Controls.Add(this.ddMinTb);
      this.stretchPop.InternalGroupBox.Controls.Add(this.ddMaxTb);
      this.stretchPop.InternalGroupBox.Controls.Add(this.dbGetBtn);
      this.stretchPop.InternalGroupBox.Controls.Add(this.dbSetTb);
      this.stretchPop.InternalGroupBox.Controls.Add(this.dbMinTb);
      this.stretchPop.InternalGroupBox.Controls.Add(this.dbMaxTb);
      this.stretchPop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.stretchPop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.stretchPop.InternalGroupBox.Name = "InternalGroupBox";
      this.stretchPop.InternalGroupBox.Size = new System.Drawing.Size(323, 118);
      this.stretchPop.InternalGroupBox.TabIndex = 1;
      this.stretchPop.InternalGroupBox.TabStop = false;
      this.stretchPop.InternalGroupBox.Visible = false;
      this.stretchPop.Location = new System.Drawing.Point(339, 280);
      this.stretchPop.Name = "stretchPop";
      this.stretchPop.Size = new System.Drawing.Size(330, 147);
      this.stretchPop.TabIndex = 3;
      // 
      // ddLbl
      // 
      this.ddLbl.AutoSize = true;
      this.ddLbl.Location = new System.Drawing.Point(5, 66);
      this.ddLbl.Name = "ddLbl";
      this.ddLbl.Size = new System.Drawing.Size(35, 13);
      this.ddLbl.TabIndex = 5;
      this.ddLbl.Text = "Dicke";
      // 
      // dbLbl
      // 
      this.dbLbl.AutoSize = true;
      this.dbLbl.Location = new System.Drawing.Point(5, 17);
      this.dbLbl.Name = "dbLbl";
      this.dbLbl.Size = new System.Drawing.Size(34, 13);
      this.dbLbl.TabIndex = 0;
      this.dbLbl.Text = "Breite";
      // 
      // ddGetBtn
      // 
      this.ddGetBtn.Location = new System.Drawing.Point(269, 82);
      this.ddGetBtn.Name = "ddGetBtn";
      this.ddGetBtn.Size = new System.Drawing.Size(40, 23);
      this.ddGetBtn.TabIndex = 9;
      this.ddGetBtn.Text = "<";
      this.ddGetBtn.UseVisualStyleBackColor = true;
      this.ddGetBtn.Click += new System.EventHandler(this.ddGetBtn_Click);
      // 
      // ddSetTb
      // 
      this.ddSetTb.Location = new System.Drawing.Point(182, 84);
      this.ddSetTb.Name = "ddSetTb";
      this.ddSetTb.Size = new System.Drawing.Size(81, 20);
      this.ddSetTb.TabIndex = 8;
      this.ddSetTb.Validating += new System.ComponentModel.CancelEventHandler(this.ddSetTb_Validating);
      // 
      // ddMinTb
      // 
      this.ddMinTb.Enabled = false;
      this.ddMinTb.Location = new System.Drawing.Point(95, 84);
      this.ddMinTb.Name = "ddMinTb";
      this.ddMinTb.Size = new System.Drawing.Size(81, 20);
      this.ddMinTb.TabIndex = 7;
      // 
      // ddMaxTb
      // 
      this.ddMaxTb.Enabled = false;
      this.ddMaxTb.Location = new System.Drawing.Point(8, 84);
      this.ddMaxTb.Name = "ddMaxTb";
      this.ddMaxTb.Size = new System.Drawing.Size(81, 20);
      this.ddMaxTb.TabIndex = 6;
      // 
      // dbGetBtn
      // 
      this.dbGetBtn.Location = new System.Drawing.Point(269, 33);
      this.dbGetBtn.Name = "dbGetBtn";
      this.dbGetBtn.Size = new System.Drawing.Size(40, 23);
      this.dbGetBtn.TabIndex = 4;
      this.dbGetBtn.Text = "<";
      this.dbGetBtn.UseVisualStyleBackColor = true;
      this.dbGetBtn.Click += new System.EventHandler(this.dbGetBtn_Click);
      // 
      // dbSetTb
      // 
      this.dbSetTb.Location = new System.Drawing.Point(182, 35);
      this.dbSetTb.Name = "dbSetTb";
      this.dbSetTb.Size = new System.Drawing.Size(81, 20);
      this.dbSetTb.TabIndex = 3;
      this.dbSetTb.Validating += new System.ComponentModel.CancelEventHandler(this.dbSetTb_Validating);
      // 
      // dbMinTb
      // 
      this.dbMinTb.Enabled = false;
      this.dbMinTb.Location = new System.Drawing.Point(95, 35);
      this.dbMinTb.Name = "dbMinTb";
      this.dbMinTb.Size = new System.Drawing.Size(81, 20);
      this.dbMinTb.TabIndex = 2;
      // 
      // dbMaxTb
      // 
      this.dbMaxTb.Enabled = false;
      this.dbMaxTb.Location = new System.Drawing.Point(8, 35);
      this.dbMaxTb.Name = "dbMaxTb";
      this.dbMaxTb.Size = new System.Drawing.Size(81, 20);
      this.dbMaxTb.TabIndex = 1;
      // 
      // strutPop
      // 
      this.strutPop.AutoSize = true;
      this.strutPop.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.strutPop.BackColor = System.Drawing.Color.Transparent;
      // 
      // strutPop.InternalButton
      // 
      this.strutPop.InternalButton.Image = global::QuavaNorSharp.Properties.Resources.Pfeil02;
      this.strutPop.InternalButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.strutPop.InternalButton.Location = new System.Drawing.Point(3, 0);
      this.strutPop.InternalButton.Name = "InternalButton";
      this.strutPop.InternalButton.Size = new System.Drawing.Size(323, 23);
      this.strutPop.InternalButton.TabIndex = 0;
      this.strutPop.InternalButton.Tag = "strutBtn";
      this.strutPop.InternalButton.Text = "Versteifung";
      this.strutPop.InternalButton.UseVisualStyleBackColor = true;
      this.strutPop.InternalButton.Click += new System.EventHandler(this.strutPop_InternalButton_Click);
      // 
      // strutPop.InternalGroupBox
      // 
      this.strutPop.InternalGroupBox.Controls.Add(this.consLbl);
      this.strutPop.InternalGroupBox.Controls.Add(this.consCb);
      this.strutPop.InternalGroupBox.Location = new System.Drawing.Point(3, 26);
      this.strutPop.InternalGroupBox.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.strutPop.InternalGroupBox.Name = "InternalGroupBox";
      this.strutPop.InternalGroupBox.Size = new System.Drawing.Size(323, 68);
      this.strutPop.InternalGroupBox.TabIndex = 1;
      this.strutPop.InternalGroupBox.TabStop = false;
      this.strutPop.InternalGroupBox.Visible = false;
      this.strutPop.Location = new System.Drawing.Point(339, 433);
      this.strutPop.Name = "strutPop";
      this.strutPop.Size = new System.Drawing.Size(330, 97);
      this.strutPop.TabIndex = 4;
      // 
      // consLbl
      // 
      this.consLbl.AutoSize = true;
      this.consLbl.Location = new System.Drawing.Point(8, 17);
      this.consLbl.Name = "consLbl";
      this.consLbl.Size = new System.Drawing.Size(66, 13);
      this.consLbl.TabIndex = 0;
      this.consLbl.Text = "Konstruktion";
      // 
      // consCb
      // 
      this.consCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.consCb.FormattingEnabled = true;
      this.consCb.Location = new System.Drawing.Point(9, 35);
      this.consCb.Name = "consCb";
      this.consCb.Size = new System.Drawing.Size(220, 21);
      this.consCb.TabIndex = 1;
      this.consCb.SelectedIndexChanged += new System.EventHandler(this.consCb_SelectedIndexChanged);
      // 
      // viewTab
      // 
      this.viewTab.Controls.Add(this.gb8);
      this.viewTab.Controls.Add(this.gb11);
      this.viewTab.Controls.Add(this.gb3);
      this.viewTab.Controls.Add(this.gb4);
      this.viewTab.Controls.Add(this.gb6);
      this.viewTab.Controls.Add(this.gb7);
      this.viewTab.Location = new System.Drawing.Point(4, 22);
      this.viewTab.Name = "viewTab";
      this.viewTab.Padding = new System.Windows.Forms.Padding(3);
      this.viewTab.Size = new System.Drawing.Size(699, 626);
      this.viewTab.TabIndex = 1;
      this.viewTab.Text = "Darstellung";
      this.viewTab.UseVisualStyleBackColor = true;
      // 
      // gb8
      // 
      this.gb8.Controls.Add(this.orderRadio);
      this.gb8.Controls.Add(this.classRadio);
      this.gb8.Controls.Add(this.btLstLb);
      this.gb8.Controls.Add(this.visOnBtn);
      this.gb8.Controls.Add(this.visOffBtn);
      this.gb8.Location = new System.Drawing.Point(6, 228);
      this.gb8.Name = "gb8";
      this.gb8.Size = new System.Drawing.Size(322, 135);
      this.gb8.TabIndex = 13;
      this.gb8.TabStop = false;
      this.gb8.Text = "Sichtbarkeit";
      // 
      // orderRadio
      // 
      this.orderRadio.Location = new System.Drawing.Point(20, 19);
      this.orderRadio.Name = "orderRadio";
      this.orderRadio.Size = new System.Drawing.Size(100, 17);
      this.orderRadio.TabIndex = 0;
      this.orderRadio.Text = "Artikel";
      this.orderRadio.CheckedChanged += new System.EventHandler(this.orderRadio_CheckedChanged);
      // 
      // classRadio
      // 
      this.classRadio.Location = new System.Drawing.Point(145, 19);
      this.classRadio.Name = "classRadio";
      this.classRadio.Size = new System.Drawing.Size(115, 17);
      this.classRadio.TabIndex = 1;
      this.classRadio.Text = "Zuschnittsklasse";
      this.classRadio.CheckedChanged += new System.EventHandler(this.classRadio_CheckedChanged);
      // 
      // btLstLb
      // 
      this.btLstLb.Location = new System.Drawing.Point(20, 43);
      this.btLstLb.Name = "btLstLb";
      this.btLstLb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
      this.btLstLb.Size = new System.Drawing.Size(225, 82);
      this.btLstLb.TabIndex = 2;
      this.btLstLb.SelectedIndexChanged += new System.EventHandler(this.btLstLb_SelectedIndexChanged);
      // 
      // visOnBtn
      // 
      this.visOnBtn.Location = new System.Drawing.Point(251, 58);
      this.visOnBtn.Name = "visOnBtn";
      this.visOnBtn.Size = new System.Drawing.Size(65, 23);
      this.visOnBtn.TabIndex = 3;
      this.visOnBtn.Text = "Ein";
      this.visOnBtn.Click += new System.EventHandler(this.visOnBtn_Click);
      // 
      // visOffBtn
      // 
      this.visOffBtn.Location = new System.Drawing.Point(251, 87);
      this.visOffBtn.Name = "visOffBtn";
      this.visOffBtn.Size = new System.Drawing.Size(65, 23);
      this.visOffBtn.TabIndex = 4;
      this.visOffBtn.Text = "Aus";
      this.visOffBtn.Click += new System.EventHandler(this.visOffBtn_Click);
      // 
      // gb11
      // 
      this.gb11.Controls.Add(this.bgrSepChk);
      this.gb11.Location = new System.Drawing.Point(6, 369);
      this.gb11.Name = "gb11";
      this.gb11.Size = new System.Drawing.Size(322, 47);
      this.gb11.TabIndex = 14;
      this.gb11.TabStop = false;
      this.gb11.Text = "Bearbeitungen";
      // 
      // bgrSepChk
      // 
      this.bgrSepChk.AutoSize = true;
      this.bgrSepChk.Location = new System.Drawing.Point(20, 20);
      this.bgrSepChk.Name = "bgrSepChk";
      this.bgrSepChk.Size = new System.Drawing.Size(122, 17);
      this.bgrSepChk.TabIndex = 0;
      this.bgrSepChk.Text = "Gesondert erzeugen";
      this.bgrSepChk.UseVisualStyleBackColor = true;
      this.bgrSepChk.CheckedChanged += new System.EventHandler(this.bgrSepChk_CheckedChanged);
      // 
      // gb3
      // 
      this.gb3.Controls.Add(this.axisRadio);
      this.gb3.Controls.Add(this.rectRadio);
      this.gb3.Controls.Add(this.cutRadio);
      this.gb3.Controls.Add(this.fullRadio);
      this.gb3.Location = new System.Drawing.Point(6, 6);
      this.gb3.Name = "gb3";
      this.gb3.Size = new System.Drawing.Size(158, 116);
      this.gb3.TabIndex = 15;
      this.gb3.TabStop = false;
      this.gb3.Text = "Darstellung";
      // 
      // axisRadio
      // 
      this.axisRadio.Location = new System.Drawing.Point(20, 20);
      this.axisRadio.Name = "axisRadio";
      this.axisRadio.Size = new System.Drawing.Size(100, 17);
      this.axisRadio.TabIndex = 0;
      this.axisRadio.Text = "Achse";
      this.axisRadio.CheckedChanged += new System.EventHandler(this.axisRadio_CheckedChanged);
      // 
      // rectRadio
      // 
      this.rectRadio.Location = new System.Drawing.Point(20, 43);
      this.rectRadio.Name = "rectRadio";
      this.rectRadio.Size = new System.Drawing.Size(100, 17);
      this.rectRadio.TabIndex = 1;
      this.rectRadio.Text = "Einfach";
      this.rectRadio.CheckedChanged += new System.EventHandler(this.rectRadio_CheckedChanged);
      // 
      // cutRadio
      // 
      this.cutRadio.Location = new System.Drawing.Point(20, 66);
      this.cutRadio.Name = "cutRadio";
      this.cutRadio.Size = new System.Drawing.Size(100, 17);
      this.cutRadio.TabIndex = 2;
      this.cutRadio.Text = "Konstruktion";
      this.cutRadio.CheckedChanged += new System.EventHandler(this.cutRadio_CheckedChanged);
      // 
      // fullRadio
      // 
      this.fullRadio.Location = new System.Drawing.Point(20, 89);
      this.fullRadio.Name = "fullRadio";
      this.fullRadio.Size = new System.Drawing.Size(100, 17);
      this.fullRadio.TabIndex = 3;
      this.fullRadio.Text = "Voll";
      this.fullRadio.CheckedChanged += new System.EventHandler(this.fullRadio_CheckedChanged);
      // 
      // gb4
      // 
      this.gb4.Controls.Add(this.vmode0Radio);
      this.gb4.Controls.Add(this.vmode2Radio);
      this.gb4.Controls.Add(this.vmode4Radio);
      this.gb4.Location = new System.Drawing.Point(6, 128);
      this.gb4.Name = "gb4";
      this.gb4.Size = new System.Drawing.Size(158, 93);
      this.gb4.TabIndex = 16;
      this.gb4.TabStop = false;
      this.gb4.Text = "Bearbeitungen, Baugruppen";
      // 
      // vmode0Radio
      // 
      this.vmode0Radio.Location = new System.Drawing.Point(20, 20);
      this.vmode0Radio.Name = "vmode0Radio";
      this.vmode0Radio.Size = new System.Drawing.Size(100, 17);
      this.vmode0Radio.TabIndex = 0;
      this.vmode0Radio.Text = "Ausblenden";
      this.vmode0Radio.CheckedChanged += new System.EventHandler(this.vmode0Radio_CheckedChanged);
      // 
      // vmode2Radio
      // 
      this.vmode2Radio.Location = new System.Drawing.Point(20, 43);
      this.vmode2Radio.Name = "vmode2Radio";
      this.vmode2Radio.Size = new System.Drawing.Size(100, 17);
      this.vmode2Radio.TabIndex = 1;
      this.vmode2Radio.Text = "Symbolisch";
      this.vmode2Radio.CheckedChanged += new System.EventHandler(this.vmode2Radio_CheckedChanged);
      // 
      // vmode4Radio
      // 
      this.vmode4Radio.Location = new System.Drawing.Point(20, 66);
      this.vmode4Radio.Name = "vmode4Radio";
      this.vmode4Radio.Size = new System.Drawing.Size(100, 17);
      this.vmode4Radio.TabIndex = 2;
      this.vmode4Radio.Text = "Voll";
      this.vmode4Radio.CheckedChanged += new System.EventHandler(this.vmode4Radio_CheckedChanged);
      // 
      // gb6
      // 
      this.gb6.Controls.Add(this.barAxRadio);
      this.gb6.Controls.Add(this.barSolidRadio);
      this.gb6.Location = new System.Drawing.Point(170, 6);
      this.gb6.Name = "gb6";
      this.gb6.Size = new System.Drawing.Size(158, 116);
      this.gb6.TabIndex = 17;
      this.gb6.TabStop = false;
      this.gb6.Text = "Objektfang";
      // 
      // barAxRadio
      // 
      this.barAxRadio.Location = new System.Drawing.Point(17, 21);
      this.barAxRadio.Name = "barAxRadio";
      this.barAxRadio.Size = new System.Drawing.Size(100, 17);
      this.barAxRadio.TabIndex = 0;
      this.barAxRadio.Text = "Achsen";
      this.barAxRadio.CheckedChanged += new System.EventHandler(this.barAxRadio_CheckedChanged);
      // 
      // barSolidRadio
      // 
      this.barSolidRadio.Location = new System.Drawing.Point(17, 44);
      this.barSolidRadio.Name = "barSolidRadio";
      this.barSolidRadio.Size = new System.Drawing.Size(100, 17);
      this.barSolidRadio.TabIndex = 1;
      this.barSolidRadio.Text = "Solid";
      this.barSolidRadio.CheckedChanged += new System.EventHandler(this.barSolidRadio_CheckedChanged);
      // 
      // gb7
      // 
      this.gb7.Controls.Add(this.barLconRadio);
      this.gb7.Controls.Add(this.barLsolRadio);
      this.gb7.Controls.Add(this.barLbarRadio);
      this.gb7.Location = new System.Drawing.Point(170, 128);
      this.gb7.Name = "gb7";
      this.gb7.Size = new System.Drawing.Size(158, 94);
      this.gb7.TabIndex = 18;
      this.gb7.TabStop = false;
      this.gb7.Text = "Layer";
      // 
      // barLconRadio
      // 
      this.barLconRadio.Location = new System.Drawing.Point(17, 20);
      this.barLconRadio.Name = "barLconRadio";
      this.barLconRadio.Size = new System.Drawing.Size(100, 17);
      this.barLconRadio.TabIndex = 0;
      this.barLconRadio.Text = "Ausgezogen";
      this.barLconRadio.CheckedChanged += new System.EventHandler(this.barLconRadio_CheckedChanged);
      // 
      // barLsolRadio
      // 
      this.barLsolRadio.Location = new System.Drawing.Point(17, 43);
      this.barLsolRadio.Name = "barLsolRadio";
      this.barLsolRadio.Size = new System.Drawing.Size(108, 17);
      this.barLsolRadio.TabIndex = 1;
      this.barLsolRadio.Text = "Volumenkoerper";
      this.barLsolRadio.CheckedChanged += new System.EventHandler(this.barLsolRadio_CheckedChanged);
      // 
      // barLbarRadio
      // 
      this.barLbarRadio.Location = new System.Drawing.Point(17, 66);
      this.barLbarRadio.Name = "barLbarRadio";
      this.barLbarRadio.Size = new System.Drawing.Size(100, 17);
      this.barLbarRadio.TabIndex = 2;
      this.barLbarRadio.Text = "Von Stab";
      this.barLbarRadio.CheckedChanged += new System.EventHandler(this.barLbarRadio_CheckedChanged);
      // 
      // labelLbl
      // 
      this.labelLbl.AutoSize = true;
      this.labelLbl.Location = new System.Drawing.Point(13, 14);
      this.labelLbl.Name = "labelLbl";
      this.labelLbl.Size = new System.Drawing.Size(22, 13);
      this.labelLbl.TabIndex = 13;
      this.labelLbl.Text = "xxx";
      // 
      // BarPropDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(760, 600);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.imgDp);
      this.Controls.Add(this.labelLbl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.HelpButton = false;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "BarPropDlg";
      this.Text = "Form1";
      this.Controls.SetChildIndex(this.labelLbl, 0);
      this.Controls.SetChildIndex(this.imgDp, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.parmTab.ResumeLayout(false);
      this.parmTab.PerformLayout();
      this.athFlowLayoutForPopup1.ResumeLayout(false);
      this.athFlowLayoutForPopup1.PerformLayout();
      this.planangPop.InternalGroupBox.ResumeLayout(false);
      this.planangPop.InternalGroupBox.PerformLayout();
      this.planangPop.ResumeLayout(false);
      this.glazingPop.InternalGroupBox.ResumeLayout(false);
      this.glazingPop.InternalGroupBox.PerformLayout();
      this.glazingPop.ResumeLayout(false);
      this.exchgPop.InternalGroupBox.ResumeLayout(false);
      this.exchgPop.InternalGroupBox.PerformLayout();
      this.exchgPop.ResumeLayout(false);
      this.surfacePop.InternalGroupBox.ResumeLayout(false);
      this.surfacePop.InternalGroupBox.PerformLayout();
      this.surfacePop.ResumeLayout(false);
      this.surface2Gb.ResumeLayout(false);
      this.surface2Gb.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.color2Pb)).EndInit();
      this.surface1Gb.ResumeLayout(false);
      this.surface1Gb.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.color1Pb)).EndInit();
      this.totalGb.ResumeLayout(false);
      this.totalGb.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.colorTotalPb)).EndInit();
      this.stretchPop.InternalGroupBox.ResumeLayout(false);
      this.stretchPop.InternalGroupBox.PerformLayout();
      this.stretchPop.ResumeLayout(false);
      this.strutPop.InternalGroupBox.ResumeLayout(false);
      this.strutPop.InternalGroupBox.PerformLayout();
      this.strutPop.ResumeLayout(false);
      this.viewTab.ResumeLayout(false);
      this.gb8.ResumeLayout(false);
      this.gb11.ResumeLayout(false);
      this.gb11.PerformLayout();
      this.gb3.ResumeLayout(false);
      this.gb4.ResumeLayout(false);
      this.gb6.ResumeLayout(false);
      this.gb7.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

  }

	//						          C O M P O N E N T S													
  private System.ComponentModel.IContainer components = null;
  /// <summary>
  /// The preview area, cleared and redrawn by image and by parmSurfaceDefaults.
  /// </summary>
  private QuavaNorSharp.Controls.CplDisplayImage imgDp;
  private System.Windows.Forms.TabControl tabControl1;
  private System.Windows.Forms.TabPage parmTab;
  private System.Windows.Forms.TabPage viewTab;
  private System.Windows.Forms.Label labelLbl;
  private System.Windows.Forms.GroupBox gb8;
  private System.Windows.Forms.RadioButton orderRadio;
  private System.Windows.Forms.RadioButton classRadio;
  /// <summary>
  /// Multi-select list of orders or cut classes; row positions follow the key order of BT_LST or
  /// CUT_LST.
  /// </summary>
  private System.Windows.Forms.ListBox btLstLb;
  private System.Windows.Forms.Button visOnBtn;
  private System.Windows.Forms.Button visOffBtn;
  private System.Windows.Forms.GroupBox gb11;
  private System.Windows.Forms.CheckBox bgrSepChk;
  private System.Windows.Forms.GroupBox gb3;
  private System.Windows.Forms.RadioButton axisRadio;
  private System.Windows.Forms.RadioButton rectRadio;
  private System.Windows.Forms.RadioButton cutRadio;
  private System.Windows.Forms.RadioButton fullRadio;
  private System.Windows.Forms.GroupBox gb4;
  private System.Windows.Forms.RadioButton vmode0Radio;
  private System.Windows.Forms.RadioButton vmode2Radio;
  private System.Windows.Forms.RadioButton vmode4Radio;
  private System.Windows.Forms.GroupBox gb6;
  private System.Windows.Forms.RadioButton barAxRadio;
  private System.Windows.Forms.RadioButton barSolidRadio;
  private System.Windows.Forms.GroupBox gb7;
  private System.Windows.Forms.RadioButton barLconRadio;
  private System.Windows.Forms.RadioButton barLsolRadio;
  private System.Windows.Forms.RadioButton barLbarRadio;
  /// <summary>
  /// Holds the six popups top-down; parmDefaults0 opens one with UpdateView or closes them all with
  /// CloseAll.
  /// </summary>
  private CplFlowLayoutForPopup athFlowLayoutForPopup1;
  private QuavaNorSharp.Controls.CplModalPopup planangPop;
  private System.Windows.Forms.Button planangGetBtn;
  private cplTextBox planangSetTb;
  private cplTextBox planangMinTb;
  private cplTextBox planangMaxTb;
  private QuavaNorSharp.Controls.CplModalPopup glazingPop;
  /// <summary>
  /// Items follow the sorted GLAZING|GD keys, so positions index that key list.
  /// </summary>
  private System.Windows.Forms.ComboBox gd1Cb;
  private System.Windows.Forms.ComboBox gd2Cb;
  private System.Windows.Forms.CheckBox isGd2Chk;
  private System.Windows.Forms.CheckBox isGd1Chk;
  private QuavaNorSharp.Controls.CplModalPopup exchgPop;
  private System.Windows.Forms.Label exchgLstLbl;
  private System.Windows.Forms.Label partsLbl;
  /// <summary>
  /// Items follow exchgAct, the variant list for the selected part.
  /// </summary>
  private System.Windows.Forms.ListBox exchgLstLb;
  /// <summary>
  /// Items follow the sorted, filtered part list built in parmExchgDefaults.
  /// </summary>
  private System.Windows.Forms.ListBox partsLb;
  private QuavaNorSharp.Controls.CplModalPopup surfacePop;
  private System.Windows.Forms.GroupBox surface2Gb;
  private System.Windows.Forms.Button surface2Btn;
  private System.Windows.Forms.Label label2Lbl;
  private System.Windows.Forms.Label name2Lbl;
  private System.Windows.Forms.PictureBox color2Pb;
  private System.Windows.Forms.CheckBox isSurface2Chk;
  private System.Windows.Forms.GroupBox surface1Gb;
  private System.Windows.Forms.Button surface1Btn;
  private System.Windows.Forms.Label label1Lbl;
  private System.Windows.Forms.Label name1Lbl;
  private System.Windows.Forms.PictureBox color1Pb;
  private System.Windows.Forms.CheckBox isSurface1Chk;
  private System.Windows.Forms.GroupBox totalGb;
  private System.Windows.Forms.Button surfaceTotalBtn;
  private System.Windows.Forms.Label labelTotalLbl;
  private System.Windows.Forms.Label nameTotalLbl;
  private System.Windows.Forms.PictureBox colorTotalPb;
  private System.Windows.Forms.CheckBox isTotalChk;
  private System.Windows.Forms.Label btLstLbl;
  /// <summary>
  /// Items follow cpl_bar_surface_bt_lst for the object.
  /// </summary>
  private System.Windows.Forms.ComboBox btLstCb;
  private QuavaNorSharp.Controls.CplModalPopup stretchPop;
  private System.Windows.Forms.Label ddLbl;
  private System.Windows.Forms.Label dbLbl;
  private System.Windows.Forms.Button ddGetBtn;
  private cplTextBox ddSetTb;
  private cplTextBox ddMinTb;
  private cplTextBox ddMaxTb;
  private System.Windows.Forms.Button dbGetBtn;
  private cplTextBox dbSetTb;
  private cplTextBox dbMinTb;
  private cplTextBox dbMaxTb;
  private QuavaNorSharp.Controls.CplModalPopup strutPop;
  private System.Windows.Forms.Label consLbl;
  /// <summary>
  /// Items are the values of the list from ath_bar_strut_lst, in list order.
  /// </summary>
  private System.Windows.Forms.ComboBox consCb;
  private System.Windows.Forms.Button resetBtn;
  private System.Windows.Forms.CheckBox isMultipleChk;
}
}
