#if PLATFORM_THREEPLUS
using SD = PRIBEREN.Services.DxFrameworks.Drawings;
using GDIPlus;
using System.Drawing.Drawing2D;
using System.Windows.Media.Media3D;
#elif PLATFORM_PRIBEREN
using SD = PRIBEREN.Services.DxFrameworks.Drawings;
using System.Drawing.Drawing2D;
using System.Windows.Media.Media3D;
#else
using SD = System.Drawing;
using H_Color = System.Windows.Media.Color;
#endif

using System;
using System.Collections;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Ath_Net;
using Cpl_Net;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

using NetBase.Views.Controls;
using QuavaNorSharp.Controls;


namespace QuavaNorSharp.Dialoge {
    public class LogiElemDlg_Elevation : CplForm {
        private Point m_clickedPoint;

        private IContainer components;
        private TabControl TabCtrl;
        private TabPage tab_main;
        private Button btn_logikal;
        private TabPage tab_setting;
        private TabPage tab_panel;
        private TabPage tab_admin;
        private CplDisplayImage dp_img;
        private CplLabelTextBox tb_label;
        private CplLabelEditButton btn_label_edit;
        private CplCountryComboBox cb_country;
        private Label lbl12;
        private Button btn_preset_rem;
        private Button btn_preset;
        private Button btn_object;
        private Label lbl7;
        private Label lbl_dim;
        private Label lbl11;
        private Label lbl_serie;
        private Label lbl10;
        private Label lbl_view;
        private Button btn_edit;
        private CheckBox chk_is_attach;
        private ListBox lb_panel_lst;
        private CplDisplayImage dp_panel_img;
        private Label lbl_msg;
        private PictureBox pb_error;
        private GroupBox gb1;
        private CplScrollLabel lot_label_lbl;
        private CplScrollLabel project_label_lbl;
        private Label lot_lbl;
        private Label project_lbl;
        private Label lot_txt;
        private Label project_txt;
        private Label lbl_subtype;
        private Label lbl_nbr;
        private Label lbl_nbr_txt;
        private cplTextBox tb_nbr;
        private cplTextBox tb_position;
        private Label lbl_position;
        private cplTextBox tb_tag;
        private Label lbl_tag;
        private AthLogiElemElevationSettingCtrl athLogiElemSettingCtrl1;
        private Label losLbl;
        private Label statusLbl;
        private Label nbrLbl;
        private Label posLbl;
        private Label tagLbl;
        private ComboBox status_Cb;
        private ComboBox lot_Cb;

        private Dictionary<string, string> _lotMap = new Dictionary<string, string>();

        public AttributeMgr _logiElemData = new AttributeMgr("LOGI_ELEM");
        public AttributeMgr _logiInputData = new AttributeMgr("LOGI_INPUT");

        public LogiElemDlg_Elevation() {
            InitializeComponent();
            m_isInitialized = true;
            athLogiElemSettingCtrl1.do_image = true;
        }

        public override void DlgInit() {
            Ath.LogiArxLoad();
            setFormText("ATH_LOGI_022", "Logikal-Element");
            m_helpTopic = "~_LOGI_ELEM_EDIT";
            m_bez = "LOGI_ELEM_EDIT";
            setRscMAP();

            cplEditProp editProp = new cplEditProp();
            editProp.type = cplTextBox.type.kString;
            tb_tag.setEditFlags(editProp);
            tb_position.setEditFlags(editProp);
            editProp.type = cplTextBox.type.kInt;
            editProp.flag = 71;
            tb_nbr.setEditFlags(editProp);

            string mode = "";
            _logiElemData.att_get("MODE", ref mode);
            if (mode == "MAIN") {
                TabCtrl.SelectedTab = tab_main;
                ath_logi_elem_defaults();
                return;
            }
            if (mode == "SETTING") {
                TabCtrl.SelectedTab = tab_setting;
                athLogiElemSettingCtrl1.defaults();
                return;
            }
            if (mode == "PANEL") {
                TabCtrl.SelectedTab = tab_panel;
                ath_logi_elem_panel_defaults();
                return;
            }
            if (mode == "ADMIN") {
                TabCtrl.SelectedTab = tab_admin;
                ath_logi_elem_admin_defaults();
                return;
            }
            _logiElemData.att_set("MODE", "MAIN");
            ath_logi_elem_defaults();
        }

        private void setRscMAP() {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(tab_main.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_LOGI_023", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(lbl7.Name, "ATH_DCL_DRAW_002", "Ansicht"));
            RSC_MAP.Add(new CtrlResourceItem(project_txt.Name, "ATH_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(lot_txt.Name, "ATH_BUILD_033", "Teilauftrag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_tag.Name, "ATH_FRONT_CS_020", "Kennung/Tag"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_position.Name, "ATH_LOGI_088", "Position"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_nbr.Name, "ATH_LOGI_057", "Anzahl"));
            RSC_MAP.Add(new CtrlResourceItem(losLbl.Name, "ATH_LOGI_169", "Los"));
            RSC_MAP.Add(new CtrlResourceItem(statusLbl.Name, "ATH_LOGI_173", "Status"));
            RSC_MAP.Add(new CtrlResourceItem(lbl10.Name, "ATH_LOGI_089", "Serie"));
            RSC_MAP.Add(new CtrlResourceItem(lbl11.Name, "ATH_LOGI_090", "Abmaße"));
            RSC_MAP.Add(new CtrlResourceItem(lbl12.Name, "ATH_LOGI_060", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_logikal.Name, "ATH_LOGI_027\\...", "Logikal..."));
            RSC_MAP.Add(new CtrlResourceItem(tab_setting.Name, "ATH_LOGI_126", "Einstellungen"));
            RSC_MAP.Add(new CtrlResourceItem(tab_panel.Name, "ATH_LOGI_038", "Füllungen"));
            RSC_MAP.Add(new CtrlResourceItem(chk_is_attach.Name, "ATH_LOGI_039", "ATHENA- Füllung"));
            RSC_MAP.Add(new CtrlResourceItem(tab_admin.Name, "ATH_LOGI_037", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(btn_object.Name, "ATH_LOGI_113\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset.Name, "ATH_LOGI_040", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(btn_preset_rem.Name, "ATH_LOGI_112", "Vorgabe entfernen"));
            upd("RSC", this.Controls);
        }

        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e) {
            if (TabCtrl.SelectedTab == tab_main) {
                ath_logi_elem_action0("main");
            } else if (TabCtrl.SelectedTab == tab_setting) {
                ath_logi_elem_action0("setting");
            } else if (TabCtrl.SelectedTab == tab_panel) {
                ath_logi_elem_action0("panel");
            } else if (TabCtrl.SelectedTab == tab_admin) {
                ath_logi_elem_action0("admin");
            }
        }

        private void dp_img_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                m_clickedPoint = new Point(e.X, e.Y);
                string mode = "";
                Main.cfgGet(new object[] { "*LOGI_ELEM*", "MODE" }, ref mode);
                if (mode == "PANEL") {
                    ath_logi_elem_panel_action("img");
                }
            }
        }

        private void tb_position_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_action("position");
            }
        }

        private void tb_nbr_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_action("nbr");
            }
        }

        private void lot_Cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_logi_elem_action("lot");
        }

        private void status_Cb_SelectedIndexChanged(object sender, EventArgs e) {
            ath_logi_elem_action("status");
        }

        private void cb_country_SelectedIndexChanged(object sender, EventArgs e) {
            ath_logi_elem_action("country");
        }

        private void btn_label_edit_Click(object sender, EventArgs e) {
            ath_logi_elem_action("label_edit");
        }

        private void tb_label_Validating(object sender, CancelEventArgs e) {
            if (((cplTextBox)sender).Modified) {
                ath_logi_elem_action("label");
            }
        }

        private void order_edit_btn_Click(object sender, EventArgs e) {
            ath_logi_elem_action("order_edit");
        }

        private void btn_logikal_Click(object sender, EventArgs e) {
            ath_logi_elem_action("logikal");
        }

        private void lb_panel_lst_SelectedIndexChanged(object sender, EventArgs e) {
            ath_logi_elem_panel_action("panel_lst");
        }

        private void chk_is_attach_CheckedChanged(object sender, EventArgs e) {
            ath_logi_elem_panel_action("is_attach");
        }

        private void btn_edit_Click(object sender, EventArgs e) {
            ath_logi_elem_panel_action("edit");
        }

        private void btn_object_Click(object sender, EventArgs e) {
            ath_logi_elem_admin_action("object");
        }

        private void btn_preset_Click(object sender, EventArgs e) {
            ath_logi_elem_admin_action("preset");
        }

        private void btn_preset_rem_Click(object sender, EventArgs e) {
            ath_logi_elem_admin_action("preset_rem");
        }

        private void ath_logi_elem_action0(string key) {
            if (key == "main") {
                _logiElemData.att_set("MODE", "MAIN");
                ath_logi_elem_defaults();
            } else if (key == "setting") {
                _logiElemData.att_set("MODE", "SETTING");
                athLogiElemSettingCtrl1.defaults();
                DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
                if (cfg == null) {
                    cfg = new DataItem();
                }
                Ename orig = new Ename();
                if (_logiElemData.att_get("ORIG", ref orig)) {
                    DataItem parm = new DataItem(cfg);
                    parm.set("MTX", (object)null);
                    image_logi(orig, parm);
                }
            } else if (key == "panel") {
                _logiElemData.att_set("MODE", "PANEL");
                ath_logi_elem_panel_defaults();
            } else if (key == "admin") {
                _logiElemData.att_set("MODE", "ADMIN");
                ath_logi_elem_admin_defaults();
            }
        }

        private void ath_logi_elem_action(string key) {
            if (m_defaults_is_running) {
                return;
            }
            DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
            if (cfg == null) {
                cfg = new DataItem();
            }
            string label = "";
            cfg.get("LABEL", ref label);
            string country = "";
            cfg.get("COUNTRY", ref country);
            int nbr = 1;
            cfg.get("NBR", ref nbr);
            Ename build = new Ename();
            cfg.get("BUILD", ref build);
            DtaFilePointer fpBuild = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, build, null);
            Ename project = Main.buildObjProject(build);
            DtaFilePointer fpProject = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, project, null);
            Ename lot = Main.buildObjLot(build);
            DtaFilePointer fpLot = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, lot, null);
            string cpos = "";
            _logiElemData.att_get("CPOS", ref cpos);
            Ename orig = new Ename();
            bool hasOrig = _logiElemData.att_get("ORIG", ref orig);
            DtaFilePointer fpOrig = new DtaFilePointer();
            if (hasOrig) {
                fpOrig = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, orig, null);
            }

            if (key == "country") {
                string countryCode = cb_country.getCountryCode(cb_country.SelectedIndex);
                if (countryCode != country) {
                    _logiElemData.att_set("COUNTRY", countryCode);
                    tb_label.Text = Main.bezGet(label, countryCode);
                }
            } else if (key == "label_edit") {
                string newLabel = btn_label_edit.Clicked(label, country);
                if (newLabel.Length > 0) {
                    _logiElemData.att_set("LABEL", newLabel);
                    tb_label.Text = Main.bezGet(newLabel, country);
                }
            } else if (key == "label") {
                tb_label.Validate(ref label, country);
                _logiElemData.att_set("LABEL", label);
            } else if (key == "order_edit") {
                Ename newBuild = LspDlg.buildSelectMenu();
                DtaFilePointer fpNewBuild = new DtaFilePointer();
                if (newBuild != null) {
                    fpNewBuild = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, newBuild, null);
                }
                bool isFirstLot = newBuild != null && lot == null;
                bool isOtherLot = !isFirstLot && (newBuild != null && (newBuild.e0 != lot.e0 || !(newBuild.e1 == lot.e1)));
                if (isFirstLot | isOtherLot) {
                    string buildType = "";
                    fpBuild.lobjGet(new object[] { "", "TYPE" }, ref buildType);
                    if ("EQUAL" == buildType) {
                        Ename equalBuild = new Ename();
                        fpBuild.get("BUILD", ref equalBuild);
                        Ename[] elements = new Ename[0];
                        DtaFilePointer fpEqualBuild = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, equalBuild, null);
                        fpEqualBuild.get("EL", ref elements);
                        elements = CplArray.Remove<Ename>(elements, build);
                        fpEqualBuild.lobjSet("EL", elements);
                        elements = new Ename[0];
                        fpNewBuild.get("EL", ref elements);
                        elements = CplArray.InsertAt<Ename>(elements, 0, build);
                        fpNewBuild.lobjSet("EL", elements);
                        fpBuild.lobjSet("BUILD", newBuild);

                        Ename newProject = Main.buildObjProject(newBuild);
                        DtaFilePointer fpNewProject = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, newProject, null);
                        string[] positions = new string[0];
                        if (newProject != null) {
                            Main.buildPositions(ref positions, newProject);
                        }
                        while (CplArray.Contains<string>(positions, cpos)) {
                            Main.strIncrement(ref cpos, 1);
                        }
                        string projectName = "";
                        if (fpNewProject.lobjGet("NAME", ref projectName)) {
                            cfg.set("NAME", projectName);
                        }
                        string offer = "";
                        if (fpNewProject.lobjGet("OFFER", ref offer)) {
                            cfg.set("COFFER", offer);
                        }
                        if (newProject.e0 == newBuild.e0 && newProject.e1 == newBuild.e1) {
                            cfg.set("CPART", "");
                        } else {
                            string partName = "";
                            if (fpNewBuild.lobjGet("NAME", ref partName)) {
                                cfg.set("CPART", partName);
                            }
                        }
                        cfg.set("BUILD", build);
                        cfg.set("CPOS", cpos);
                        DtaFilePointer.close(ref fpNewProject);
                    } else {
                        Ename newProject = Main.buildObjProject(newBuild);
                        DtaFilePointer fpNewProject = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, newProject, null);
                        string projectName = "";
                        if (fpNewProject.lobjGet("NAME", ref projectName)) {
                            cfg.set("CCOM", projectName);
                        }
                        string offer = "";
                        if (fpNewProject.lobjGet("OFFER", ref offer)) {
                            cfg.set("COFFER", offer);
                        }
                        if (newProject.e0 == newBuild.e0 && newProject.e1 == newBuild.e1) {
                            cfg.set("CPART", "");
                        } else {
                            string partName = "";
                            if (fpNewBuild.lobjGet("NAME", ref partName)) {
                                cfg.set("CPART", partName);
                            }
                        }
                        cfg.set("BUILD", newBuild);
                        string[] positions = new string[0];
                        if (newProject != null) {
                            Main.buildPositions(ref positions, newProject);
                        }
                        while (CplArray.Contains<string>(positions, cpos)) {
                            Main.strIncrement(ref cpos, 1);
                        }
                        cfg.set("CPOS", cpos);
                        Main.buildObjAttach(orig, newBuild, cpos);
                        DtaFilePointer.close(ref fpNewProject);
                    }
                    Main.cfgSet("*LOGI_ELEM*", cfg);
                    ath_logi_elem_defaults();
                }
            } else if (key == "nbr") {
                int newNbr = nbr;
                tb_nbr.getVal(ref newNbr);
                tb_nbr.setVal(newNbr);
                if (newNbr != nbr) {
                    _logiElemData.att_set("NBR", newNbr);
                    ath_logi_elem_defaults();
                }
            } else if (key == "lot") {
                string oldLot = "";
                _logiElemData.att_get("LOT", ref oldLot);
                int index = lot_Cb.SelectedIndex;
                string[] lotKeys = new string[_lotMap.Keys.Count];
                _lotMap.Keys.CopyTo(lotKeys, 0);
                string newLot = lotKeys[index];
                if (oldLot != newLot) {
                    _logiElemData.att_set("LOT", newLot);
                    ath_logi_elem_defaults();
                }
            } else if (key == "status") {
                if (status_Cb.SelectedIndex != -1) {
                    _logiElemData.att_set("STATUS", status_Cb.SelectedIndex);
                }
            } else if (key == "position") {
                DtaFilePointer fpObj = fpBuild;
                object[] elevations = new object[0];
                fpObj.dir("ELEVATION", ref elevations);
                int elevationIndex = -1;
                for (int idx = 0; idx < elevations.Length; idx++) {
                    Ename[] inserts = new Ename[0];
                    if (fpObj.get(new object[] { "ELEVATION", (int)elevations[idx], "INSERT" }, ref inserts) && CplArray.Contains<Ename>(inserts, orig)) {
                        elevationIndex = idx;
                    }
                }
                CplMap_Unsorted<int, string> positionMap = ath_logi_object_positions(fpObj);
                if (elevationIndex != -1) {
                    positionMap.Remove(elevationIndex);
                }
                string newPos = tb_position.Text.Trim();
                Main.strIncrement(ref newPos, 0);
                newPos = newPos.Length == 0 ? cpos : newPos;
                string[] usedPositions = positionMap.Values;
                while (CplArray.Contains<string>(usedPositions, newPos)) {
                    Main.strIncrement(ref newPos, 1);
                }
                if (cpos == newPos) {
                    tb_position.Text = cpos;
                } else {
                    tb_position.Text = newPos;
                    _logiElemData.att_set("CPOS", newPos);
                    DtaFilePointer fpOrigData = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, orig, null);
                    fpOrigData.set("CPOS", newPos);
                    DtaFilePointer.close(ref fpOrigData);
                    if (elevationIndex != -1) {
                        fpObj.lobjSet(new object[] { "ELEVATION", elevationIndex, "NAME" }, newPos);
                    }
                }
            } else if (key == "logikal") {
                m_ret = 4;
                Close();
            }

            DtaFilePointer.close(ref fpProject);
            DtaFilePointer.close(ref fpLot);
            DtaFilePointer.close(ref fpBuild);
            if (hasOrig) {
                DtaFilePointer.close(ref fpOrig);
            }
        }

        private void ath_logi_elem_defaults() {
            m_defaults_is_running = true;
            DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
            if (cfg == null) {
                cfg = new DataItem();
            }
            int view = 0;
            _logiElemData.att_get("VIEW", ref view);
            Ename orig = new Ename();
            bool hasOrig = _logiElemData.att_get("ORIG", ref orig);
            VertexArray outline = new VertexArray();
            _logiElemData.att_get("OUTL", ref outline);
            double unitFactor = 1d;
            lUnit unit = Main.acadUnitGet();
            Main.acad_unit_cv(ref unitFactor, lUnit.kMillimeter, unit);
            double width = Main.gVlExtmaxX(outline);
            width *= unitFactor;
            double height = Main.gVlExtmaxY(outline);
            height *= unitFactor;
            string cpos = "";
            _logiElemData.att_get("CPOS", ref cpos);
            string prod = "";
            _logiElemData.att_get("PROD", ref prod);
            string sys = "";
            _logiElemData.att_get("SYS", ref sys);
            string country = "";
            if (!_logiElemData.att_get("COUNTRY", ref country)) {
                Main.cfgGet("_COUNTRY", ref country);
            }
            string label = "";
            _logiElemData.att_get("LABEL", ref label);
            int geom = cpl.g_vl_geom(outline);

            Ename build = new Ename();
            bool hasBuild = cfg.get("BUILD", ref build);
            DtaFilePointer fpBuild = new DtaFilePointer();
            if (hasBuild) {
                fpBuild = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, build, null);
            }
            Ename project = Main.buildObjProject(build);
            DtaFilePointer fpProject = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, project, null);
            Ename lot = Main.buildObjLot(build);
            DtaFilePointer fpLot = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, lot, null);

            string tag = "";
            DtaFilePointer fpOrig = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, orig, null);
            if (fpOrig != null && !fpOrig.get(new object[] { "TAG", 1 }, ref tag)) {
                cfg.get("TAG", ref tag);
            }
            int nbr = 1;
            cfg.get("NBR", ref nbr);

            _logiElemData.att_set("COUNTRY", country);
            _logiElemData.att_set("LABEL", label);

            Ename[] tagElements = new Ename[0];
            Main.cfgGet(new object[] { "*BUILD_MAP*", project, "TAG", "ELEM", tag }, ref tagElements);
            if (1 < tagElements.Length) {
                int totalNbr = nbr;
                Ename[] otherElements = CplArray.Remove<Ename>(tagElements, orig);
                for (int idx = 0; idx < otherElements.Length; idx++) {
                    DtaFilePointer fpElem = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, otherElements[idx], null);
                    object elemNbr = 1;
                    fpElem.get("NBR", ref elemNbr);
                    DtaFilePointer.close(ref fpElem);
                    totalNbr += (int)elemNbr;
                }
                pb_error.Visible = lbl_msg.Visible = true;
                string msg = tag + ": ";
                msg = msg + tagElements.Length.ToString() + " ";
                msg = msg + Main.msgGet("ATH_LOGI_156", "Objekte") + " - ";
                msg = msg + Main.msgGet("ATH_LOGI_157", "Anzahl gesamt") + ":" + totalNbr.ToString();
                lbl_msg.Text = msg;
            } else {
                pb_error.Visible = lbl_msg.Visible = false;
            }
            btn_logikal.Enabled = hasOrig;

            string guid = "";
            bool hasGuid = false;
            if (!Ename.isNullOrEmpty(orig)) {
                if (!cpl.elevationModel(orig)) {
                    Ename model = new Ename();
                    if (fpOrig.get("BIM_MODEL", ref model)) {
                        DtaFilePointer fpModel = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, model, null);
                        hasGuid = fpModel.get("GUID", ref guid);
                        DtaFilePointer.close(ref fpModel);
                    }
                } else {
                    hasGuid = fpOrig.get("GUID", ref guid);
                }
            }
            if (hasGuid) {
                pb_error.Visible = lbl_msg.Visible = false;
                btn_logikal.Enabled = true;
            } else {
                pb_error.Visible = lbl_msg.Visible = true;
                lbl_msg.Text = Main.msgGet("ATH_LOGI_CS_002", "Veraltetes Element, editieren nicht mehr möglich!");
                btn_logikal.Enabled = false;
            }

            if (cpl.elevationType(orig)) {
                string subtype = "";
                DtaFilePointer fpOrigData = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, orig, null);
                fpOrigData.get("SUBTYPE", ref subtype);
                DtaFilePointer.close(ref fpOrigData);
                if ("DRAW" == subtype) {
                    lbl_nbr_txt.Text = Main.msgGet("ATH_BIM_018", "gesamt");
                    lbl_subtype.Text = Main.msgGet("ATH_BIM_002", "Ferigungszeichnung");
                } else {
                    lbl_nbr_txt.Text = nbr.ToString() + " " + Main.msgGet("ATH_BIM_018", "gesamt");
                    nbr = 1;
                    lbl_subtype.Text = Main.msgGet("ATH_BIM_003", "CAD-Position");
                }
                tb_tag.Visible = tb_position.Visible = tb_nbr.Visible = false;
                tagLbl.Visible = posLbl.Visible = nbrLbl.Visible = true;
            } else if (cpl.elevationModel(orig)) {
                lbl_subtype.Text = Main.msgGet("ATH_CS_LOGI_006", "Elevation");
                lbl_nbr_txt.Text = Main.msgGet("ATH_BIM_018", "gesamt");
                tb_tag.Visible = tb_position.Visible = tb_nbr.Visible = false;
                tagLbl.Visible = posLbl.Visible = nbrLbl.Visible = true;
            } else {
                lbl_nbr_txt.Text = "";
                tb_tag.Visible = false;
                tagLbl.Visible = true;
                tb_position.Visible = tb_nbr.Visible = true;
                posLbl.Visible = nbrLbl.Visible = false;
                lbl_subtype.Text = "";
            }
            _logiElemData.att_set("NBR", nbr);

            cb_country.selectCountry(country);
            tb_label.Text = Main.bezGet(label, country);

            if (view == 0) {
                lbl_view.Text = Main.msgGet("ATH_MAT009", "Innenansicht");
            } else {
                lbl_view.Text = Main.msgGet("ATH_LOGI_024", "Aussenansicht");
            }

            tb_position.Text = posLbl.Text = cpos;
            if (tag == cpos) {
                tb_position.Text = posLbl.Text = "";
            }

            string lotName = "";
            _logiElemData.att_get("LOT", ref lotName);
            string projectGuid = "";
            fpProject.get("GUID", ref projectGuid);
            DataItem lots = Main.logi2ProjectLots(projectGuid);
            string lotKey = "";
            string lotLabel = "";
            object[] lotKeys = new object[0];
            lots.getKeyList(ref lotKeys);
            lot_Cb.Items.Clear();
            _lotMap.Clear();
            foreach (string lotId in lotKeys) {
                lots.get(new object[] { lotId, "NAME" }, ref lotKey);
                lots.get(new object[] { lotId, "LABEL" }, ref lotLabel);
                string lotText = (lotKey + "   " + lotLabel).Trim();
                if (lotText.Length > 0) {
                    _lotMap.Add(lotKey, lotLabel);
                    lot_Cb.Items.Add(lotText);
                }
                if (lotKey == lotName) {
                    lotName = lotText;
                }
            }
            lot_Cb.SelectedIndex = lot_Cb.Items.IndexOf(lotName);
            lot_Cb.Enabled = lot_Cb.Items.Count > 0;

            int status = -1;
            _logiElemData.att_get("STATUS", ref status);
            string statusText = "";
            status_Cb.Items.Clear();
            foreach (int statusValue in new int[] { 0, 1, 2, 3, 4, 5 }) {
                string statusLabel = Logi2ProjectImportDlg.logi2StatusLabel(statusValue);
                if (statusLabel.Length > 0) {
                    status_Cb.Items.Add(statusLabel);
                }
                if (statusValue == status) {
                    statusText = statusLabel;
                }
            }
            status_Cb.SelectedIndex = status_Cb.Items.IndexOf(statusText);
            status_Cb.Enabled = false;

            lbl_serie.Text = (prod + " " + sys).Trim();

            string widthText = "";
            Methods.LabelFormatVal(ref widthText, width, "kFloat", 1, (lFormat)getFormat(), false);
            string heightText = "";
            Methods.LabelFormatVal(ref heightText, height, "kFloat", 1, (lFormat)getFormat(), false);
            string dimText = geom == 0 ? "" : "(";
            dimText = dimText + widthText + " x " + heightText;
            dimText += geom == 0 ? "" : ")";
            lbl_dim.Text = dimText;

            string partName = "";
            cfg.get("CPART", ref partName);
            string projectName = "";
            fpProject.lobjGet("NAME", ref projectName);
            project_lbl.Text = projectName;
            label = "";
            fpProject.lobjGet("LABEL", ref label);
            project_label_lbl.Text = Main.bezGet(label, "-1");
            if (project != null && build != null && !project.Equals(build)) {
                lot_txt.Text = Main.msgGet("ATH_BUILD_033", "Teilauftrag");
                label = "";
                fpLot.lobjGet("LABEL", ref label);
                lot_label_lbl.Text = Main.bezGet(label);
                projectName = "";
                fpBuild.lobjGet("NAME", ref projectName);
                lot_lbl.Text = projectName;
            } else if (partName.Length > 0) {
                lot_lbl.Text = partName;
                lot_txt.Text = Main.msgGet("ATH_BUILD_033", "Teilauftrag");
                label = "";
                fpLot.lobjGet("LABEL", ref label);
                lot_label_lbl.Text = Main.bezGet(label);
            } else {
                lot_txt.Visible = false;
                lot_lbl.Visible = false;
                lot_label_lbl.Visible = false;
            }

            tb_tag.Text = tagLbl.Text = tag;
            tb_nbr.setVal(nbr);
            nbrLbl.Text = nbr.ToString();

            lot_Cb.Enabled = btn_label_edit.Enabled = tb_label.Enabled = btn_logikal.Enabled = cpl.logi2ProjectAvailable(project);

            if (hasOrig) {
                DataItem parm = new DataItem(cfg);
                parm.set("MTX", (object)null);
                image_logi(orig, parm);
            } else {
                dp_img.Enabled = false;
            }

            DtaFilePointer.close(ref fpBuild);
            DtaFilePointer.close(ref fpProject);
            DtaFilePointer.close(ref fpLot);
            m_defaults_is_running = false;
        }

        private void ath_logi_elem_panel_action(string key) {
            if (m_defaults_is_running) {
                return;
            }
            DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
            if (cfg == null) {
                cfg = new DataItem();
            }
            Ename orig = new Ename();
            _logiElemData.att_get("ORIG", ref orig);
            Ename[] panels = LspFcn.LogiElemPanelLst(orig);
            bool hasActPanel = false;
            Ename actPanel = new Ename();
            if (cfg.get("ACT_PANEL", ref actPanel)) {
                hasActPanel = true;
            }
            if (!CplArray.Contains<Ename>(panels, actPanel) && panels != null && panels.Length != 0) {
                actPanel = panels[0];
            }
            bool hasPanelName = false;
            bool hasPanelRef = false;
            string panelName = "";
            Ename panelRef = new Ename();
            if (hasActPanel) {
                DtaFilePointer fpPanel = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, actPanel, null);
                if (fpPanel.lobjGet("NAME", ref panelName)) {
                    hasPanelName = true;
                }
                if (fpPanel.get("NAME", ref panelRef)) {
                    hasPanelRef = true;
                }
                DtaFilePointer.close(ref fpPanel);
            }
            Ename panelObj = new Ename();
            if (hasPanelRef) {
                panelObj = panelRef;
            } else if (hasPanelName && CplArray.Contains<string>(Main.dictDir("ATH_PANEL"), panelName)) {
                panelObj = Main.dictObj(new string[] { "ATH_PANEL", panelName });
            }

            if (key == "img") {
                int view = -1;
                _logiElemData.att_get("VIEW", ref view);
                if (view == 0) {
                    int width = ((Control)dp_img).Size.Width;
                    m_clickedPoint = new Point(width - m_clickedPoint.X, m_clickedPoint.Y);
                }
                Point3d pt = dp_img.GetPoint(m_clickedPoint);
                Ename found = ath_logi_elem_panel_search(panels, pt);
                if (!actPanel.Equals(found)) {
                    _logiElemData.att_set("ACT_PANEL", found);
                    ath_logi_elem_panel_defaults();
                }
            } else if (key == "panel_lst") {
                int index = lb_panel_lst.SelectedIndex;
                Ename selected = panels[index];
                if (!actPanel.Equals(selected)) {
                    _logiElemData.att_set("ACT_PANEL", selected);
                    ath_logi_elem_panel_defaults();
                }
            } else if (key == "is_attach") {
                if (!chk_is_attach.Checked) {
                    DtaFilePointer fpPanelText = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, actPanel, null);
                    DtaFilePointer fpPanelData = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, actPanel, null);
                    if (hasPanelRef) {
                        Main.lobjMapUnref(actPanel, panelRef);
                    }
                    foreach (string attr in new string[] { "NAME", "ORDER", "PROD", "SYS", "LABEL" }) {
                        fpPanelData.set(attr, (object)null);
                    }
                    Main.objUpd(actPanel);
                    string[] oldTxt = new string[0];
                    if (fpPanelText.lobjGet("OLD_TXT", ref oldTxt)) {
                        fpPanelText.set("TXT", oldTxt);
                    }
                    DtaFilePointer.close(ref fpPanelText);
                    DtaFilePointer.close(ref fpPanelData);
                } else {
                    Ename selected = LspDlg.ObjSelect("PANEL", (Ename)null, this.Handle.ToInt64());
                    if (selected != null) {
                        DtaFilePointer fpPanelText = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, actPanel, null);
                        DtaFilePointer fpPanelData = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, actPanel, null);
                        string[] oldTxt = new string[0];
                        string[] txt = new string[0];
                        if (!fpPanelText.lobjGet("OLD_TXT", ref oldTxt) && fpPanelText.lobjGet("TXT", ref txt)) {
                            fpPanelText.set("OLD_TXT", txt);
                        }
                        double vt = 0d;
                        fpPanelData.lobjGet("VT", ref vt);
                        Main.lobjMapRef(actPanel, selected);
                        fpPanelData.set("NAME", selected);
                        DataItem panelData = Main.panelGen(selected);
                        panelData.set("NAME", selected);
                        panelData.set("INSUNIT", 4);
                        panelData.set("VT", vt);
                        txt = new string[0];
                        Main.objTxtGen(ref txt, panelData);
                        fpPanelData.set((object)null, panelData);
                        fpPanelText.set("TXT", txt);
                        Main.objUpd(actPanel);
                        DtaFilePointer.close(ref fpPanelText);
                        DtaFilePointer.close(ref fpPanelData);
                    }
                }
                ath_logi_elem_panel_defaults();
            } else if (key == "edit") {
                Ename selected = LspDlg.ObjSelect("PANEL", panelObj, this.Handle.ToInt64());
                if (selected != null) {
                    DtaFilePointer fpPanelText = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, actPanel, null);
                    DtaFilePointer fpPanelData = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, actPanel, null);
                    string[] oldTxt = new string[0];
                    string[] txt = new string[0];
                    if (!fpPanelText.lobjGet("OLD_TXT", ref oldTxt) && fpPanelText.lobjGet("TXT", ref txt)) {
                        fpPanelText.set("OLD_TXT", txt);
                    }
                    if (hasPanelRef) {
                        Main.lobjMapUnref(actPanel, panelRef);
                    }
                    Main.lobjMapRef(actPanel, selected);
                    double vt = 0d;
                    fpPanelData.lobjGet("VT", ref vt);
                    fpPanelData.set("NAME", selected);
                    DataItem panelData = Main.panelGen(selected);
                    panelData.set("INSUNIT", 4);
                    panelData.set("VT", vt);
                    txt = new string[0];
                    Main.objTxtGen(ref txt, panelData);
                    fpPanelData.set((object)null, panelData);
                    fpPanelText.set("TXT", txt);
                    Main.objUpd(actPanel);
                    DtaFilePointer.close(ref fpPanelText);
                    DtaFilePointer.close(ref fpPanelData);
                }
                ath_logi_elem_panel_defaults();
            }
        }

        private void ath_logi_elem_panel_defaults() {
            m_defaults_is_running = true;
            DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
            if (cfg == null) {
                cfg = new DataItem();
            }
            Ename orig = new Ename();
            bool hasOrig = _logiElemData.att_get("ORIG", ref orig);
            Ename[] panels = LspFcn.LogiElemPanelLst(orig);
            bool hasActPanel = false;
            Ename actPanel = new Ename();
            if (cfg.get("ACT_PANEL", ref actPanel)) {
                hasActPanel = true;
            }
            if (!CplArray.Contains<Ename>(panels, actPanel) && panels != null && panels.Length != 0) {
                actPanel = panels[0];
                hasActPanel = true;
            }
            bool hasPanelName = false;
            bool hasPanelRef = false;
            string panelName = "";
            Ename panelRef = new Ename();
            if (hasActPanel) {
                DtaFilePointer fpPanel = DtaFilePointer.open(DtaType.kLobj, DtaFilePointer.kReadWrite, actPanel, null);
                if (fpPanel.lobjGet("NAME", ref panelName)) {
                    hasPanelName = true;
                }
                if (fpPanel.get("NAME", ref panelRef)) {
                    hasPanelRef = true;
                }
                DtaFilePointer.close(ref fpPanel);
            }
            Ename panelObj = new Ename();
            if (hasPanelRef) {
                panelObj = panelRef;
            } else if (hasPanelName && CplArray.Contains<string>(Main.dictDir("ATH_PANEL"), panelName)) {
                panelObj = Main.dictObj(new string[] { "ATH_PANEL", panelName });
            }
            cfg.set("ACT_PANEL", actPanel);
            _logiElemData.att_set("ACT_PANEL", actPanel);

            lb_panel_lst.Items.Clear();
            int selIndex = -1;
            if (panels != null && panels.Length != 0) {
                for (int idx = 0; idx < panels.Length; idx++) {
                    DtaFilePointer fpPanelText = DtaFilePointer.open(DtaType.kXdata, DtaFilePointer.kReadWrite, panels[idx], null);
                    string[] txt = new string[0];
                    fpPanelText.get("TXT", ref txt);
                    DtaFilePointer.close(ref fpPanelText);
                    txt = txt.Length != 0 ? Main.ldrTxtNrm(txt) : new string[] { "*" };
                    string entry = cpl.lst_key(txt, " ");
                    lb_panel_lst.Items.Add(entry);
                    if (actPanel.Equals(panels[idx])) {
                        selIndex = idx;
                    }
                }
            }
            if (hasActPanel) {
                lb_panel_lst.Enabled = true;
                if (selIndex != -1 && selIndex < panels.Length) {
                    lb_panel_lst.SelectedIndex = selIndex;
                }
            } else {
                lb_panel_lst.Enabled = false;
            }
            lb_panel_lst.Select();

            chk_is_attach.Checked = hasPanelRef | hasPanelName;
            chk_is_attach.Enabled = hasActPanel;

            if (hasPanelName | hasPanelRef) {
                ((Control)dp_panel_img).Visible = true;
                DtaFilePointer fpPanelDict = DtaFilePointer.open(DtaType.kDict, DtaFilePointer.kReadWrite, panelObj, null);
                dp_panel_img.gdx().clear();
                dp_panel_img.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", fpPanelDict, (DtaFilePointer)null));
                DtaFilePointer.close(ref fpPanelDict);
                dp_panel_img.zoomExtents();
                btn_edit.Enabled = true;
            } else {
                ((Control)dp_panel_img).Visible = false;
                btn_edit.Enabled = false;
            }

            if (hasOrig) {
                DataItem parm = new DataItem(cfg);
                parm.set("MTX", (object)null);
                image_logi(orig, parm);
            } else {
                dp_img.Enabled = false;
            }
            m_defaults_is_running = false;
        }

        private void ath_logi_elem_admin_action(string key) {
            if (m_defaults_is_running) {
                return;
            }
            DataItem cfg = Main.cfgGet(new object[] { "*LOGI_ELEM*" });
            if (key == "object") {
                m_ret = 2;
                Close();
            } else if (key == "preset") {
                ath_logi_elem_preset(cfg);
                ath_logi_elem_admin_defaults();
            } else if (key == "preset_rem") {
                ath_logi_elem_preset_rem();
                ath_logi_elem_admin_defaults();
            }
        }

        private void ath_logi_elem_admin_defaults() {
            m_defaults_is_running = true;
            DataItem cfg = Main.cfgGet("*LOGI_ELEM*");
            if (cfg == null) {
                cfg = new DataItem();
            }
            Ename orig = new Ename();
            if (_logiElemData.att_get("ORIG", ref orig)) {
                DataItem parm = new DataItem(cfg);
                parm.set("MTX", (object)null);
                image_logi(orig, parm);
            } else {
                dp_img.Enabled = false;
            }
            DataItem presets = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*LOGI_ELEM*" });
            object[] presetKeys = new object[0];
            if (presets != null) {
                presets.getKeyList(ref presetKeys);
            }
            btn_preset_rem.Enabled = presetKeys.Length != 0;
            m_defaults_is_running = false;
        }

        private void image_logi(Ename e, DataItem parm) {
            dp_img.gdx().clear();
            dp_img.Enabled = true;
            dp_img.gdx().AddDisplayList(Main.gdx_image_logi(e, parm));
            dp_img.zoomExtents();
        }

        private void athLogiElemSettingCtrl1_UpdateImage(object sender, Ename e, DataItem parm) {
            image_logi(e, parm);
        }

        private void athLogiElemSettingCtrl1_ClearImage(object sender, EventArgs e) {
            dp_img.Enabled = false;
        }

        private Ename ath_logi_elem_panel_search(Ename[] panel_lst, Point3d px) {
            ArrayList candidates = new ArrayList();
            foreach (Ename panel in panel_lst) {
                Point3d center = new Point3d();
                VertexArray outline = Main.gEVl(panel, false);
                if (outline.len() > 0) {
                    Point3dArray pts = outline.pts(true, 0.01);
                    Statics statics = new Statics();
                    if (Main.gPlStatics(pts, ref statics)) {
                        center = new Point3d(statics.ps);
                    }
                }
                candidates.Add(new object[] { panel, center });
            }
            Point3dArray centers = new Point3dArray();
            for (int idx = 0; idx < candidates.Count; idx++) {
                centers.append((Point3d)((object[])candidates[idx])[1]);
            }
            Point3d nearest = Main.gNearP1(px, centers);
            Ename result = null;
            for (int idx = 0; idx < candidates.Count; idx++) {
                if (nearest.Equals((Point3d)((object[])candidates[idx])[1])) {
                    result = (Ename)((object[])candidates[idx])[0];
                }
            }
            return result;
        }

        public static int ath_logi_elem_preset(DataItem gen) {
            if (gen == null) {
                return 0;
            }
            string app = "ATH";
            string key = "*LOGI_ELEM*";
            DataItem grp = new DataItem();
            grp.set("TYPE", "ELEM");
            string grpLabel = Main.objGrpBez(grp, "-1");
            string path = "";
            Main.cpl_file_find("ath_obj_prop.dex", ref path);
            if (path.Length == 0) {
                path = Main.regRead(app, "DataLocal") + "ath_obj_prop.dex";
            }
            DataItem props = new DataItem();
            if (path.Length > 0) {
                props = Main.d_bread((object)null, path);
            }
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key }, (object)null);
            foreach (string attr in new string[] { "TYPE", "PART_FRAME", "PART_SASH", "PART_SYMBOL", "PART_FITTINGS" }) {
                string val = "";
                if (gen.get(attr, ref val)) {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, attr }, val);
                }
            }
            foreach (string attr in new string[] { "VIEW", "TXTGEN", "IS_LAY", "SYMBOL", "IS_DIM", "IS_ELEM_LABEL", "IS_FRAME_LABEL", "IS_PANEL_LABEL", "IS_BAR_LABEL" }) {
                int val = 0;
                if (gen.get(attr, ref val)) {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, attr }, val);
                }
            }
            foreach (string attr in new string[] { "LABEL_ELEM", "LABEL_FRAME", "LABEL_PANEL", "LABEL_BAR" }) {
                if (gen.get(attr) != null) {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, attr }, gen.get(attr));
                }
            }
            foreach (string attr in new string[] { "TXTSEQU", "TXTLINE" }) {
                int[] val = new int[0];
                if (gen.get(attr, ref val)) {
                    Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key, attr }, val);
                }
            }
            DataItem cfgProps = Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", key });
            if (props != null) {
                props.set(key, cfgProps);
            }
            Main.d_bwrite((object)null, path, props);
            if (MessageBox.Show(grpLabel + "\n" + Main.msgGet("ATH_LOGI_036", "Einstellungen gespeichert"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation) != DialogResult.OK) {
                return 0;
            }
            return 1;
        }

        public static int ath_logi_elem_preset_rem() {
            string app = "ATH";
            string key = "*LOGI_ELEM*";
            DataItem grp = new DataItem();
            grp.set("TYPE", "ELEM");
            string grpLabel = Main.objGrpBez(grp, "-1");
            string path = "";
            Main.cpl_file_find("ath_obj_prop.dex", ref path);
            if (path.Length == 0) {
                path = Main.regRead(app, "DataLocal") + "ath_obj_prop.dex";
            }
            DataItem props = new DataItem();
            if (path.Length > 0) {
                props = Main.d_bread((object)null, path);
            }
            Main.cfgSet(new object[] { "*ATH_OBJ_PROP*", key }, (object)null);
            if (props != null) {
                props.set(key, (object)null);
            }
            Main.d_bwrite((object)null, path, props);
            if (MessageBox.Show(grpLabel + "\n" + Main.msgGet("ATH_LOGI_111", "Vorgaben entfernt"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation) != DialogResult.OK) {
                return 0;
            }
            return 1;
        }

        public static CplMap_Unsorted<int, string> ath_logi_object_positions(DtaFilePointer fp_obj) {
            CplMap_Unsorted<int, string> positions = new CplMap_Unsorted<int, string>();
            DataItem elevations = null;
            DataKey elevationKey = new DataKey();
            elevationKey.set("ELEVATION");
            if (fp_obj != null) {
                elevations = fp_obj.get(elevationKey);
            }
            object[] keys = new object[0];
            if (elevations != null) {
                elevations.getKeyList(ref keys);
            }
            keys = CplArray.Remove<object>(keys, "");
            for (int idx = 0; idx < keys.Length; idx++) {
                string name = "";
                if (fp_obj.lobjGet(new object[] { "ELEVATION", (int)keys[idx], "NAME" }, ref name)) {
                    positions.Add((int)keys[idx], name);
                }
            }
            return positions;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LogiElemDlg_Elevation));
            this.TabCtrl = new TabControl();
            this.tab_main = new TabPage();
            this.gb1 = new GroupBox();
            this.status_Cb = new ComboBox();
            this.lot_Cb = new ComboBox();
            this.nbrLbl = new Label();
            this.posLbl = new Label();
            this.tagLbl = new Label();
            this.statusLbl = new Label();
            this.losLbl = new Label();
            this.lbl_nbr = new Label();
            this.lbl_nbr_txt = new Label();
            this.tb_nbr = new cplTextBox();
            this.tb_position = new cplTextBox();
            this.lbl_position = new Label();
            this.tb_tag = new cplTextBox();
            this.lbl_tag = new Label();
            this.lbl_subtype = new Label();
            this.lot_label_lbl = new CplScrollLabel();
            this.project_label_lbl = new CplScrollLabel();
            this.lbl_msg = new Label();
            this.lot_lbl = new Label();
            this.pb_error = new PictureBox();
            this.lbl_dim = new Label();
            this.project_lbl = new Label();
            this.lbl11 = new Label();
            this.lbl_serie = new Label();
            this.lbl10 = new Label();
            this.lot_txt = new Label();
            this.lbl_view = new Label();
            this.lbl7 = new Label();
            this.project_txt = new Label();
            this.tb_label = new CplLabelTextBox();
            this.btn_label_edit = new CplLabelEditButton();
            this.cb_country = new CplCountryComboBox();
            this.lbl12 = new Label();
            this.btn_logikal = new Button();
            this.tab_setting = new TabPage();
            this.athLogiElemSettingCtrl1 = new AthLogiElemElevationSettingCtrl();
            this.tab_panel = new TabPage();
            this.dp_panel_img = new CplDisplayImage();
            this.btn_edit = new Button();
            this.chk_is_attach = new CheckBox();
            this.lb_panel_lst = new ListBox();
            this.tab_admin = new TabPage();
            this.btn_preset_rem = new Button();
            this.btn_preset = new Button();
            this.btn_object = new Button();
            this.dp_img = new CplDisplayImage();
            this.panel4.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.tab_main.SuspendLayout();
            this.gb1.SuspendLayout();
            ((ISupportInitialize)this.pb_error).BeginInit();
            this.tab_setting.SuspendLayout();
            this.tab_panel.SuspendLayout();
            ((ISupportInitialize)this.dp_panel_img).BeginInit();
            this.tab_admin.SuspendLayout();
            ((ISupportInitialize)this.dp_img).BeginInit();
            this.SuspendLayout();
            //
            // panel4
            //
            this.panel4.Location = new Point(586, 497);
            this.panel4.TabIndex = 0;
            //
            // TabCtrl
            //
            this.TabCtrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.TabCtrl.Controls.Add(this.tab_main);
            this.TabCtrl.Controls.Add(this.tab_setting);
            this.TabCtrl.Controls.Add(this.tab_panel);
            this.TabCtrl.Controls.Add(this.tab_admin);
            this.TabCtrl.Location = new Point(405, 9);
            this.TabCtrl.MinimumSize = new Size(413, 452);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new Size(413, 481);
            this.TabCtrl.TabIndex = 1;
            this.TabCtrl.SelectedIndexChanged += new EventHandler(this.TabCtrl_SelectedIndexChanged);
            //
            // tab_main
            //
            this.tab_main.Controls.Add(this.gb1);
            this.tab_main.Controls.Add(this.btn_logikal);
            this.tab_main.Location = new Point(4, 22);
            this.tab_main.Name = "tab_main";
            this.tab_main.Padding = new Padding(3);
            this.tab_main.Size = new Size(405, 455);
            this.tab_main.TabIndex = 0;
            this.tab_main.Text = "Eigenschaften";
            this.tab_main.UseVisualStyleBackColor = true;
            //
            // gb1
            //
            this.gb1.Controls.Add(this.status_Cb);
            this.gb1.Controls.Add(this.lot_Cb);
            this.gb1.Controls.Add(this.nbrLbl);
            this.gb1.Controls.Add(this.posLbl);
            this.gb1.Controls.Add(this.tagLbl);
            this.gb1.Controls.Add(this.statusLbl);
            this.gb1.Controls.Add(this.losLbl);
            this.gb1.Controls.Add(this.lbl_nbr);
            this.gb1.Controls.Add(this.lbl_nbr_txt);
            this.gb1.Controls.Add(this.tb_nbr);
            this.gb1.Controls.Add(this.tb_position);
            this.gb1.Controls.Add(this.lbl_position);
            this.gb1.Controls.Add(this.tb_tag);
            this.gb1.Controls.Add(this.lbl_tag);
            this.gb1.Controls.Add(this.lbl_subtype);
            this.gb1.Controls.Add(this.lot_label_lbl);
            this.gb1.Controls.Add(this.project_label_lbl);
            this.gb1.Controls.Add(this.lbl_msg);
            this.gb1.Controls.Add(this.lot_lbl);
            this.gb1.Controls.Add(this.pb_error);
            this.gb1.Controls.Add(this.lbl_dim);
            this.gb1.Controls.Add(this.project_lbl);
            this.gb1.Controls.Add(this.lbl11);
            this.gb1.Controls.Add(this.lbl_serie);
            this.gb1.Controls.Add(this.lbl10);
            this.gb1.Controls.Add(this.lot_txt);
            this.gb1.Controls.Add(this.lbl_view);
            this.gb1.Controls.Add(this.lbl7);
            this.gb1.Controls.Add(this.project_txt);
            this.gb1.Controls.Add(this.tb_label);
            this.gb1.Controls.Add(this.btn_label_edit);
            this.gb1.Controls.Add(this.cb_country);
            this.gb1.Controls.Add(this.lbl12);
            this.gb1.Location = new Point(14, 6);
            this.gb1.Name = "gb1";
            this.gb1.Size = new Size(385, 401);
            this.gb1.TabIndex = 28;
            this.gb1.TabStop = false;
            this.gb1.Text = "Eigenschaften";
            //
            // status_Cb
            //
            this.status_Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.status_Cb.FormattingEnabled = true;
            this.status_Cb.Location = new Point(134, 231);
            this.status_Cb.Name = "status_Cb";
            this.status_Cb.Size = new Size(170, 21);
            this.status_Cb.TabIndex = 47;
            this.status_Cb.Tag = "";
            this.status_Cb.SelectedIndexChanged += new EventHandler(this.status_Cb_SelectedIndexChanged);
            //
            // lot_Cb
            //
            this.lot_Cb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lot_Cb.FormattingEnabled = true;
            this.lot_Cb.Location = new Point(134, 204);
            this.lot_Cb.Name = "lot_Cb";
            this.lot_Cb.Size = new Size(170, 21);
            this.lot_Cb.TabIndex = 46;
            this.lot_Cb.Tag = "";
            this.lot_Cb.SelectedIndexChanged += new EventHandler(this.lot_Cb_SelectedIndexChanged);
            //
            // nbrLbl
            //
            this.nbrLbl.AutoSize = true;
            this.nbrLbl.Location = new Point(131, 181);
            this.nbrLbl.Name = "nbrLbl";
            this.nbrLbl.Size = new Size(22, 13);
            this.nbrLbl.TabIndex = 45;
            this.nbrLbl.Tag = "";
            this.nbrLbl.Text = "nbr";
            //
            // posLbl
            //
            this.posLbl.AutoSize = true;
            this.posLbl.Location = new Point(131, 155);
            this.posLbl.Name = "posLbl";
            this.posLbl.Size = new Size(24, 13);
            this.posLbl.TabIndex = 44;
            this.posLbl.Tag = "";
            this.posLbl.Text = "pos";
            //
            // tagLbl
            //
            this.tagLbl.AutoSize = true;
            this.tagLbl.Location = new Point(131, 129);
            this.tagLbl.Name = "tagLbl";
            this.tagLbl.Size = new Size(22, 13);
            this.tagLbl.TabIndex = 43;
            this.tagLbl.Tag = "";
            this.tagLbl.Text = "tag";
            //
            // statusLbl
            //
            this.statusLbl.AutoSize = true;
            this.statusLbl.Location = new Point(23, 234);
            this.statusLbl.Name = "statusLbl";
            this.statusLbl.Size = new Size(37, 13);
            this.statusLbl.TabIndex = 41;
            this.statusLbl.Tag = "";
            this.statusLbl.Text = "Status";
            //
            // losLbl
            //
            this.losLbl.AutoSize = true;
            this.losLbl.Location = new Point(23, 207);
            this.losLbl.Name = "losLbl";
            this.losLbl.Size = new Size(24, 13);
            this.losLbl.TabIndex = 38;
            this.losLbl.Tag = "";
            this.losLbl.Text = "Los";
            //
            // lbl_nbr
            //
            this.lbl_nbr.AutoSize = true;
            this.lbl_nbr.Location = new Point(23, 181);
            this.lbl_nbr.Name = "lbl_nbr";
            this.lbl_nbr.Size = new Size(39, 13);
            this.lbl_nbr.TabIndex = 37;
            this.lbl_nbr.Tag = "";
            this.lbl_nbr.Text = "Anzahl";
            //
            // lbl_nbr_txt
            //
            this.lbl_nbr_txt.AutoSize = true;
            this.lbl_nbr_txt.Location = new Point(256, 181);
            this.lbl_nbr_txt.Name = "lbl_nbr_txt";
            this.lbl_nbr_txt.Size = new Size(41, 13);
            this.lbl_nbr_txt.TabIndex = 36;
            this.lbl_nbr_txt.Tag = "";
            this.lbl_nbr_txt.Text = "gesamt";
            //
            // tb_nbr
            //
            this.tb_nbr.Location = new Point(134, 178);
            this.tb_nbr.Name = "tb_nbr";
            this.tb_nbr.Size = new Size(114, 20);
            this.tb_nbr.TabIndex = 35;
            this.tb_nbr.Validating += new CancelEventHandler(this.tb_nbr_Validating);
            //
            // tb_position
            //
            this.tb_position.Location = new Point(134, 152);
            this.tb_position.Name = "tb_position";
            this.tb_position.Size = new Size(114, 20);
            this.tb_position.TabIndex = 34;
            this.tb_position.Validating += new CancelEventHandler(this.tb_position_Validating);
            //
            // lbl_position
            //
            this.lbl_position.AutoSize = true;
            this.lbl_position.Location = new Point(23, 155);
            this.lbl_position.Name = "lbl_position";
            this.lbl_position.Size = new Size(44, 13);
            this.lbl_position.TabIndex = 33;
            this.lbl_position.Tag = "";
            this.lbl_position.Text = "Position";
            //
            // tb_tag
            //
            this.tb_tag.Location = new Point(134, 126);
            this.tb_tag.Name = "tb_tag";
            this.tb_tag.Size = new Size(114, 20);
            this.tb_tag.TabIndex = 32;
            //
            // lbl_tag
            //
            this.lbl_tag.AutoSize = true;
            this.lbl_tag.Location = new Point(23, 129);
            this.lbl_tag.Name = "lbl_tag";
            this.lbl_tag.Size = new Size(78, 13);
            this.lbl_tag.TabIndex = 31;
            this.lbl_tag.Tag = "";
            this.lbl_tag.Text = "Kennung (Tag)";
            //
            // lbl_subtype
            //
            this.lbl_subtype.AutoSize = true;
            this.lbl_subtype.Location = new Point(131, 25);
            this.lbl_subtype.Name = "lbl_subtype";
            this.lbl_subtype.Size = new Size(44, 13);
            this.lbl_subtype.TabIndex = 29;
            this.lbl_subtype.Tag = "";
            this.lbl_subtype.Text = "subtype";
            //
            // lot_label_lbl
            //
            this.lot_label_lbl.BackColor = SystemColors.Window;
            this.lot_label_lbl.BorderStyle = BorderStyle.None;
            this.lot_label_lbl.Location = new Point(259, 103);
            this.lot_label_lbl.Name = "lot_label_lbl";
            this.lot_label_lbl.ReadOnly = true;
            this.lot_label_lbl.Size = new Size(120, 13);
            this.lot_label_lbl.TabIndex = 7;
            this.lot_label_lbl.Tag = "";
            this.lot_label_lbl.Text = "lot_label";
            //
            // project_label_lbl
            //
            this.project_label_lbl.BackColor = SystemColors.Window;
            this.project_label_lbl.BorderStyle = BorderStyle.None;
            this.project_label_lbl.Location = new Point(259, 77);
            this.project_label_lbl.Name = "project_label_lbl";
            this.project_label_lbl.ReadOnly = true;
            this.project_label_lbl.Size = new Size(120, 13);
            this.project_label_lbl.TabIndex = 2;
            this.project_label_lbl.Tag = "";
            this.project_label_lbl.Text = "project_label";
            //
            // lbl_msg
            //
            this.lbl_msg.AutoSize = true;
            this.lbl_msg.Location = new Point(51, 372);
            this.lbl_msg.Name = "lbl_msg";
            this.lbl_msg.Size = new Size(28, 13);
            this.lbl_msg.TabIndex = 26;
            this.lbl_msg.Tag = "";
            this.lbl_msg.Text = "error";
            //
            // lot_lbl
            //
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new Point(131, 103);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new Size(18, 13);
            this.lot_lbl.TabIndex = 6;
            this.lot_lbl.Tag = "";
            this.lot_lbl.Text = "lot";
            //
            // pb_error
            //
            this.pb_error.BackColor = Color.Transparent;
            this.pb_error.Image = Properties.Resources.Attention;
            this.pb_error.Location = new Point(28, 372);
            this.pb_error.Name = "pb_error";
            this.pb_error.Size = new Size(14, 14);
            this.pb_error.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pb_error.TabIndex = 25;
            this.pb_error.TabStop = false;
            //
            // lbl_dim
            //
            this.lbl_dim.AutoSize = true;
            this.lbl_dim.Location = new Point(134, 286);
            this.lbl_dim.Name = "lbl_dim";
            this.lbl_dim.Size = new Size(24, 13);
            this.lbl_dim.TabIndex = 9;
            this.lbl_dim.Tag = "";
            this.lbl_dim.Text = "bxh";
            //
            // project_lbl
            //
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new Point(131, 77);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new Size(39, 13);
            this.project_lbl.TabIndex = 1;
            this.project_lbl.Tag = "";
            this.project_lbl.Text = "project";
            //
            // lbl11
            //
            this.lbl11.AutoSize = true;
            this.lbl11.Location = new Point(23, 286);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new Size(46, 13);
            this.lbl11.TabIndex = 8;
            this.lbl11.Tag = "";
            this.lbl11.Text = "Abmaße";
            //
            // lbl_serie
            //
            this.lbl_serie.AutoSize = true;
            this.lbl_serie.Location = new Point(134, 260);
            this.lbl_serie.Name = "lbl_serie";
            this.lbl_serie.Size = new Size(29, 13);
            this.lbl_serie.TabIndex = 7;
            this.lbl_serie.Tag = "";
            this.lbl_serie.Text = "serie";
            //
            // lbl10
            //
            this.lbl10.AutoSize = true;
            this.lbl10.Location = new Point(23, 260);
            this.lbl10.Name = "lbl10";
            this.lbl10.Size = new Size(31, 13);
            this.lbl10.TabIndex = 6;
            this.lbl10.Tag = "";
            this.lbl10.Text = "Serie";
            //
            // lot_txt
            //
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new Point(23, 103);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new Size(79, 13);
            this.lot_txt.TabIndex = 5;
            this.lot_txt.Tag = "";
            this.lot_txt.Text = "Teilauftrag/Los";
            //
            // lbl_view
            //
            this.lbl_view.AutoSize = true;
            this.lbl_view.Location = new Point(131, 51);
            this.lbl_view.Name = "lbl_view";
            this.lbl_view.Size = new Size(68, 13);
            this.lbl_view.TabIndex = 1;
            this.lbl_view.Tag = "";
            this.lbl_view.Text = "Innenansicht";
            //
            // lbl7
            //
            this.lbl7.AutoSize = true;
            this.lbl7.Location = new Point(20, 51);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new Size(42, 13);
            this.lbl7.TabIndex = 0;
            this.lbl7.Tag = "";
            this.lbl7.Text = "Ansicht";
            //
            // project_txt
            //
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new Point(23, 77);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new Size(41, 13);
            this.project_txt.TabIndex = 0;
            this.project_txt.Tag = "";
            this.project_txt.Text = "Auftrag";
            //
            // tb_label
            //
            this.tb_label.Location = new Point(134, 336);
            this.tb_label.Name = "tb_label";
            this.tb_label.Size = new Size(170, 20);
            this.tb_label.TabIndex = 13;
            this.tb_label.Validating += new CancelEventHandler(this.tb_label_Validating);
            //
            // btn_label_edit
            //
            this.btn_label_edit.Location = new Point(310, 308);
            this.btn_label_edit.Name = "btn_label_edit";
            this.btn_label_edit.Size = new Size(36, 23);
            this.btn_label_edit.TabIndex = 12;
            this.btn_label_edit.Tag = "";
            this.btn_label_edit.Text = "...";
            this.btn_label_edit.UseVisualStyleBackColor = true;
            this.btn_label_edit.Click += new EventHandler(this.btn_label_edit_Click);
            //
            // cb_country
            //
            this.cb_country.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_country.FormattingEnabled = true;
            this.cb_country.Location = new Point(134, 309);
            this.cb_country.Name = "cb_country";
            this.cb_country.Size = new Size(170, 21);
            this.cb_country.TabIndex = 11;
            this.cb_country.Tag = "";
            this.cb_country.SelectedIndexChanged += new EventHandler(this.cb_country_SelectedIndexChanged);
            //
            // lbl12
            //
            this.lbl12.AutoSize = true;
            this.lbl12.Location = new Point(23, 312);
            this.lbl12.Name = "lbl12";
            this.lbl12.Size = new Size(69, 13);
            this.lbl12.TabIndex = 10;
            this.lbl12.Tag = "";
            this.lbl12.Text = "Bezeichnung";
            //
            // btn_logikal
            //
            this.btn_logikal.Location = new Point(14, 413);
            this.btn_logikal.Name = "btn_logikal";
            this.btn_logikal.Size = new Size(387, 23);
            this.btn_logikal.TabIndex = 24;
            this.btn_logikal.Text = "Logikal...";
            this.btn_logikal.UseVisualStyleBackColor = true;
            this.btn_logikal.Click += new EventHandler(this.btn_logikal_Click);
            //
            // tab_setting
            //
            this.tab_setting.Controls.Add(this.athLogiElemSettingCtrl1);
            this.tab_setting.Location = new Point(4, 22);
            this.tab_setting.Name = "tab_setting";
            this.tab_setting.Padding = new Padding(3);
            this.tab_setting.Size = new Size(405, 455);
            this.tab_setting.TabIndex = 1;
            this.tab_setting.Text = "Einstellungen";
            this.tab_setting.UseVisualStyleBackColor = true;
            //
            // athLogiElemSettingCtrl1
            //
            this.athLogiElemSettingCtrl1.Location = new Point(6, 6);
            this.athLogiElemSettingCtrl1.Name = "athLogiElemSettingCtrl1";
            this.athLogiElemSettingCtrl1.Size = new Size(399, 516);
            this.athLogiElemSettingCtrl1.TabIndex = 0;
            //
            // tab_panel
            //
            this.tab_panel.Controls.Add(this.dp_panel_img);
            this.tab_panel.Controls.Add(this.btn_edit);
            this.tab_panel.Controls.Add(this.chk_is_attach);
            this.tab_panel.Controls.Add(this.lb_panel_lst);
            this.tab_panel.Location = new Point(4, 22);
            this.tab_panel.Name = "tab_panel";
            this.tab_panel.Padding = new Padding(3);
            this.tab_panel.Size = new Size(405, 455);
            this.tab_panel.TabIndex = 2;
            this.tab_panel.Text = "Füllungen";
            this.tab_panel.UseVisualStyleBackColor = true;
            //
            // dp_panel_img
            //
            ((Control)this.dp_panel_img).BackColor = SystemColors.Control;
            ((Control)this.dp_panel_img).Cursor = Cursors.Default;
            ((Control)this.dp_panel_img).Location = new Point(22, 195);
            ((Control)this.dp_panel_img).Name = "dp_panel_img";
            ((Control)this.dp_panel_img).Size = new Size(360, 94);
            ((PictureBox)this.dp_panel_img).TabIndex = 28;
            ((PictureBox)this.dp_panel_img).TabStop = false;
            //
            // btn_edit
            //
            this.btn_edit.Location = new Point(347, 155);
            this.btn_edit.Name = "btn_edit";
            this.btn_edit.Size = new Size(36, 23);
            this.btn_edit.TabIndex = 2;
            this.btn_edit.Tag = "";
            this.btn_edit.Text = "...";
            this.btn_edit.UseVisualStyleBackColor = true;
            this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
            //
            // chk_is_attach
            //
            this.chk_is_attach.AutoSize = true;
            this.chk_is_attach.Location = new Point(18, 159);
            this.chk_is_attach.Name = "chk_is_attach";
            this.chk_is_attach.Size = new Size(110, 17);
            this.chk_is_attach.TabIndex = 1;
            this.chk_is_attach.Text = "ATHENA- Füllung";
            this.chk_is_attach.UseVisualStyleBackColor = true;
            this.chk_is_attach.CheckedChanged += new EventHandler(this.chk_is_attach_CheckedChanged);
            //
            // lb_panel_lst
            //
            this.lb_panel_lst.FormattingEnabled = true;
            this.lb_panel_lst.Location = new Point(18, 15);
            this.lb_panel_lst.Name = "lb_panel_lst";
            this.lb_panel_lst.Size = new Size(365, 134);
            this.lb_panel_lst.TabIndex = 0;
            this.lb_panel_lst.SelectedIndexChanged += new EventHandler(this.lb_panel_lst_SelectedIndexChanged);
            //
            // tab_admin
            //
            this.tab_admin.Controls.Add(this.btn_preset_rem);
            this.tab_admin.Controls.Add(this.btn_preset);
            this.tab_admin.Controls.Add(this.btn_object);
            this.tab_admin.Location = new Point(4, 22);
            this.tab_admin.Name = "tab_admin";
            this.tab_admin.Padding = new Padding(3);
            this.tab_admin.Size = new Size(405, 455);
            this.tab_admin.TabIndex = 3;
            this.tab_admin.Text = "Verwaltung";
            this.tab_admin.UseVisualStyleBackColor = true;
            //
            // btn_preset_rem
            //
            this.btn_preset_rem.Location = new Point(270, 209);
            this.btn_preset_rem.Name = "btn_preset_rem";
            this.btn_preset_rem.Size = new Size(120, 23);
            this.btn_preset_rem.TabIndex = 13;
            this.btn_preset_rem.Tag = "";
            this.btn_preset_rem.Text = "Vorgabe entfernen";
            this.btn_preset_rem.UseVisualStyleBackColor = true;
            this.btn_preset_rem.Click += new EventHandler(this.btn_preset_rem_Click);
            //
            // btn_preset
            //
            this.btn_preset.Location = new Point(270, 180);
            this.btn_preset.Name = "btn_preset";
            this.btn_preset.Size = new Size(120, 23);
            this.btn_preset.TabIndex = 12;
            this.btn_preset.Tag = "";
            this.btn_preset.Text = "Als Vorgabe";
            this.btn_preset.UseVisualStyleBackColor = true;
            this.btn_preset.Click += new EventHandler(this.btn_preset_Click);
            //
            // btn_object
            //
            this.btn_object.Location = new Point(270, 151);
            this.btn_object.Name = "btn_object";
            this.btn_object.Size = new Size(120, 23);
            this.btn_object.TabIndex = 11;
            this.btn_object.Tag = "";
            this.btn_object.Text = "Objekt <";
            this.btn_object.UseVisualStyleBackColor = true;
            this.btn_object.Click += new EventHandler(this.btn_object_Click);
            //
            // dp_img
            //
            ((Control)this.dp_img).Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)this.dp_img).BackColor = SystemColors.Control;
            ((Control)this.dp_img).Cursor = Cursors.Default;
            ((Control)this.dp_img).Location = new Point(14, 31);
            ((Control)this.dp_img).MinimumSize = new Size(385, 430);
            ((Control)this.dp_img).Name = "dp_img";
            ((Control)this.dp_img).Size = new Size(385, 459);
            ((PictureBox)this.dp_img).TabIndex = 47;
            ((PictureBox)this.dp_img).TabStop = false;
            ((Control)this.dp_img).MouseDown += new MouseEventHandler(this.dp_img_MouseDown);
            //
            // LogiElemDlg_Elevation
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(823, 529);
            this.Controls.Add(this.TabCtrl);
            this.Controls.Add(this.dp_img);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(839, 567);
            this.Name = "LogiElemDlg_Elevation";
            this.Text = "Logikal - Element";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.dp_img, 0);
            this.Controls.SetChildIndex(this.TabCtrl, 0);
            this.panel4.ResumeLayout(false);
            this.TabCtrl.ResumeLayout(false);
            this.tab_main.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((ISupportInitialize)this.pb_error).EndInit();
            this.tab_setting.ResumeLayout(false);
            this.tab_panel.ResumeLayout(false);
            this.tab_panel.PerformLayout();
            ((ISupportInitialize)this.dp_panel_img).EndInit();
            this.tab_admin.ResumeLayout(false);
            ((ISupportInitialize)this.dp_img).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
