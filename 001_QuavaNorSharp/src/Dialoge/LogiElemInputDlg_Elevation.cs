/*
 * Edits one logical element placed on an elevation outline and shows it in a tabbed form. Input
 * comes from two public attribute stores: _logiElemData holds the element (tag, position, count,
 * label, country, view, lot, status), and _logiInputData holds the outline input (vertex list VL,
 * offsets DL, current offset DE, selected index IDX, IS_VAR flag, MODE, GRID). CplForm_Load lays
 * out and sizes the form for the input MODE, then DlgInit sets up the edit boxes and fills the
 * chosen tab. ath_logi_elem_input_defaults rebuilds the controls from the stores, and every
 * control event goes through ath_logi_elem_input_action, which writes the change back and often
 * reruns the defaults. While the defaults run, the m_defaults_is_running flag makes the action
 * method ignore the events that the defaults raise themselves.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QuavaNorSharp;
using QuavaNorSharp.Basics;
using Cpl_Net;
using Ath_Net;
using PRIBEREN.Model;
using System.Linq;
using QuavaNorSharp.Controls;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
namespace QuavaNorSharp.Dialoge
{
    public partial class LogiElemInputDlg_Elevation : QuavaNorSharp.Basics.CplForm
    {
        /// <summary>
        /// r: Key=LOGI_ELEM
        /// </summary>
        public AttributeMgr _logiElemData = new AttributeMgr("LOGI_ELEM");

        /// <summary>
        /// r:	 Datei. Key=LOGI_INPUT
        /// </summary>
        public AttributeMgr _logiInputData = new AttributeMgr("LOGI_INPUT");


        private IContainer components;

        private QuavaNorSharp.Controls.CplDisplayImage dp_img;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.TabPage tab_main;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton radio_view1;
        private System.Windows.Forms.RadioButton radio_view0;
        private System.Windows.Forms.CheckBox chk_is_var;
        private System.Windows.Forms.Button btn_de_inp;
        private QuavaNorSharp.Controls.cplTextBox tb_de;
        private System.Windows.Forms.Button btn_prototype;
        private System.Windows.Forms.Button btn_prev;
        private System.Windows.Forms.Button btn_next;
        private System.Windows.Forms.GroupBox gb3;
        private QuavaNorSharp.Controls.cplTextBox tb_tag;
        private System.Windows.Forms.Label lbl_tag;
        private QuavaNorSharp.Controls.CplLabelTextBox tb_label;
        private QuavaNorSharp.Controls.CplLabelEditButton btn_label_edit;
        private QuavaNorSharp.Controls.CplCountryComboBox cb_country;
        private System.Windows.Forms.Label lbl_label;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.Label lot_txt;
        private System.Windows.Forms.Label offer_txt;
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Label lot_label_lbl;
        private System.Windows.Forms.Label project_label_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Label lbl_nbr;
        private QuavaNorSharp.Controls.cplTextBox tb_nbr;
        private QuavaNorSharp.Controls.cplTextBox tb_position;
        private System.Windows.Forms.Label lbl_position;
        private System.Windows.Forms.TabPage tab_setting;
        private QuavaNorSharp.Controls.AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton bimRadio;
        private System.Windows.Forms.RadioButton drawRadio;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.RadioButton view0Radio;
        private System.Windows.Forms.RadioButton view1Radio;
        private ComboBox status_Cb;
        private ComboBox lot_Cb;
        private Label statusLbl;
        private Label losLbl;
        /// <summary>
        /// Maps each lot name listed in lot_Cb to its label. It is cleared and refilled with the
        /// combo items on every defaults pass. The lot action copies its keys in enumeration order
        /// and takes the one at lot_Cb's SelectedIndex. A duplicate lot name would make
        /// Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, string> _lotMap = new Dictionary<string, string>();

        /// <summary>
        /// InitializeComponent must run first, because m_isInitialized and the settings control's
        /// do_image flag are set on objects that it creates.
        /// </summary>
        public LogiElemInputDlg_Elevation()
        {
            InitializeComponent();
            m_isInitialized = true;

            athLogiElemSettingCtrl1.do_image = true;

        }


        #region constructor methods
        /// <summary>
        /// Adapts the visible groups to the input MODE, sizes the tab control to the larger of its
        /// two pages, and sizes the form around it with or without the preview image. Outside the
        /// designer it then sets up language, stack order and icon, and it always ends with
        /// DlgInit.
        /// </summary>
        public override void CplForm_Load(object sender, EventArgs e)
        {
            // Display-Image und Navigations-Buttons ausblenden, wenn die Odbcinp den Logikal-Modus hat
            string mode = "LOGIKAL";
            // mode starts as LOGIKAL and keeps that value if att_get leaves it unchanged, so that
            // case gets the LOGIKAL layout.
            _logiInputData.att_get("MODE", ref mode);
            if (mode == "LOGIKAL" || mode == "OBJECT")
            {
                dp_img.Visible = false;
                btn_prev.Visible = false;
                btn_next.Visible = false;
                gb1.Visible = false;
                // In these modes the insert-options group gb5 leaves the form surface and joins
                // the top-down flow panel. BringToFront moves it to child index 0, and in a
                // FlowLayoutPanel that also makes it the first group in the flow.
                flowLayoutPanel2.Controls.Add(gb5);
                gb5.BringToFront();
                btn_prototype.Visible = false;
            }
            else if (mode == "OUTL")
            {
                gb5.Visible = false;
            }
            else if (mode == "GRID")
            {
                btn_prev.Visible = false;
                btn_next.Visible = false;
                gb5.Visible = false;

                btn_de_inp.Visible = false;
                tb_de.Visible = false;
                chk_is_var.Visible = false;

                panel1.Visible = false;
                // panel1 holds the offset box, its pick button and the variable checkbox. Hiding
                // it and shrinking gb1 by its height removes the empty band, so the flow panel
                // closes up.
                gb1.Height = gb1.Height - panel1.Height;

                btn_prototype.Visible = false;
            }


            // With AutoSize on and GrowAndShrink set, the flow panel fits the groups that are
            // still visible. The Height and Width read next therefore reflect the mode handled
            // above.
            flowLayoutPanel2.AutoSize = true;
            int tabMainHeight = flowLayoutPanel2.Height;
            int tabMainWidth = flowLayoutPanel2.Width;

            // The settings page height leaves out the setting control's gb2 and gb3 groups.
            int tabSettingsHeight = athLogiElemSettingCtrl1.Height - athLogiElemSettingCtrl1.gb2.Height - athLogiElemSettingCtrl1.gb3.Height;
            int tabSettingsWidth = athLogiElemSettingCtrl1.Width;
            // The tab control takes the taller page plus a margin based on the caption height. For
            // example, with a caption height of 23, a main height of 400 and a settings height of
            // 380, it becomes 400 + (int)(23 * 1.7) = 439. If the settings page were taller, say
            // 420, it would become 420 + 69 = 489.
            TabCtrl.Height = tabMainHeight > tabSettingsHeight ? tabMainHeight + (int)(SystemInformation.CaptionHeight * 1.7) :
                             tabSettingsHeight + SystemInformation.CaptionHeight * 3;
            TabCtrl.Width = tabMainWidth > tabSettingsWidth ? tabMainWidth : tabSettingsWidth;
            // The width is the wider of the two pages plus one caption height.
            TabCtrl.Width += SystemInformation.CaptionHeight;

            if (!dp_img.Visible)
            {
                // Without the image, the form is three caption heights taller and two wider than
                // the content (plus panel4), and the tab control is pinned near the top-left
                // corner.
                Height = SystemInformation.CaptionHeight * 3 + TabCtrl.Height + panel4.Height;
                Width = SystemInformation.CaptionHeight * 2 + TabCtrl.Width;
                TabCtrl.Location = new Point(SystemInformation.CaptionHeight - DefaultMargin.All * 2, 12);
            }
            else
            {
                // The image is made exactly as tall as the tab pages: the tab control height minus
                // the height of its tab header.
                dp_img.Height = TabCtrl.Height - TabCtrl.GetTabRect(0).Height;
                // dp_img and TabCtrl both have Anchor None, so changing the form size below would
                // shift them. Their positions are saved here and restored right after.
                Point DpImgLoc = dp_img.Location;
                Point tabCLoc = TabCtrl.Location;

                Height = SystemInformation.CaptionHeight * 3 + TabCtrl.Height + panel4.Height;
                Width = SystemInformation.CaptionHeight * 2 + dp_img.Width + TabCtrl.Width;

                dp_img.Location = DpImgLoc;
                TabCtrl.Location = tabCLoc;
            }

            // panel4 is right-aligned with the tab control and placed 10 pixels below it, so this
            // line depends on the final TabCtrl size and position computed above.
            panel4.Location = new Point(TabCtrl.Location.X + TabCtrl.Width - panel4.Width, TabCtrl.Location.Y + TabCtrl.Height + 10);

            // FixedSingle keeps the size just computed, and CenterToScreen then centers the form
            // at that size.
            FormBorderStyle = FormBorderStyle.FixedSingle;

            // generate dlg centered;
            CenterToScreen();

            // Language, stack order and icon setup are skipped in the designer. DlgInit runs in
            // both cases.
            if (!this.DesignMode)
            {
                // setting language based on language  toolbar button
                initLanguage();
                // setting stackorder
                setDlgStack();
                // setting dlg-icon
                setDlgIcon();
            }

            // dlg-specific initialization
            DlgInit();
        }

        #endregion constructor methods
        #region event methods

        /// <summary>
        /// dlg-specific initialization
        /// </summary>
        public override void DlgInit()
        {
            // load logikal dll
            Ath.LogiArxLoad();
            //setting dlg-Text
            setFormText("ATH_LOGI_146", "Logikal-Position");
            // specifying help-topic of this dialog
            m_helpTopic = "~_LOGI_ELEVATION_NEW";

            //   cfx-key
            m_bez = "LOGI_ELEM";

            // specify resource links with controls
            setRscMAP();
            // eingabeboxen definieren
            cplEditProp eProp = new cplEditProp();
            // One cplEditProp object is changed between calls. The three text boxes get the string
            // type. tb_de gets the float type with millimetre base units, precision 1 and the
            // drawing format. tb_nbr gets the int type and its own flag, while unit, precision and
            // format still hold the values set for tb_de.
            eProp.type = cplTextBox.type.kString;
            tb_tag.setEditFlags(eProp);
            tb_position.setEditFlags(eProp);
            tb_label.setEditFlags(eProp);
            eProp.baseUnits = lUnit.kMM;
            eProp.type = cplTextBox.type.kFloat;
            eProp.flag = 65;
            eProp.prec = 1;
            eProp.format = (lFormat)getFormat();
            tb_de.setEditFlags(eProp);
            eProp.type = cplTextBox.type.kInt;
            eProp.flag = 71;
            tb_nbr.setEditFlags(eProp);

            // The element's MODE decides which tab opens and which page is filled. Any other
            // value, including none, is replaced by MAIN, so later reopenings start from a known
            // tab.
            string mode = "";
            _logiElemData.att_get("MODE", ref mode);
            if (mode == "MAIN")
            {
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_input_defaults();
            }
            else if (mode == "SETTING")
            {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.defaults();
            }
            else
            {
                _logiElemData.att_set("MODE", "MAIN");
                ath_logi_elem_input_defaults();
            }
        }




        /// <summary>
        /// Registers a resource key and a German fallback text for each captioned control, then
        /// applies them all through upd on the form's control tree. The two pick-button keys carry
        /// a \\ &lt; suffix, which matches the &lt; at the end of those buttons' fallback texts.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));


            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(gb1.Name, "ATH_DCL_BGLA_016", "Kontur"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(radio_view0.Name, "ATH_MAT009", "Innenansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(radio_view1.Name, "ATH_LOGI_024", "Außenansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_de_inp.Name, "ATH_DCL_ST3D_102\\ <", "Einstand <"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(chk_is_var.Name, "ATH_DCL_BGLA_018", "Einstand variabel"));

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(gb5.Name, "ATH_BIM_013", "Einfügen"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(drawRadio.Name, "ATH_BIM_002", "Fertigungszeichnung"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(bimRadio.Name, "ATH_BIM_003", "CAD-Position"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(view0Radio.Name, "ATH_BIM_014", "Innenansicht"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(view1Radio.Name, "ATH_BIM_015", "Aussenansicht"));

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(gb3.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(lbl_tag.Name, "ATH_BIM_004", "Kennung(Tag)"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(losLbl.Name, "ATH_LOGI_169", "Los"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(statusLbl.Name, "ATH_LOGI_173", "Status"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(lbl_position.Name, "ATH_LOGI_145", "Positionsnummer"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(lbl_label.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(lbl_nbr.Name, "ATH_CS_LOGI_004", "Stück"));

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(gb4.Name, "ATH_LOGI_141", "Projekt"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(project_txt.Name, "ATH_OBJ_113", "Auftrag"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(offer_txt.Name, "ATH_LOGI_109", "Angebot"));
            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(lot_txt.Name, "ATH_BUILD_033", "Teilauftrag"));

            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_prototype.Name, "ATH_LOGI_051\\ <", "Prototyp <"));


            RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));


            // setting resources to controls
            upd("RSC", this.Controls);

        }

        #endregion event methods

        /// <summary>
        /// Each control event only forwards a fixed key to ath_logi_elem_input_action, where all
        /// reaction happens. prev and next step the selected outline entry.
        /// </summary>
        private void btn_prev_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("prev");
        }

        private void btn_next_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("next");
        }

        /// <summary>
        /// Switching tabs records the new page in the element's MODE and fills that page, so the
        /// next opening starts on the same tab.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TabCtrl.SelectedTab == tab_main)
            {
                ath_logi_elem_input_action0("main");
            }
            else if (TabCtrl.SelectedTab == tab_setting)
            {
                ath_logi_elem_input_action0("setting");
            }
        }

        /// <summary>
        /// radio_view0 and view0Radio both send view0, and radio_view1 and view1Radio both send
        /// view1, so both radio groups write the same VIEW value.
        /// </summary>
        private void radio_view0_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view0");
        }

        private void radio_view1_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view1");
        }

        private void btn_de_inp_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("de_inp");
        }

        /// <summary>
        /// Validating handlers act only when the box's Modified flag is set. Leaving an unchanged
        /// box therefore neither rewrites the store nor reruns the defaults.
        /// </summary>
        private void tb_de_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_logi_elem_input_action("de");
            }
        }

        private void chk_is_var_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("is_var");
        }

        private void radio_2D_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("2D");
        }

        private void radio_3D_CheckedChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("3D");
        }

        private void view0Radio_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view0");
        }

        private void view1Radio_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("view1");
        }

        private void drawRadio_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("2D");
        }

        private void bimRadio_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("3D");
        }

        private void tb_tag_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_logi_elem_input_action("tag");
            }
        }
        /// <summary>
        /// Also fires when the defaults pass refills lot_Cb. The guard at the top of the action
        /// method ignores those calls.
        /// </summary>
        private void lot_Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("lot");
        }

        /// <summary>
        /// Fires when the defaults set SelectedIndex; the action guard drops that call, so a user
        /// change is the only one that can reach the store.
        /// </summary>
        private void status_Cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("status");
        }

        private void tb_nbr_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_logi_elem_input_action("nbr");
            }
        }

        private void tb_position_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_logi_elem_input_action("position");
            }
        }

        private void cb_country_SelectedIndexChanged(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("country");
        }


        /// <summary>
        /// The edit button returns the edited label; see the label_edit branch for where it is
        /// saved.
        /// </summary>
        private void btn_label_edit_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("label_edit");
        }

        private void tb_label_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                ath_logi_elem_input_action("label");
            }
        }

        /// <summary>
        /// Ends the dialog through the prototype branch of the action method.
        /// </summary>
        private void btn_prototype_Click(object sender, EventArgs e)
        {
            ath_logi_elem_input_action("prototype");
        }

        /// <summary>
        /// logikal element input action for tab page button button event
        /// </summary>
        /// <param name="key"> action key </param>
        private void ath_logi_elem_input_action0(string key)
        {
            // Used only by tab switches. It stores the page in MODE before filling it, the same
            // pairing DlgInit uses.
            if (key == "main")
            {
                _logiElemData.att_set("MODE", "MAIN");
                ath_logi_elem_input_defaults();
            }
            else if (key == "setting")
            {
                _logiElemData.att_set("MODE", "SETTING");
                athLogiElemSettingCtrl1.defaults();
            }
        }

        /// <summary>
        /// logikal element input defaults
        /// </summary>
        private void ath_logi_elem_input_defaults()
        {
            // schalter fuer defaults
            m_defaults_is_running = true;

            // Belegen die defaults manuell
            int type = 0;
            Main.cfgGet("ELEVATIONTYPE", ref type);

            // Country comes from the element and falls back to the configured _COUNTRY when the
            // element has none.
            string country = "";
            if (!_logiElemData.att_get("COUNTRY", ref country))
            {
                Main.cfgGet("_COUNTRY", ref country);
            }

            string label = "";
            _logiElemData.att_get("LABEL", ref label);
            // bezeichnung im richtigen Format bereitstellen
            if (label.Length > 0 && label.IndexOf("\\") == -1)
            {
                // Only a non-empty label without a backslash is rewritten by Main.bezSet with the
                // country. A label that already contains one is kept as it is.
                Main.bezSet(ref label, label, country);
            }

            double de = 0.0;
            _logiInputData.att_get("DE", ref de);

            int view = 0;
            _logiElemData.att_get("VIEW", ref view);

            int is_var = 0;
            _logiInputData.att_get("IS_VAR", ref is_var);
            bool isVariate = (is_var == 1);

            int solid = 0;
            _logiElemData.att_get("SOLID", ref solid);
            // SOLID 1 makes drawing true, which later checks bimRadio and forces the outside view.
            bool drawing = solid == 1;

            lUnit insunit = lUnit.kMM;
            insunit = Main.acadUnitGet();
            // A uniform scale matrix built by cpl_g_mtx_units from the factor between the
            // drawing's unit and millimetres. It is applied to the stored OUTL further down.
            Matrix3d mtx_mm_to_akt = cpl_g_mtx_units(insunit, lUnit.kMM);

            Ename bld = new Ename();
            bool has_build = _logiElemData.att_get("BUILD", ref bld);
            DtaFilePointer bx = new DtaFilePointer();
            // The build is opened only when BUILD exists, and the close at the end checks the same
            // flag.
            if (has_build)
            {
                bx = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, bld);
            }

            Ename prj = Main.buildObjProject(bld);
            DtaFilePointer prx = new DtaFilePointer();
            bool has_prx = false;
            // The project is opened only for a non-null Ename with both parts non-zero. Otherwise
            // prx stays a fresh pointer and is not closed at the end.
            if (prj is object && prj.e0 != 0 && prj.e1 != 0)
            {
                has_prx = true;
                prx = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, prj);
            }

            // cpl_elevation_tag_new suggests a free tag and position number from the project. The
            // stored TAG wins when it is non-empty. The stored CPOS wins whenever att_get finds
            // it, even when it is empty.
            DataItem info = cpl_elevation_tag_new(prx);
            string tag = "";
            _logiElemData.att_get("TAG", ref tag);
            if (tag.Length == 0)
            {
                info.get("TAG", ref tag);
            } 

            string cpos = "";
            if (!_logiElemData.att_get("CPOS", ref cpos))
            {
                info.get("CPOS", ref cpos);
            }

            int nbr = 0;
            _logiElemData.att_get("NBR", ref nbr);

            object[] al = { };
            // The chosen tag is stepped with Main.strIncrement until no element tag of this
            // project listed under BUILD_MAP uses it. The position number gets the same treatment
            // against the project's POSITION list.
            Main.cfgDir(new object[] { "*BUILD_MAP*", prj, "TAG", "ELEM" }, ref al);
            while (CplArray.Contains(al, tag))
            {
                Main.strIncrement(ref tag, 1);
            }

            al = new object[] { };
            Main.cfgDir(new object[] { "*BUILD_MAP*", prj, "POSITION" }, ref al);
            while (CplArray.Contains(al, cpos))
            {
                Main.strIncrement(ref cpos, 1);
            }

            // mode
            string mode = "LOGIKAL";
            _logiInputData.att_get("MODE", ref mode);


            // Es wird hier VL abgerufft
            VertexArray outl0 = new VertexArray();
            // VL is the outline from the input; outl0 keeps it unchanged for the preview.
            _logiInputData.att_get("VL", ref outl0);


            // prj init
            _logiElemData.att_set("TAG", tag);
            _logiElemData.att_set("COUNTRY", country);
            _logiElemData.att_set("LABEL", label);
            // main/land/landcomb
            cb_country.selectCountry(country);
            // bezeicnung
            tb_label.Text = Main.bezGet(label, country);

            VertexArray outl = new VertexArray();
            double[] vl_dl = new double[] { };
            int vl_tapo = 0;
            // Offsets are handled only for an outline with at least two entries. Otherwise outl
            // stays empty, DL is written back empty and DE keeps its stored value.
            if (!(outl0 is null) && outl0.len() > 1)
            {
                _logiInputData.att_get("DL", ref vl_dl);
                // vx_dl init
                if (vl_dl.Length == 0)
                {
                    // A missing DL gets one offset per outline entry, all equal to DE. With DE 20
                    // and three entries the loop builds {20}, then {20, 20}, then {20, 20, 20}.
                    double[] vl_dl_init = new double[] { de };
                    while (vl_dl_init.Length < outl0.len())
                    {
                        vl_dl_init = CplArray.Append(vl_dl_init, vl_dl_init[vl_dl_init.Length - 1]);
                    }
                    vl_dl = vl_dl_init;
                }
                vl_tapo = 0;
                _logiInputData.att_get("IDX", ref vl_tapo);
                // IDX is kept only when it indexes an outline entry. A stored IDX of 5 with three
                // entries falls back to 0.
                vl_tapo = outl0.len() > 0 && vl_tapo < outl0.len() ? vl_tapo : 0;

                // The offsets are applied to a copy, so outl0 keeps the original outline for the
                // preview. DE is taken from the selected entry's offset, so the box shows that
                // entry's value.
                outl = new VertexArray(outl0);
                outl.offset(vl_dl);
                de = vl_dl[vl_tapo];
            }


            // vl init
            _logiInputData.att_set("DL", vl_dl);
            // DL, DE and IDX are written back so that the action method reads these normalized
            // values on the next event.
            _logiInputData.att_set("DE", de);
            _logiInputData.att_set("IDX", vl_tapo);


            // Variablen.
            VertexArray grid = new VertexArray();
            // GRID is used only for the preview, and only when there is no outline.
            _logiInputData.att_get("GRID", ref grid);

            // edit controls init
            if (outl.len() > 0)
            {
                Point3d cpntks = new Point3d();
                // The reference point is the first point from Main.gVlExtmax, or the origin if it
                // returns none.
                ArrayList cpntkl = Main.gVlExtmax(outl);
                if (cpntkl.Count > 0)
                {
                    cpntks = (Point3d)cpntkl[0];
                }
                // bezugspunkt
                VertexArray outlloc = new VertexArray(outl);
                // OUTL is the offset outline moved so the reference point sits at the origin, then
                // scaled by the unit matrix. MTX keeps the UCS axes with that point, transformed
                // into the UCS, as origin, so the two together describe where the outline lies.
                outlloc.move(cpntks.asVector().scale(-1));
                // ucs axis
                Matrix3d mtx_ucs = Main.gMtxUcs();
                cpntks.transformBy(mtx_ucs);
                mtx_ucs.setCoordSystem(cpntks, mtx_ucs.axis(0), mtx_ucs.axis(1), mtx_ucs.axis(2));
                _logiElemData.att_set("OUTL", outlloc.transformBy(mtx_mm_to_akt));
                _logiElemData.att_set("MTX", mtx_ucs);
                tb_de.setVal(de);
                // Setting Checked raises CheckedChanged, but the defaults flag keeps it from
                // reaching the is_var action. prev and next are enabled only for variable offsets.
                chk_is_var.Checked = isVariate;
                btn_prev.Enabled = isVariate;
                btn_next.Enabled = isVariate;

            }
            else
            {
                tb_de.Text = "";
                // Without an outline, the offset controls, the navigation buttons and the
                // prototype button are disabled, and the offset box is cleared.
                Control[] cl = { this.tb_de, this.chk_is_var, this.btn_prev, this.btn_next, this.btn_de_inp, this.btn_prototype };
                foreach (Control c in cl)
                {
                    c.Enabled = (false);
                }
            }

            // Handle Bild
            if (outl.len() > 0)
            {
                if (dp_img.Visible)
                {
                    dp_img.Enabled = true;
                    DataItem img_parm = new DataItem();
                    // IDX is passed to the drawing only for variable offsets, so only then is the
                    // selected entry highlighted and marked.
                    if (isVariate)
                    {
                        img_parm.set("IDX", vl_tapo);
                    }

                    cpl_dcl_image_logi_input(outl0, outl, img_parm);

                }
            }
            else if (grid.len() > 0)
            {
                if (dp_img.Visible)
                {
                    dp_img.Enabled = true;
                    dp_img.gdx().clear();
                    // (1u << 8) & 3840 is 256 & 3840 = 256, the same mask the outline preview uses
                    // for a selected entry.
                    uint mask = (1u << 8) & 3840;
                    dp_img.gdx().imageVl(null, mask, grid, new Cpl_Net.Color());
                    dp_img.zoomExtents();
                }

            }
            else
            {
                // With neither an outline nor a grid, the visible preview is disabled.
                if (dp_img.Visible)
                {
                    dp_img.Enabled = false;
                }
            }

            // ansicht (inn- oder aussen)
            radio_view0.Checked = false;
            // VIEW values other than 0 and 1 leave both radios unchecked.
            radio_view1.Checked = false;
            if (view == 0)
            {
                radio_view0.Checked = true;
            }
            else if (view == 1)
            {
                radio_view1.Checked = true;
            }

            // position
            if (mode == "LOGIKAL" || mode == "OBJECT")
            {
                // These radios are filled only in the modes where CplForm_Load moved gb5 into the
                // main tab.
                view0Radio.Checked = view1Radio.Checked = false;
                // initialize logiview radio controls
                if (view == 0)
                {
                    view0Radio.Checked = true;
                }
                else if (view == 1)
                {
                    view1Radio.Checked = true;
                }

                // initialize logi zeichmung radio controls
                drawRadio.Checked = false;
                bimRadio.Checked = false;
                // When drawing is true (SOLID 1), bimRadio is checked, the outside view is forced
                // and stored as VIEW 1, and view0Radio is disabled so the inside view cannot be
                // picked. Otherwise drawRadio is checked and both views stay selectable.
                if (drawing)
                {
                    bimRadio.Checked = true;
                    view1Radio.Checked = true;
                    _logiElemData.att_set("VIEW", 1);
                    view0Radio.Enabled = false;
                }
                else
                {
                    drawRadio.Checked = true;
                    view0Radio.Enabled = true;
                }
            }

            // Projektdetails updaten
            string project_name = "";
            prx.lobjGet("NAME", ref project_name);
            project_lbl.Text = project_name;

            label = "";
            prx.lobjGet("LABEL", ref label);
            project_label_lbl.Text = Main.bezGet(label, "-1");


            string project_offer = "";
            prx.lobjGet("OFFER", ref project_offer);
            // The offer row is shown only when the project has an offer, and its caption is set
            // again from the message table.
            if (project_offer.Length > 0)
            {
                // Sichtbar schalten
                offer_txt.Visible = true;
                offer_lbl.Visible = true;
                // Text setzen
                offer_txt.Text = Main.msgGet("ATH_LOGI_109", "Angebot");
                offer_lbl.Text = project_offer;
            }
            else
            {
                // wenn kein Angebot, ausblenden
                offer_txt.Visible = false;
                offer_lbl.Visible = false;
            }
            // When the element's build is the project itself, the lot row is hidden. Otherwise it
            // shows the build's name and label.
            if (prj is object && prj.Equals(bld))
            {
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }
            else
            {
                lot_txt.Visible = true;
                lot_lbl.Visible = true;
                lot_label_lbl.Visible = true;
                lot_txt.Text = Main.msgGet("ATH_BUILD_033", "Teilauftrag");
                project_name = "";
                bx.lobjGet("NAME", ref project_name);
                lot_lbl.Text = project_name;
                label = "";
                bx.lobjGet("LABEL", ref label);
                lot_label_lbl.Text = Main.bezGet(label);
            }

            tb_tag.Text = tag;
            tb_nbr.setVal(nbr);
            // LOT holds a lot name. The loop swaps it for the matching combo text so that IndexOf
            // can find it. With no match, IndexOf returns -1 unless the stored text equals some
            // combo entry, and -1 clears the selection.
            string selectedLotGuid = "";
            _logiElemData.att_get("LOT", ref selectedLotGuid);
            string currentLotName = "";
            string currentLotLabel = "";
            string currentLotGuid = "";
            prx.get("GUID", ref currentLotGuid);
            DataItem lotItems = Main.logi2ProjectLots(currentLotGuid);
            currentLotName = "";
            currentLotLabel = "";
            object[] keyArray = { };
            lotItems.getKeyList(ref keyArray);
            lot_Cb.Items.Clear();
            _lotMap.Clear();
            foreach (string currentLotGuidMap in keyArray)
            {
                lotItems.get(new object[] { currentLotGuidMap, "NAME" }, ref currentLotName);
                lotItems.get(new object[] { currentLotGuidMap, "LABEL" }, ref currentLotLabel);
                // The combo text is the name and label joined by three spaces and trimmed. Lots
                // where both are blank are left out of the combo and _lotMap alike, so combo
                // positions follow the map's insertion order.
                string displayLotItem = (currentLotName + "   " + currentLotLabel).Trim();
                if (displayLotItem.Length > 0)
                {
                    _lotMap.Add(currentLotName, currentLotLabel);
                    lot_Cb.Items.Add(displayLotItem);
                }
                if (currentLotName == selectedLotGuid)
                {
                    selectedLotGuid = displayLotItem;
                }
            }
            lot_Cb.SelectedIndex = lot_Cb.Items.IndexOf(selectedLotGuid);
            // The lot combo is enabled only when at least one lot was listed.
            lot_Cb.Enabled = (lot_Cb.Items.Count > 0);
            int statusIndex = -1;
            _logiElemData.att_get("STATUS", ref statusIndex);
            string status = "";
            status_Cb.Items.Clear();
            // Labels are fetched for the fixed numbers 0 to 5, and empty labels are not listed.
            // The stored STATUS selects the label for that number. Because SelectedIndex is set
            // while the defaults flag is on, this selection is not written back.
            foreach (int i in new int[] { 0, 1, 2, 3, 4, 5 })
            {
                string mapped = Logi2ProjectImportDlg.logi2StatusLabel(i);
                if (mapped.Length > 0)
                {
                    status_Cb.Items.Add(mapped);
                }
                if (i == statusIndex)
                {
                    status = mapped;
                }
            }
            status_Cb.SelectedIndex = status_Cb.Items.IndexOf(status);
            // The status combo is always disabled, so it only displays the stored status.
            status_Cb.Enabled = false;
            tb_position.Text = cpos;

            // Each pointer is closed only if this method opened it.
            if (has_prx)
            {
                DtaFilePointer.close(ref prx);
            }

            if (has_build)
            {
                DtaFilePointer.close(ref bx);
            }




            // schalter fuer defaults = aus
            m_defaults_is_running = false;
        }

        /// <summary>
        /// logikal element input action
        /// </summary>
        /// <param name="key"> action key </param>
        private void ath_logi_elem_input_action(string key)
        {
            // Returns at once while ath_logi_elem_input_defaults is filling controls, because
            // setting Checked, Text or SelectedIndex there raises the same events that lead here.
            if (m_defaults_is_running) { return; }

            string country = "";
            if (!_logiElemData.att_get("COUNTRY", ref country))
            {
                Main.cfgGet("_COUNTRY", ref country);
            }

            string label = "";
            _logiElemData.att_get("LABEL", ref label);

            double de = 0.0;
            _logiInputData.att_get("DE", ref de);

            int view = 0;
            _logiElemData.att_get("VIEW", ref view);

            int is_var = 0;
            _logiInputData.att_get("IS_VAR", ref is_var);
            bool isVariate = (is_var == 1);

            // Every call first reads the current values from both stores and opens the build (if
            // any) and the project. Both are closed at the end, whichever key was handled.
            VertexArray outl = new VertexArray();
            _logiInputData.att_get("VL", ref outl);

            double[] dl = { };
            bool exist_dl = _logiInputData.att_get("DL", ref dl);

            int tapo = 0;
            _logiInputData.att_get("IDX", ref tapo);

            Ename bld = new Ename();
            bool has_build = _logiElemData.att_get("BUILD", ref bld);
            DtaFilePointer bx = new DtaFilePointer();
            if (has_build)
            {
                bx = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, bld);
            }


            Ename prj = Main.buildObjProject(bld);
            DtaFilePointer prx = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, prj);

            // bearbeitung
            string position = "";
            _logiElemData.att_get("CPOS", ref position);
            string tag = "";
            _logiElemData.att_get("TAG", ref tag);
            int nbr = 0;
            _logiElemData.att_get("NBR", ref nbr);

            if (key == "prev")
            {
                int previous_idx = tapo - 1;
                // prev wraps from the first entry to the last: with IDX 0 and four outline entries
                // it becomes 3.
                previous_idx = previous_idx < 0 ? outl.len() - 1 : previous_idx;
                _logiInputData.att_set("IDX", previous_idx);
                ath_logi_elem_input_defaults();
            }
            else if (key == "next")
            {
                int next_idx = tapo + 1;
                // next wraps from the last entry back to 0: IDX 3 of four becomes 0. The defaults
                // then redraw with the new IDX and load that entry's offset into the box.
                next_idx = next_idx >= outl.len() ? 0 : next_idx;
                _logiInputData.att_set("IDX", next_idx);
                ath_logi_elem_input_defaults();
            }
            else if (key == "view0")
            {
                _logiElemData.att_set("VIEW", 0);
            }
            else if (key == "view1")
            {
                _logiElemData.att_set("VIEW", 1);
            }
            else if (key == "de_inp")
            {
                // Ends the dialog with m_ret set to mode.h2d. After Close returns, execution
                // continues to the pointer closes at the end of this method.
                m_ret = (int)mode.h2d;
                Close();
            }
            else if (key == "de")
            {
                // A new offset is applied only when it differs from DE. For variable offsets only
                // the selected entry is replaced: DL {20, 20, 20} with IDX 1 and new value 35
                // becomes {20, 35, 20}. Otherwise every entry gets the new value, one per outline
                // entry.
                double tb_de = de;
                this.tb_de.getVal(ref tb_de);
                if (!(tb_de == de))
                {
                    this.tb_de.setVal(tb_de);
                    _logiInputData.att_set("DE", tb_de);
                    if (isVariate)
                    {
                        double[] rx_dl = { };
                        for (int dl_idx = 0; dl_idx < dl.Length; dl_idx++)
                        {
                            if (tapo == dl_idx)
                            {
                                rx_dl = CplArray.Append(rx_dl, tb_de);
                            }
                            else
                            {
                                rx_dl = CplArray.Append(rx_dl, dl[dl_idx]);
                            }
                        }

                        dl = new double[rx_dl.Length];
                        dl = rx_dl;
                    }
                    else
                    {
                        dl = new double[] { tb_de };
                        while (dl.Length < outl.len())
                        {
                            dl = CplArray.Append(dl, dl[dl.Length - 1]);
                        }
                    }
                    // Rerunning the defaults applies the new DL to the outline, redraws the
                    // preview and reloads DE from the selected entry.
                    _logiInputData.att_set("DL", dl);
                    ath_logi_elem_input_defaults();
                }
            }
            else if (key == "tag")
            {
                string rx_tag = tb_tag.Text.Trim();
                // itemkey auf zahl untersuchen
                string rx_pre0 = "";
                // Main.strIncrType decides whether the typed text can be stepped. If it cannot,
                // the stored tag is used instead.
                if (!Main.strIncrType(ref rx_pre0, rx_tag))
                {
                    rx_tag = tag;
                };

                object[] tl_tag = { };
                // Taken tags are the project's BUILD_MAP element tags plus the keys that
                // Main.logi2ProjectTags returns for the project's GUID. The candidate is stepped
                // until it is none of them, then stored and shown.
                Main.cfgDir(new object[] { "*BUILD_MAP*", prj, "TAG", "ELEM" }, ref tl_tag);
                string o_guid = "";
                prx.get("GUID", ref o_guid);
                DataItem o_tags = Main.logi2ProjectTags(o_guid);
                // Liste in CPL-Ord importierten Elemente
                object[] b_tl = { };
                o_tags.getKeyList(ref b_tl);
                // Zusammenführung beider Listen
                tl_tag = CplArray.SetUnion(tl_tag, b_tl);

                // exist test
                while (CplArray.Contains(tl_tag, rx_tag))
                {
                    Main.strIncrement(ref rx_tag, 1);
                }

                // update
                _logiElemData.att_set("TAG", rx_tag);
                // jump
                tb_tag.Text = rx_tag;

            }
            else if (key == "lot")
            {
                string lotGuid = "";
                _logiElemData.att_get("LOT", ref lotGuid);
                int selIndex = lot_Cb.SelectedIndex;
                // The chosen lot is found by position: _lotMap's keys are copied in enumeration
                // order, and the one at lot_Cb.SelectedIndex is taken. The defaults rerun only
                // when the choice differs from the stored LOT.
                string[] keyStrings = new String[_lotMap.Keys.Count];
                _lotMap.Keys.CopyTo(keyStrings, 0);
                string selectedLot = keyStrings[selIndex];
                // Wenn ein Unterschied in der Auswahl  
                if (lotGuid != selectedLot)
                {
                    _logiElemData.att_set("LOT", selectedLot);
                    // jump
                    ath_logi_elem_input_defaults();
                }
            }
            else if (key == "status")
            {
                // A SelectedIndex of -1 (no selection) stores nothing. Otherwise the combo
                // position itself is stored as STATUS.
                if (status_Cb.SelectedIndex != -1)
                {
                    _logiElemData.att_set("STATUS", status_Cb.SelectedIndex);
                }
            }
            else if (key == "nbr")
            {
                // rx starts as the stored NBR. Whatever getVal leaves in it is stored and written
                // back to the box.
                int rx = nbr;
                this.tb_nbr.getVal(ref rx);
                // update
                _logiElemData.att_set("NBR", rx);
                // jump
                this.tb_nbr.setVal(rx);
            }
            else if (key == "is_var")
            {
                // Checking only sets IS_VAR. Unchecking also resets DL to DE for every outline
                // entry, so DE 20 with three entries gives {20, 20, 20}. Both cases rerun the
                // defaults, which enable or disable prev and next to match.
                if (this.chk_is_var.Checked)
                {
                    _logiInputData.att_set("IS_VAR", 1);
                }
                else
                {
                    _logiInputData.att_set("IS_VAR", 0);
                    dl = new double[] { de };
                    while (dl.Length < outl.len())
                    {
                        dl = CplArray.Append(dl, dl[dl.Length - 1]);
                    }
                    _logiInputData.att_set("DL", dl);
                }
                ath_logi_elem_input_defaults();
            }
            else if (key == "position")
            {
                // The typed text is passed through Main.strName and through Main.strIncrement with
                // a step of 0. An empty result falls back to the stored CPOS. The candidate is
                // then stepped until Main.buildPositions lists no such position for the project.
                string position1 = string.Concat(this.tb_position.Text);
                position1 = Main.strName(position1);
                Main.strIncrement(ref position1, 0);
                position1 = position1 != "" ? position1 : position;

                // check in user table
                string[] tl_cpos = { };
                Main.buildPositions(ref tl_cpos, prj);
                // check if already exists
                while (CplArray.Contains(tl_cpos, position1))
                {
                    Main.strIncrement(ref position1, 1);
                }

                // update
                this.tb_position.Text = position1;
                _logiElemData.att_set("CPOS", position1);

            }
            else if (key == "country")
            {
                // update
                string xcountry = cb_country.getCountryCode(this.cb_country.SelectedIndex);
                // The box shows the stored label rendered for the newly picked country code. LABEL
                // itself stays unchanged; only COUNTRY is stored.
                this.tb_label.Text = Main.bezGet(label, xcountry);
                _logiElemData.att_set("COUNTRY", xcountry);
            }
            else if (key == "label_edit")
            {
                // action
                string rx_label = btn_label_edit.Clicked(label, country);
                // An empty result from the edit button changes nothing. A non-empty label is shown
                // and saved in the configuration under *LOGI_ELEM*, LABEL, not in _logiElemData.
                if (rx_label.Length > 0)
                {
                    // jump
                    tb_label.Text = Main.bezGet(rx_label, country);
                    Main.cfgSet(new object[] { "*LOGI_ELEM*", "LABEL" }, rx_label);
                }
            }
            else if (key == "label")
            {
                // tb_label.Validate updates label through its ref parameter using the country, and
                // the result is stored as LABEL.
                this.tb_label.Validate(ref label, country);
                // update
                _logiElemData.att_set("LABEL", label);
            }
            else if (key == "prototype")
            {
                // Ends the dialog with m_ret set to mode.PROT.
                m_ret = (int)mode.PROT;
                Close();
            }

            // prx is opened on every call above, so it is closed on every path. bx is closed only
            // when a BUILD was found.
            DtaFilePointer.close(ref prx);

            if (has_build)
            {
                DtaFilePointer.close(ref bx);
            }
        }

        /// <summary>
        /// Replaces the preview with the display list that Main.gdx_image_logi builds for the
        /// entity and parameters, then zooms to fit.
        /// </summary>
        private void image_logi(Ename e, DataItem parm)
        {
            dp_img.gdx().clear();
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }
        /// <summary>
        /// Handler for the settings control's entity image event; it shares image_logi's redraw.
        /// </summary>
        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm)
        {
            image_logi(e, parm);
        }





        /// <summary>
        /// Handler for the settings control's outline image event. It draws the base and offset
        /// outlines the same way the main tab does.
        /// </summary>
        private void athLogiElemSettingCtrl1_UpdateImage2(object sender, VertexArray vl, VertexArray outl, DataItem parm)
        {
            cpl_dcl_image_logi_input(vl, outl, parm);
        }


        /// <summary>
        /// Handler that disables the preview when the settings control clears its image, but only
        /// while the preview is visible.
        /// </summary>
        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e)
        {
            if (dp_img.Visible)
            {
                dp_img.Enabled = false;
            }
        }

        #region Helper methods

        /// <summary>
        /// Function that creates unit-matrix depending on unit system
        /// </summary>
        /// <param name="insunit0"></param>
        /// <param name="insunit1"></param>
        /// <returns></returns>
        private Matrix3d cpl_g_mtx_units(lUnit insunit0, lUnit insunit1)
        {
            // factor starts at 1, and Main.acad_unit_cv sets it for the pair of units. The result
            // is a uniform scale with that factor on all three axes and no rotation.
            double factor = 1.0f;
            Main.acad_unit_cv(ref factor, insunit0, insunit1);
            Matrix3d transMtx = new Matrix3d();
            transMtx.setToSRM(new Point3d(factor, factor, factor), 0.0);

            return transMtx;
        }

        /// <summary>
        /// Looks for an ELEVATION NAME equal to position in the offer library named by
        /// LogiElemOfferDlg.ath_logi_object_libname. It returns false when LOGI_OFFER lists no such
        /// library.
        /// </summary>
        private bool ath_logi_object_pos_exist(string offer, string order, string position)
        {
            bool position_is_exist = false;

            // position auf eindeutigkeit untersuchen
            // vorgabe in *LOGI_OFFER*
            string offer_libname = LogiElemOfferDlg.ath_logi_object_libname(offer, order);

            if (CplArray.Contains(Main.dictDir("LOGI_OFFER"), offer_libname))
            {

                Ename offer_dwg_elem = Main.dictObj(new string[] { "LOGI_OFFER", offer_libname });
                DtaFilePointer xh = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, offer_dwg_elem);
                DataKey zsp = new DataKey();

                // Only a non-null pointer is read. The ELEVATION keys are listed, empty keys are
                // dropped, and each key is cast to int to read that entry's NAME.
                if (!(xh is null))
                {
                    // wir haben variabel key =ELEVATION und =POSITION
                    zsp.set("ELEVATION");

                    // order-wr
                    DataItem ord_wr = xh.get(zsp);
                    object[] ord_wrl = { };
                    if (!(ord_wr is null))
                    {
                        ord_wr.getKeyList(ref ord_wrl);
                    }
                    // emty keys l?schen
                    ord_wrl = CplArray.Remove(ord_wrl, "");

                    // name read
                    // aufstellungsbez. augelesen
                    for (int wr_stp_cnt = 0; wr_stp_cnt < ord_wrl.Length; wr_stp_cnt++)
                    {
                        string sitzungsbez = "";
                        if (xh.lobjGet(new object[] { "ELEVATION", (int)ord_wrl[wr_stp_cnt], "NAME" }, ref sitzungsbez))
                        {
                            // exist test
                            position_is_exist = (sitzungsbez == position);
                        }
                    }

                }

                // The library pointer is closed whenever the library was found in LOGI_OFFER.
                DtaFilePointer.close(ref xh);
            }
            return position_is_exist;
        }


        /// <summary>
        /// Draws the base outline entries, then the offset outline entries, one at a time. IDX in
        /// parm, or -1 when parm is null or has none, selects the entry that is drawn with the 1
        /// &lt;&lt; 8 mask and marked with a point.
        /// </summary>
        private void cpl_dcl_image_logi_input(VertexArray outl0, VertexArray outl, DataItem parm)
        {
            dp_img.gdx().clear();
            int tapo = -1;
            if (parm is object)
            {
                parm.get("IDX", ref tapo);
            }

            // berandungen
            for (int i = 0; i < outl0.len(); i++)
            {
                // With 3840 the masks are 256 for the selected entry, 512 for the other base
                // entries and 768 for the other offset entries; the AND leaves each value
                // unchanged.
                uint mask = (uint)((tapo != -1 && i == tapo) ? 1 << 8 : 2 << 8) & 3840;
                dp_img.gdx().imageVl(null, mask, new VertexArray(outl0.getVertex(i)), new Cpl_Net.Color());
            }

            // winkelpunkt auswahl
            if (tapo != -1)
            {
                // The marker sits at the middle of the selected base entry. Its size is twice the
                // configured PDSIZE, or 0 when none is configured.
                Point3d p_winkel = new Point3d(outl0.getVertex(tapo).mid());
                uint mask = 1 << 8;
                double pdsize = 0;
                if (Main.cfgGet(new object[] { "ATH_MENU", "COLOR", "PDSIZE" }, ref pdsize))
                {
                    pdsize = pdsize * 2;
                }
                dp_img.gdx().imagePt(null, mask, p_winkel, new Cpl_Net.Color(), Matrix3d.kIdentity, pdsize, (int)cplGrxConst.kCircleFilled);

            }

            // elementkontur
            for (int o = 0; o < outl.len(); o++)
            {
                // Offset entries use the same rule with 3 << 8 for the unselected ones, so they
                // can be told apart from the base outline.
                uint mask = (uint)((tapo != -1 && o == tapo) ? 1 << 8 : 3 << 8) & 3840;
                dp_img.gdx().imageVl(null, mask, new VertexArray(outl.getVertex(o)), new Cpl_Net.Color());
            }

            // Zooms once after all entries and the marker are drawn.
            dp_img.zoomExtents();
        }

        /// <summary>
        /// return tag
        /// </summary>
        /// <param name="exr"></param>
        /// <returns></returns>
        private DataItem cpl_elevation_tag_new(DtaFilePointer exr)
        {
            Ename elevation_prj = new Ename();
            DtaFilePointer eyp = new DtaFilePointer();
            bool eyp_opened = false;
            string type = "";
            // For an ELEVATION record, tag and GUID come from the project named by its PROJECT
            // entry, which is opened here. Any other record supplies them itself.
            exr.get(new object[] { "", "TYPE" }, ref type);
            if (type == "ELEVATION")
            {
                if (exr.get("PROJECT", ref elevation_prj))
                {
                    eyp = DtaFilePointer.open(DtaType.kLBuild, DtaFilePointer.kReadWrite, elevation_prj);
                    eyp_opened = true;
                }
            }
            else
            {
                eyp = exr;
            }

            string tag = "";
            eyp.get(new object[] { "TAG", "ELEM" }, ref tag);
            // The stored last tag is stepped once, so the suggestion starts past it.
            Main.strIncrement(ref tag, 1);

            string guid = "";
            eyp.get("GUID", ref guid);
            // eyp is closed only when it was opened here, so the caller's exr stays open.
            if (eyp_opened)
            {
                DtaFilePointer.close(ref eyp);
            }

            object[] tl_tag1 = { };
            Main.cfgDir(new object[] { "*LOGI_PROJECT*", guid }, ref tl_tag1);
            tl_tag1 = CplArray.Remove(tl_tag1, "");
            Dictionary<string, string[]> map_tag = new Dictionary<string, string[]>();


            {
                if (guid.Length > 0 && tl_tag1.Length != 0)
                {
                    DataItem o_tags = Main.logi2ProjectTags(guid);

                    tl_tag1 = new object[] { };
                    if (!(o_tags is null))
                    {
                        o_tags.getKeyList(ref tl_tag1);

                        map_tag.Clear();
                        foreach (string te in tl_tag1)
                        {
                            string[] xl = { };
                            if (o_tags.get(te, ref xl))
                            {
                                map_tag.Add(te, xl);
                            }
                        }
                    }
                }
            }

            // exist test
            tl_tag1 = new object[] { };
            // The tag is stepped further while the BUILD_MAP element tags for elevation_prj still
            // list it.
            Main.cfgDir(new object[] { "*BUILD_MAP*", elevation_prj, "TAG", "ELEM" }, ref tl_tag1);
            while (CplArray.Contains(tl_tag1, tag))
            {
                Main.strIncrement(ref tag, 1);
            }

            // cpos new
            string cpos = "";
            // The position suggestion starts from the configured C3D, OFFER, POSITION value
            // stepped once, then keeps stepping while BUILD_MAP lists that position.
            Main.cfgGet(new object[] { "C3D", "OFFER", "POSITION" }, ref cpos);

            // position muss exist new
            Main.strIncrement(ref cpos, 1);
            // exist test
            tl_tag1 = new object[] { };
            Main.cfgDir(new object[] { "*BUILD_MAP*", elevation_prj, "POSITION" }, ref tl_tag1);
            while (CplArray.Contains(tl_tag1, cpos))
            {
                Main.strIncrement(ref cpos, 1);
            }

            // build
            DataItem info = new DataItem();
            // Returns TAG and CPOS in a DataItem. ath_logi_elem_input_defaults falls back to them
            // when the element lacks its own values.
            info.set("TAG", tag);
            info.set("CPOS", cpos);
            return info;
        }

        #endregion Helper methods


        #region Component designer

        /// <summary>
        /// When called from Dispose, this disposes the designer's component container if there is
        /// one, then lets the base form dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, configures and nests the controls with layout suspended, wires their event
        /// handlers, and resumes layout at the end. gb5 starts on the form itself, and CplForm_Load
        /// may move it into flowLayoutPanel2. The SetChildIndex calls near the end each move a
        /// control to index 0, so panel4, moved last, ends at the top of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogiElemInputDlg_Elevation));
            this.dp_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.TabCtrl = new System.Windows.Forms.TabControl();
            this.tab_main = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tb_de = new QuavaNorSharp.Controls.cplTextBox();
            this.btn_de_inp = new System.Windows.Forms.Button();
            this.chk_is_var = new System.Windows.Forms.CheckBox();
            this.radio_view1 = new System.Windows.Forms.RadioButton();
            this.radio_view0 = new System.Windows.Forms.RadioButton();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.lot_label_lbl = new System.Windows.Forms.Label();
            this.project_label_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.project_lbl = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.project_txt = new System.Windows.Forms.Label();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.status_Cb = new System.Windows.Forms.ComboBox();
            this.lot_Cb = new System.Windows.Forms.ComboBox();
            this.statusLbl = new System.Windows.Forms.Label();
            this.losLbl = new System.Windows.Forms.Label();
            this.lbl_nbr = new System.Windows.Forms.Label();
            this.tb_nbr = new QuavaNorSharp.Controls.cplTextBox();
            this.tb_position = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_position = new System.Windows.Forms.Label();
            this.tb_tag = new QuavaNorSharp.Controls.cplTextBox();
            this.lbl_tag = new System.Windows.Forms.Label();
            this.tb_label = new QuavaNorSharp.Controls.CplLabelTextBox();
            this.btn_label_edit = new QuavaNorSharp.Controls.CplLabelEditButton();
            this.cb_country = new QuavaNorSharp.Controls.CplCountryComboBox();
            this.lbl_label = new System.Windows.Forms.Label();
            this.btn_prototype = new System.Windows.Forms.Button();
            this.tab_setting = new System.Windows.Forms.TabPage();
            this.athLogiElemSettingCtrl1 = new QuavaNorSharp.Controls.AthLogiElemElevationSettingCtrl();
            this.btn_prev = new System.Windows.Forms.Button();
            this.btn_next = new System.Windows.Forms.Button();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bimRadio = new System.Windows.Forms.RadioButton();
            this.drawRadio = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.view0Radio = new System.Windows.Forms.RadioButton();
            this.view1Radio = new System.Windows.Forms.RadioButton();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).BeginInit();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.gb1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb3.SuspendLayout();
            this.tab_setting.SuspendLayout();
            this.gb5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();

            this.SuspendLayout();

            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(591, 476);
            this.panel4.TabIndex = 0;
            // 
            // dp_img
            // 
            this.dp_img.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.dp_img.BackColor = System.Drawing.SystemColors.Control;
            this.dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.dp_img.Location = new System.Drawing.Point(11, 32);
            this.dp_img.Name = "dp_img";
            this.dp_img.Size = new System.Drawing.Size(385, 346);
            this.dp_img.TabIndex = 45;
            this.dp_img.TabStop = false;
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Location = new System.Drawing.Point(408, 10);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(413, 460);
            this.TabCtrl.TabIndex = 3;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // tab_main
            //            
            this.tab_main.Controls.Add(this.flowLayoutPanel2);
            this.tab_main.Location = new System.Drawing.Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new System.Windows.Forms.Padding(3);
            this.tab_main.Size = new System.Drawing.Size(405, 434);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.gb1);
            this.flowLayoutPanel2.Controls.Add(this.gb4);
            this.flowLayoutPanel2.Controls.Add(this.gb3);
            this.flowLayoutPanel2.Controls.Add(this.btn_prototype);
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(6, 6);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(396, 426);
            this.flowLayoutPanel2.TabIndex = 47;
            // 
            // gb1
            // 
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.panel1);
            this.gb1.Controls.Add(this.radio_view1);
            this.gb1.Controls.Add(this.radio_view0);
            this.gb1.Location = new System.Drawing.Point(3, 3);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(387, 98);
            this.gb1.TabIndex = 0;
            this.gb1.TabStop = false;
            this.gb1.Text = "Kontur";
            // 
            // panel1
            //
            this.panel1.Controls.Add(this.tb_de);
            this.panel1.Controls.Add(this.btn_de_inp);
            this.panel1.Controls.Add(this.chk_is_var);          
            this.panel1.Location = new System.Drawing.Point(6, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(375, 48);
            this.panel1.TabIndex = 5;

            // 
            // tb_de
            // 
            this.tb_de.Location = new System.Drawing.Point(190, 5);
            this.tb_de.Name = "tb_de";
            this.tb_de.Size = new System.Drawing.Size(85, 20);
            this.tb_de.TabIndex = 3;
            this.tb_de.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_de.Validating += new System.ComponentModel.CancelEventHandler(this.tb_de_Validating);
            // 
            // btn_de_inp
            // 
            this.btn_de_inp.Location = new System.Drawing.Point(3, 3);
            this.btn_de_inp.Name = "btn_de_inp";
            this.btn_de_inp.Size = new System.Drawing.Size(105, 23);
            this.btn_de_inp.TabIndex = 2;
            this.btn_de_inp.Text = "Einstand <";
            this.btn_de_inp.UseVisualStyleBackColor = true;
            this.btn_de_inp.Click += new System.EventHandler(this.btn_de_inp_Click);
            // 
            // chk_is_var
            // 
            this.chk_is_var.AutoSize = true;
            this.chk_is_var.Location = new System.Drawing.Point(3, 32);
            this.chk_is_var.Name = "chk_is_var";
            this.chk_is_var.Size = new System.Drawing.Size(107, 17);
            this.chk_is_var.TabIndex = 4;
            this.chk_is_var.Text = "Einstand variabel";
            this.chk_is_var.UseVisualStyleBackColor = true;
            this.chk_is_var.CheckedChanged += new System.EventHandler(this.chk_is_var_CheckedChanged);
            // 
            // radio_view1
            // 
            this.radio_view1.AutoSize = true;
            this.radio_view1.Location = new System.Drawing.Point(195, 19);
            this.radio_view1.Name = "radio_view1";
            this.radio_view1.Size = new System.Drawing.Size(90, 17);
            this.radio_view1.TabIndex = 1;
            this.radio_view1.TabStop = true;
            this.radio_view1.Text = "Außenansicht";
            this.radio_view1.UseVisualStyleBackColor = true;
            this.radio_view1.Click += new System.EventHandler(this.radio_view1_Click);
            // 
            // radio_view0
            // 
            this.radio_view0.AutoSize = true;
            this.radio_view0.Location = new System.Drawing.Point(13, 19);
            this.radio_view0.Name = "radio_view0";
            this.radio_view0.Size = new System.Drawing.Size(86, 17);
            this.radio_view0.TabIndex = 0;
            this.radio_view0.TabStop = true;
            this.radio_view0.Text = "Innenansicht";
            this.radio_view0.UseVisualStyleBackColor = true;
            this.radio_view0.Click += new System.EventHandler(this.radio_view0_Click);
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.lot_label_lbl);
            this.gb4.Controls.Add(this.project_label_lbl);
            this.gb4.Controls.Add(this.lot_lbl);
            this.gb4.Controls.Add(this.offer_lbl);
            this.gb4.Controls.Add(this.project_lbl);
            this.gb4.Controls.Add(this.lot_txt);
            this.gb4.Controls.Add(this.offer_txt);
            this.gb4.Controls.Add(this.project_txt);
            this.gb4.Location = new System.Drawing.Point(3, 107);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(387, 101);
            this.gb4.TabIndex = 3;
            this.gb4.TabStop = false;
            this.gb4.Text = "Projekt";
            // 
            // lot_label_lbl
            // 
            this.lot_label_lbl.AutoSize = true;
            this.lot_label_lbl.Location = new System.Drawing.Point(268, 74);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.Size = new System.Drawing.Size(46, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            // 
            // project_label_lbl
            // 
            this.project_label_lbl.AutoSize = true;
            this.project_label_lbl.Location = new System.Drawing.Point(268, 22);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.Size = new System.Drawing.Size(67, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(120, 74);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(120, 48);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 4;
            this.offer_lbl.Tag = "";
            this.offer_lbl.Text = "offer";
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(120, 22);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(10, 74);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(57, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag";
            // 
            // offer_txt
            // 
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(10, 48);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 3;
            this.offer_txt.Tag = "";
            this.offer_txt.Text = "Angebot";
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(10, 22);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.status_Cb);
            this.gb3.Controls.Add(this.lot_Cb);
            this.gb3.Controls.Add(this.statusLbl);
            this.gb3.Controls.Add(this.losLbl);
            this.gb3.Controls.Add(this.lbl_nbr);
            this.gb3.Controls.Add(this.tb_nbr);
            this.gb3.Controls.Add(this.tb_position);
            this.gb3.Controls.Add(this.lbl_position);
            this.gb3.Controls.Add(this.tb_tag);
            this.gb3.Controls.Add(this.lbl_tag);
            this.gb3.Controls.Add(this.tb_label);
            this.gb3.Controls.Add(this.btn_label_edit);
            this.gb3.Controls.Add(this.cb_country);
            this.gb3.Controls.Add(this.lbl_label);
            this.gb3.Location = new System.Drawing.Point(3, 214);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(387, 179);
            this.gb3.TabIndex = 2;
            this.gb3.TabStop = false;
            this.gb3.Text = "Position";
            //
            // status_Cb
            // 
            this.status_Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.status_Cb.FormattingEnabled = true;
            this.status_Cb.Location = new System.Drawing.Point(123, 70);
            this.status_Cb.Name = "status_Cb";
            this.status_Cb.Size = new System.Drawing.Size(184, 21);
            this.status_Cb.TabIndex = 52;
            this.status_Cb.Tag = "";
            this.status_Cb.SelectedIndexChanged += new System.EventHandler(this.status_Cb_SelectedIndexChanged);
            // 
            // lot_Cb
            // 
            this.lot_Cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lot_Cb.FormattingEnabled = true;
            this.lot_Cb.Location = new System.Drawing.Point(123, 43);
            this.lot_Cb.Name = "lot_Cb";
            this.lot_Cb.Size = new System.Drawing.Size(184, 21);
            this.lot_Cb.TabIndex = 51;
            this.lot_Cb.Tag = "";
            this.lot_Cb.SelectedIndexChanged += new System.EventHandler(this.lot_Cb_SelectedIndexChanged);
            // 
            // statusLbl
            // 
            this.statusLbl.AutoSize = true;
            this.statusLbl.Location = new System.Drawing.Point(7, 73);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Size = new System.Drawing.Size(37, 13);
            this.statusLbl.TabIndex = 50;
            this.statusLbl.Tag = "";
            this.statusLbl.Text = "Status";
            // 
            // losLbl
            // 
            this.losLbl.AutoSize = true;
            this.losLbl.Location = new System.Drawing.Point(7, 46);
            this.losLbl.Name = "losLbl";
            this.losLbl.Size = new System.Drawing.Size(24, 13);
            this.losLbl.TabIndex = 48;
            this.losLbl.Tag = "";
            this.losLbl.Text = "Los";
            // 
            // lbl_nbr
            // 
            this.lbl_nbr.AutoSize = true;
            this.lbl_nbr.Location = new System.Drawing.Point(313, 20);
            this.lbl_nbr.Name = "lbl_nbr";
            this.lbl_nbr.Size = new System.Drawing.Size(35, 13);
            this.lbl_nbr.TabIndex = 9;
            this.lbl_nbr.Tag = "";
            this.lbl_nbr.Text = "Stück";
            // 
            // tb_nbr
            // 
            this.tb_nbr.Location = new System.Drawing.Point(271, 17);
            this.tb_nbr.Name = "tb_nbr";
            this.tb_nbr.Size = new System.Drawing.Size(36, 20);
            this.tb_nbr.TabIndex = 8;
            this.tb_nbr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tb_nbr.Validating += new System.ComponentModel.CancelEventHandler(this.tb_nbr_Validating);
            // 
            // tb_position
            // 
            this.tb_position.Location = new System.Drawing.Point(123, 97);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new System.Drawing.Size(184, 20);
            this.tb_position.TabIndex = 7;
            this.tb_position.Validating += new System.ComponentModel.CancelEventHandler(this.tb_position_Validating);
            // 
            // lbl_position
            // 
            this.lbl_position.AutoSize = true;
            this.lbl_position.Location = new System.Drawing.Point(7, 100);
            this.lbl_position.Name = "lbl_position";
            this.lbl_position.Size = new System.Drawing.Size(86, 13);
            this.lbl_position.TabIndex = 6;
            this.lbl_position.Tag = "";
            this.lbl_position.Text = "Positionsnummer";
            // 
            // tb_tag
            // 
            this.tb_tag.Location = new System.Drawing.Point(123, 17);
            this.tb_tag.Name = "tb_tag";
            this.tb_tag.Size = new System.Drawing.Size(142, 20);
            this.tb_tag.TabIndex = 1;
            this.tb_tag.Validating += new System.ComponentModel.CancelEventHandler(this.tb_tag_Validating);
            // 
            // lbl_tag
            // 
            this.lbl_tag.AutoSize = true;
            this.lbl_tag.Location = new System.Drawing.Point(7, 20);
            this.lbl_tag.Name = "lbl_tag";
            this.lbl_tag.Size = new System.Drawing.Size(78, 13);
            this.lbl_tag.TabIndex = 0;
            this.lbl_tag.Tag = "";
            this.lbl_tag.Text = "Kennung (Tag)";
            // 
            // tb_label
            // 
            this.tb_label.Location = new System.Drawing.Point(123, 150);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new System.Drawing.Size(184, 20);
            this.tb_label.TabIndex = 5;
            this.tb_label.Validating += new System.ComponentModel.CancelEventHandler(this.tb_label_Validating);
            // 
            // btn_label_edit
            // 
            this.btn_label_edit.Location = new System.Drawing.Point(271, 121);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new System.Drawing.Size(36, 23);
            this.btn_label_edit.TabIndex = 4;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new System.EventHandler(this.btn_label_edit_Click);
            // 
            // cb_country
            // 
            this.cb_country.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new System.Drawing.Point(123, 123);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new System.Drawing.Size(142, 21);
            this.cb_country.TabIndex = 3;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new System.EventHandler(this.cb_country_SelectedIndexChanged);
            // 
            // lbl_label
            // 
            this.lbl_label.AutoSize = true;
            this.lbl_label.Location = new System.Drawing.Point(7, 127);
            this.lbl_label.Name = "lbl_label";
            this.lbl_label.Size = new System.Drawing.Size(69, 13);
            this.lbl_label.TabIndex = 2;
            this.lbl_label.Tag = "";
            this.lbl_label.Text = "Bezeichnung";
            // 
            // btn_prototype
            // 
            this.btn_prototype.Location = new System.Drawing.Point(3, 399);
            this.btn_prototype.Name = "btn_prototype";
            this.btn_prototype.Size = new System.Drawing.Size(387, 23);
            this.btn_prototype.TabIndex = 4;
            this.btn_prototype.Text = "Prototyp <";
            this.btn_prototype.UseVisualStyleBackColor = true;
            this.btn_prototype.Click += new System.EventHandler(this.btn_prototype_Click);
            // 
            // tab_setting
            // 
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new System.Drawing.Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new System.Windows.Forms.Padding(3);
            this.tab_setting.Size = new System.Drawing.Size(405, 434);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            // 
            // athLogiElemSettingCtrl1
            // 
            this.athLogiElemSettingCtrl1.Location = new System.Drawing.Point(7, 6);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new System.Drawing.Size(399, 464);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            // 
            // btn_prev
            // 
            this.btn_prev.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.btn_prev.Location = new System.Drawing.Point(151, 475);
            this.btn_prev.Name = "btn_prev";
            this.btn_prev.Size = new System.Drawing.Size(40, 23);
            this.btn_prev.TabIndex = 1;
            this.btn_prev.Text = "<-";
            this.btn_prev.UseVisualStyleBackColor = true;
            this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
            // 
            // btn_next
            // 
            this.btn_next.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left))));
            this.btn_next.Location = new System.Drawing.Point(207, 475);
            this.btn_next.Name = "btn_next";
            this.btn_next.Size = new System.Drawing.Size(40, 23);
            this.btn_next.TabIndex = 2;
            this.btn_next.Text = "->";
            this.btn_next.UseVisualStyleBackColor = true;
            this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.panel2);
            this.gb5.Controls.Add(this.panel3);
            this.gb5.Location = new System.Drawing.Point(15, 384);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(387, 82);
            this.gb5.TabIndex = 47;
            this.gb5.TabStop = false;
            this.gb5.Text = "Einfügen";
            // 
            // panel2
            //
            this.panel2.Controls.Add(this.bimRadio);
            this.panel2.Controls.Add(this.drawRadio);
            this.panel2.Location = new System.Drawing.Point(6, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(375, 25);
            this.panel2.TabIndex = 17;
            
            // 
            // bimRadio
            // 
            this.bimRadio.AutoSize = true;
            this.bimRadio.Location = new System.Drawing.Point(197, 4);
            this.bimRadio.Name = "bimRadio";
            this.bimRadio.Size = new System.Drawing.Size(87, 17);
            this.bimRadio.TabIndex = 1;
            this.bimRadio.Text = "CAD-Position";
            this.bimRadio.Click += new System.EventHandler(this.bimRadio_Click);
            // 
            // drawRadio
            // 
            this.drawRadio.AutoSize = true;
            this.drawRadio.Location = new System.Drawing.Point(14, 4);
            this.drawRadio.Name = "drawRadio";
            this.drawRadio.Size = new System.Drawing.Size(123, 17);
            this.drawRadio.TabIndex = 0;
            this.drawRadio.Text = "Fertigungszeichnung";
            this.drawRadio.Click += new System.EventHandler(this.drawRadio_Click);
            // 
            // panel3
            //
            this.panel3.Controls.Add(this.view0Radio);
            this.panel3.Controls.Add(this.view1Radio);
            this.panel3.Location = new System.Drawing.Point(6, 46);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(375, 27);
            this.panel3.TabIndex = 16;
            // 
            // view0Radio
            // 
            this.view0Radio.Location = new System.Drawing.Point(14, 7);
            this.view0Radio.Name = "view0Radio";
            this.view0Radio.Size = new System.Drawing.Size(100, 17);
            this.view0Radio.TabIndex = 7;
            this.view0Radio.Text = "Innenansicht";
            this.view0Radio.Click += new System.EventHandler(this.view0Radio_Click);
            // 
            // view1Radio
            // 
            this.view1Radio.Location = new System.Drawing.Point(197, 7);
            this.view1Radio.Name = "view1Radio";
            this.view1Radio.Size = new System.Drawing.Size(100, 17);
            this.view1Radio.TabIndex = 8;
            this.view1Radio.Text = "Aussenansicht";
            this.view1Radio.Click += new System.EventHandler(this.view1Radio_Click);

            // 
            // LogiElemInputDlg_Elevation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(828, 508);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Controls.Add(this.gb5);
            this.Controls.Add(this.btn_next);
            this.Controls.Add(this.btn_prev);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LogiElemInputDlg_Elevation";
            this.Text = "Logikal-Element";
            this.Controls.SetChildIndex(this.btn_prev, 0);
            this.Controls.SetChildIndex(this.btn_next, 0);
            this.Controls.SetChildIndex(this.gb5, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dp_img)).EndInit();
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gb4.ResumeLayout(false);
            this.gb4.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.tab_setting.ResumeLayout(false);
            this.gb5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
