/*
 * Runs a WinForms dialog that edits pipe settings, all held in one AttributeMgr keyed "PIPE". Each
 * handler writes one value (VIEW, DRAW, AXIS, STACK, DN, LID, ORDER, FROMLEN or MODE) into
 * _pipeData. It then calls defaults0 and either detailsDefaults or adminDefaults. Those read the
 * values back, replace out-of-range ones with defaults and repaint the labels, lists and enabled
 * states. The refresh methods set m_defaults_is_running while they run, so the change events
 * raised by their own control updates return at once instead of recursing. The Details tab shows
 * the released entries of the selected tree leaf; the Admin tab saves, restores, presets and
 * resets the edited object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNorSharp.Properties;
using Ath_Net;
using NetBase.Views.Controls;
using NetBase;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Pipe dialog on CplForm. The constructor only builds the controls; the tree, localized texts
    /// and first values are filled in by DlgInit.
    /// </summary>
    public class PipeDlg : CplForm
    {
        private System.ComponentModel.IContainer components = null;
        private CplDisplayImage imgDp;
        private System.Windows.Forms.CheckBox axisChk;
        private System.Windows.Forms.RadioButton view32Btn;
        private System.Windows.Forms.RadioButton view2Btn;
        private System.Windows.Forms.RadioButton view34Btn;
        private System.Windows.Forms.RadioButton view3Btn;
        private System.Windows.Forms.RadioButton view33Btn;
        private System.Windows.Forms.RadioButton view0Btn;
        private System.Windows.Forms.RadioButton view1Btn;
        private System.Windows.Forms.TabPage detailsTab;
        private System.Windows.Forms.ListBox objLb;
        private CFGTreeControl grpTv;
        private System.Windows.Forms.TabPage adminTab;
        private System.Windows.Forms.Button presetRemBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.Label fLbl;
        private CplNameLabel nameLbl;
        private System.Windows.Forms.Label order2Lbl;
        private System.Windows.Forms.Label labelLbl;
        private CplProdSysLabel folderLbl;
        private System.Windows.Forms.Label oLbl;
        private System.Windows.Forms.Label lLbl;
        private System.Windows.Forms.Label nLbl;
        private System.Windows.Forms.Button presetBtn;
        private System.Windows.Forms.Button objectBtn;
        private System.Windows.Forms.Button saveBtn;
        private System.Windows.Forms.Button restoreBtn;
        private System.Windows.Forms.TabControl TabCtrl;
        private System.Windows.Forms.CheckBox loptChk;
        private System.Windows.Forms.Label lenLbl;
        private System.Windows.Forms.Label wUnitLbl;
        private System.Windows.Forms.Button orderDefBtn;
        private System.Windows.Forms.Label orderLbl;
        private System.Windows.Forms.Label weightLbl;
        private System.Windows.Forms.Label matLbl;
        private System.Windows.Forms.Label grpRemLbl;
        private System.Windows.Forms.Label wLabelLbl;
        private System.Windows.Forms.Label mLbl;
        private System.Windows.Forms.ComboBox lenCb;
        private CplHatchButton hatchBtn;
        private CplTxtgenButton txtgenBtn;
        private CplLayerButton layerBtn;
        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.RadioButton hatchedRadio;
        private System.Windows.Forms.RadioButton sectRadio;
        private System.Windows.Forms.RadioButton hideRadio;
        private CplScrollLabel obj_label;
        private AthFavoritCtrl athFavoritCtrl1;

        /// <summary>
        /// The only store of dialog state, read and written by key. gen_from_cfg(false) turns it
        /// into the DataItem passed to labels, the order lookup and the preview.
        /// </summary>
        AttributeMgr _pipeData = new AttributeMgr("PIPE");

        public PipeDlg()
        {
            InitializeComponent();

            // Marked as initialized only after InitializeComponent has created every control.
            m_isInitialized = true;
        }

        /// <summary>
        /// Dialogbox initializations
        /// </summary>
        public override void DlgInit()
        {

            // The title comes from a message key with a German fallback text, the same
            // key-plus-fallback pair used by every resource and tooltip entry below.
            setFormText("ATH_DCL_HLBZ_203", "Rohrleitung");

            m_helpTopic = "~_PIPE";
            m_bez = "PIPE";

            setRscMAP();
            setTooltipMAP();

            // The tree must exist before defaults0 and detailsDefaults run, because both select a
            // node in it through setTreeNode and then read SelectedNode.
            grpTv.createTree(null, new String[] { "*ATH_PIPE*" });

            // The shared controls are filled first, then the Details tab, which is the tab
            // selected at start (TabCtrl.SelectedIndex is 0).
            defaults0();
            detailsDefaults();
        }

        /// <summary>
        /// Each entry pairs a control name with a message key and a fallback text. The final
        /// upd("RSC") applies the whole map to this.Controls, overriding the designer texts.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(axisChk.Name, "ATH_DCL_HLBZ_232", "Achsen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_HLBZ_122", "Darstellung"));
            RSC_MAP.Add(new CtrlResourceItem(hideRadio.Name, "ATH_DCL_HLBZ_218", "Verdeckt"));
            RSC_MAP.Add(new CtrlResourceItem(sectRadio.Name, "ATH_DCL_HLBZ_229", "Schnitt"));
            RSC_MAP.Add(new CtrlResourceItem(hatchedRadio.Name, "ATH_DCL_HLBZ_220", "Schraffiert"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            RSC_MAP.Add(new CtrlResourceItem(detailsTab.Name, "ATH_DCL_HLBZ_134", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(wLabelLbl.Name, "ATH_PIPE_007", "Gewicht"));
            RSC_MAP.Add(new CtrlResourceItem(wUnitLbl.Name, "ATH_PIPE_008", "kg/Stck"));
            RSC_MAP.Add(new CtrlResourceItem(orderDefBtn.Name, "ATH_DCL_HLBZ_212", "Artikel..."));
            RSC_MAP.Add(new CtrlResourceItem(lenLbl.Name, "ATH_DCL_HLBZ_211", "Länge"));
            RSC_MAP.Add(new CtrlResourceItem(loptChk.Name, "ATH_PIPE_009", "Von Länge"));

            RSC_MAP.Add(new CtrlResourceItem(adminTab.Name, "ATH_DCL_BGR_073", "Verwaltung"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_PIPE_012", "Eigenschaften"));
            RSC_MAP.Add(new CtrlResourceItem(nLbl.Name, "ATH_DCL_BLCH_158", "Name"));
            RSC_MAP.Add(new CtrlResourceItem(fLbl.Name, "ATH_PIPE_013", "Ordner"));
            RSC_MAP.Add(new CtrlResourceItem(lLbl.Name, "ATH_DCL_BGR_007", "Bezeichnung"));
            RSC_MAP.Add(new CtrlResourceItem(oLbl.Name, "ATH_DCL_BGR_008", "Artikel"));
            RSC_MAP.Add(new CtrlResourceItem(restoreBtn.Name, "ATH_DCL_BGR_003", "Holen"));
            RSC_MAP.Add(new CtrlResourceItem(saveBtn.Name, "ATH_DCL_BGR_004", "Speichern"));
            RSC_MAP.Add(new CtrlResourceItem(objectBtn.Name, "ATH_PIPE_010\\ <", "Objekt <"));
            RSC_MAP.Add(new CtrlResourceItem(presetBtn.Name, "ATH_PIPE_011", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_PIPE_307", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DCL_BLCH_156", "Reset"));


            upd("RSC",this.Controls);
        }

        /// <summary>
        /// Only the seven view buttons get tooltips; upd("TT") applies them the same way the
        /// resource map is applied.
        /// </summary>
        private void setTooltipMAP()
        {
            TT_MAP.Add(new CtrlResourceItem(view1Btn.Name, "ATH_MFC_VIEW_001", "2D Draufsicht"));
            TT_MAP.Add(new CtrlResourceItem(view33Btn.Name, "ATH_MFC_VIEW_002", "2D Untersicht"));
            TT_MAP.Add(new CtrlResourceItem(view0Btn.Name, "ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
            TT_MAP.Add(new CtrlResourceItem(view32Btn.Name, "ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
            TT_MAP.Add(new CtrlResourceItem(view2Btn.Name, "ATH_MFC_VIEW_005", "2D Vorderansicht"));
            TT_MAP.Add(new CtrlResourceItem(view34Btn.Name, "ATH_MFC_VIEW_006", "2D Rückansicht"));
            TT_MAP.Add(new CtrlResourceItem(view3Btn.Name, "ATH_MFC_VIEW_007", "3D Volumenkörper"));
           
            upd("TT", this.Controls);
        }

        /// <summary>
        /// Stores view 1 and refreshes both levels. detailsDefaults accepts 0, 32, 1, 33, 2, 34 and
        /// 3 and writes the result back, while defaults0 only checks its own local copy against 0,
        /// 1 and 2.
        /// </summary>
        private void view1Btn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _pipeData.att_set("VIEW", 1);
            defaults0();
            detailsDefaults();
        }

        /// <summary>
        /// Wired to CheckedChanged rather than Click, so it runs on any change of the checked state
        /// that happens outside a refresh. Example: VIEW 33 passes detailsDefaults unchanged and is
        /// stored again.
        /// </summary>
        private void view33Btn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _pipeData.att_set("VIEW", 33);
            defaults0();
            detailsDefaults();
        }

        /// <summary>
        /// Stores 1 for checked and 0 for unchecked. Only defaults0 reruns, since the axis flag
        /// appears only in the shared panel.
        /// </summary>
        private void axisChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            int axis = 1;
            _pipeData.att_get("AXIS", ref axis);
            axis = (axisChk.Checked) ? 1 : 0;
            _pipeData.att_set("AXIS", axis);
            defaults0();
        }

        /// <summary>
        /// If the layer dialog returns true, a preview request is built from the current settings.
        /// The generated data goes under the key path {"1","GEN"} and the view under VIEW, where
        /// the view falls back to 1 if the generated data has no VIEW.
        /// </summary>
        private void layerBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (layerBtn.openDlg("PIPE")) {
                DataItem obj_data = _pipeData.gen_from_cfg(false);
                int viewInt = 1;
                obj_data.get("VIEW", ref viewInt);
				
				DataItem gen = new DataItem();
                gen.set(new object[]{"1","GEN"},_pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set("VIEW",viewInt);
                image(gen,parm);
				
            }
        }

        /// <summary>
        /// Same flow as the layer button: the preview is rebuilt only when the hatch dialog returns
        /// true.
        /// </summary>
        private void hatchBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (hatchBtn.openDlg("PIPE")) {
                DataItem obj_data = _pipeData.gen_from_cfg(false);
                int viewInt = 1;
                obj_data.get("VIEW", ref viewInt);
				
				DataItem gen = new DataItem();
                gen.set(new object[]{"1","GEN"},_pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set("VIEW",viewInt);
                image(gen,parm);
				
            }
        }

        /// <summary>
        /// Opens the text settings for "PIPE"; its result does not trigger a refresh or a preview.
        /// </summary>
        private void txtgenBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            txtgenBtn.openDlg("PIPE");
        }

        /// <summary>
        /// The draw codes are V for hideRadio, K for sectRadio and H for hatchedRadio. Both refresh
        /// methods treat any other stored value as K.
        /// </summary>
        private void hideRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _pipeData.att_set("DRAW", "V");
            detailsDefaults();
        }

        private void sectRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _pipeData.att_set("DRAW", "K");
            detailsDefaults();
        }

        private void hatchedRadio_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _pipeData.att_set("DRAW", "H");
            detailsDefaults();
        }

        /// <summary>
        /// MODE records the active tab so the favourite restore handler later knows which tab
        /// refresh to run. Tabs other than these two change nothing.
        /// </summary>
        private void TabCtrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (TabCtrl.SelectedTab == detailsTab) {
                _pipeData.att_set("MODE", "DETAILS");
                defaults0();
                detailsDefaults();
            } else if (TabCtrl.SelectedTab == adminTab) {
                _pipeData.att_set("MODE", "ADMIN");
                defaults0();
                adminDefaults();
            }
        }

        /// <summary>
        /// Refreshes the controls outside the tabs: the tree selection, the draw radios, the axis
        /// box, the header label and the leaf-only buttons. The edited object's data file is opened
        /// only when Main.editObj reports one, and it is closed before the guard flag is cleared.
        /// </summary>
        private void defaults0()
        {
            m_defaults_is_running = true;

            string mode = "";
            _pipeData.att_get("MODE", ref mode);

            Ename t_ename = new Ename();
            DtaFilePointer dta_file_p = new DtaFilePointer();
            // With no edited object, dta_file_p stays a freshly constructed pointer, and that
            // pointer is still handed to close at the end.
            if (Main.editObj(ref t_ename, "PIPE")) {
                dta_file_p = DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, t_ename);
            }

            // A VIEW outside 0, 1 and 2 becomes 0 here. For example, 33 becomes 0, but only in
            // this local; nothing is written back.
            int viewInt = -1;
            _pipeData.att_get("VIEW", ref viewInt);
            if (!CplArray.Contains(new int[] { 0, 1, 2 }, viewInt)) {
                viewInt = 0;
            }

            string draw = "";
            _pipeData.att_get("DRAW", ref draw);
            if (!CplArray.Contains(new string[] { "V", "K", "H" }, draw)) {
                draw = "K";
            }

            // { "POLO" } is the starting value handed to att_get for STACK. setTreeNode then
            // selects the node along that path.
            String[] stack = new String[] { "POLO" };
            _pipeData.att_get("STACK", ref stack);
            grpTv.setTreeNode(stack);

            // isGroup is true only when a node is selected and that node has no children, that is,
            // when a leaf is selected. The layer, hatch and text buttons and the favourite save
            // follow it.
            bool isGroup = false;
            if (grpTv.SelectedNode != null)
            {
                isGroup = grpTv.SelectedNode.FirstNode == null;
            }

            int axis = 1;
            _pipeData.att_get("AXIS", ref axis);

            // set defaults visual
            obj_label.Text = Main.objLabelHeader(_pipeData.gen_from_cfg(false));

            hideRadio.Checked = draw == "V";
            sectRadio.Checked = draw == "K";
            hatchedRadio.Checked = draw == "H";
            axisChk.Checked = (axis == 1) ? true : false;

            // These five view buttons are always disabled here. Of the seven view buttons, only
            // view1Btn and view33Btn are ever enabled again, by the tab refreshes.
            view0Btn.Enabled = view32Btn.Enabled = view2Btn.Enabled = view34Btn.Enabled = view3Btn.Enabled = false;
            layerBtn.Enabled = hatchBtn.Enabled = txtgenBtn.Enabled = isGroup;

            athFavoritCtrl1.SaveBtn.Enabled = isGroup;


            DtaFilePointer.close(ref dta_file_p);

            m_defaults_is_running = false;
        }


        /// <summary>
        /// Clear the preview image
        /// </summary>
        private void image(DataItem obj, DataItem parm) {
            imgDp.gdx().clear();
            imgDp.zoomExtents();
        }

        private void grpTv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_defaults_is_running) return;

            // STACK receives the full path from the root to the chosen node. detailsDefaults then
            // reselects that node from STACK and rebuilds the entry list for it.
            String[] path = grpTv.getPath(grpTv.SelectedNode);
            _pipeData.att_set("STACK", path);
            String dn="";
            _pipeData.att_get("DN", ref dn);
            dnSearch(path, dn);
            // when some group is selected force the upper list update
            detailsDefaults();
        }

        private void orderDefBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            // An empty choice from the order menu is stored as null rather than an empty string,
            // while the label still shows the raw result.
            String order = Ath.objOrderMenu(_pipeData.gen_from_cfg(false));
            _pipeData.att_set("ORDER", (order.Length > 0) ? order : null);
            // set default data
            orderLbl.Text = order;

            // set default visual
            obj_label.Text = Main.objLabelHeader(_pipeData.gen_from_cfg(false));
        }

        /// <summary>
        /// Rebuilds the entry list for the stored STACK with objLst, the same call detailsDefaults
        /// uses to fill objLb, so list index and entry key line up. Example: if the list holds 3
        /// entries and the index is 5, DN becomes "", and detailsDefaults then falls back to the
        /// first entry.
        /// </summary>
        private void objLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            String[] path = new String[] { "POLO" }, obj_list;
            _pipeData.att_get("STACK", ref path);
            grpTv.setTreeNode(path);
            
            bool isGroup = false;
            if (grpTv.SelectedNode != null)
            {
                isGroup = grpTv.SelectedNode.FirstNode == null;
            }
            if (isGroup) {

                String dn="";
                obj_list = objLst(path);
                int idx = objLb.SelectedIndex;
                // No selection (-1) is treated as the first row.
                if (idx == -1) {
                    idx = 0;
                }
                if (obj_list.Length > 0 && obj_list.Length > idx) {
                    dn = obj_list[idx];
                }
                _pipeData.att_set("DN", dn);
                detailsDefaults();
            }

        }

        /// <summary>
        /// Maps the combo index back to a length key. The keys of the entry's LL node come in the
        /// same order detailsDefaults used to fill the combo, and the stored LID falls back to the
        /// first key when missing.
        /// </summary>
        private void lenCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            String[] path = new String[0];
            _pipeData.att_get("STACK", ref path);
            String dn = "";
            _pipeData.att_get("DN", ref dn);
            // The path here ends at the selected entry, the same as the lookup in
            // detailsDefaults.
            DataItem pipe_p =Main.pipeGet( CFG.PathAsStrArr(path, dn, ""));
            DataItem len_p = pipe_p.get("LL");

            Object[] len_list = new Object[0];
            String len_selected="";
            if (len_p != null)
            {
                len_p.getKeyList(ref len_list);
                _pipeData.att_get("LID", ref len_selected);
                if (len_list.Length > 0 && !CplArray.Contains<Object>(len_list, len_selected)) {
                    len_selected = (String)len_list[0];
                }
            }

            String lid = "";
            if (len_list.Length > 0 && len_list.Length > lenCb.SelectedIndex)
            {
                lid = (String)len_list[lenCb.SelectedIndex];
            }

            // Writes and refreshes only when the pick differs. Example: with keys {"A","B"}, LID
            // "A" and index 1, lid becomes "B", so it is stored and the tab redrawn; picking "A"
            // again does nothing.
            if (lid != len_selected) {
                _pipeData.att_set("LID", lid);
                detailsDefaults();
            }

        }

        /// <summary>
        /// FROMLEN is 1 when checked and removed when unchecked. No refresh follows;
        /// detailsDefaults only reads it to restore the checkbox.
        /// </summary>
        private void loptChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (loptChk.Checked) {
                _pipeData.att_set("FROMLEN", 1);
            } else {
                _pipeData.att_remove("FROMLEN");
            }
        }

        /// <summary>
        /// Rebuilds the Details tab from _pipeData. It resolves the tree leaf, the chosen entry
        /// (DN), its length variant (LID), the material, the insulation material and the weight. It
        /// then writes the normalized values back and refills the list, the combo and the labels.
        /// All data is gathered before any control is touched.
        /// </summary>
        private void detailsDefaults()
        {

            m_defaults_is_running = true;



            String[] path = new String[] { "POLO" };
            _pipeData.att_get("STACK", ref path);
            grpTv.setTreeNode(path);
            bool isGroup = false;
            if (grpTv.SelectedNode != null)
            {
                isGroup = grpTv.SelectedNode.FirstNode == null;
            }

            // Only entries whose TYPE is OBJECT and which pass pipeReleased are listed; objLst
            // gives the details.
            String[] dn_list = objLst(path);

            String dn = "";
            _pipeData.att_get("DN", ref dn);
            // DN falls back to the first listed entry only when a leaf is selected and the stored
            // DN is not in the list; otherwise it is kept as it is.
            if (isGroup && !CplArray.Contains<string>(dn_list, dn)) {
                if (dn_list.Length > 0) {
                    dn = dn_list[0];
                }
            }

            int viewInt = -1;
            _pipeData.att_get("VIEW", ref viewInt);
            // Unlike defaults0, this accepts all seven view numbers and defaults to 1 when the
            // value is unset (-1) or unknown.
            if (!CplArray.Contains<int>(new int[]{0, 32, 1, 33, 2, 34, 3}, viewInt)) {
                viewInt = 1;
            }

            // The entry is looked up at path, then dn, then "". When it is missing, len_p keeps an
            // empty DataItem instead of the LL node.
            DataItem obj_p = Main.pipeGet(CFG.PathAsStrArr(path, dn, ""));
            DataItem len_p = new DataItem();
            if (obj_p != null)
            {
                len_p = obj_p.get("LL");
            }

            Object[] len_list = new Object[0];
            String len_selected="";
            if (len_p != null)
            {
                len_p.getKeyList(ref len_list);
                _pipeData.att_get("LID", ref len_selected);
                // An unknown LID falls back to the first length key. Example: keys {"L1","L2"}
                // with LID "L9" give "L1".
                if (len_list.Length > 0)
                {
                    if (!CplArray.Contains<Object>(len_list, len_selected))
                        len_selected = (String)len_list[0];
                }
            }
            // The length comes from LL/<LID>/LEN and stays 0 when there is no variant or no LEN
            // value.
            double len = 0;
            if (len_selected.Length > 0 && len_p != null) {
                len_p.get(new object[] { len_selected, "LEN" }, ref len);
            }


            String draw = "";
            _pipeData.att_get("DRAW", ref draw);
            if (!CplArray.Contains<string>(new string[]{"V","K","H"}, draw)) {
                draw = "K";
            }
            String grp_rem = "";


            // The entry's own REM is preferred. If the entry has none, the group's REM at path +
            // "" is used; if the entry itself is missing, the remark stays empty.
            if (obj_p != null && !obj_p.get("REM",ref grp_rem)) {
                DataItem grpp = Main.pipeGet(CFG.PathAsStrArr(path, ""));
                if (grpp != null) {
                    grpp.get("REM",ref grp_rem);
                }
            }

            String[] insul;
            insul = new string[0];
            if (isGroup && obj_p != null) {
                // INSIDE holds a tree path, which is used below as the path for the insulation
                // material lookup.
                obj_p.get("INSIDE",ref insul);
            }

            // pipePropSearch returns the node for the property along the path; its value is read
            // with a null key.
            DataItem mat_p = Cpl_Net.Main.pipePropSearch(path, "MAT");
            String mat="";
            if (mat_p != null) {
                mat_p.get(null,ref mat);
            }

            String matinsul="";
            if (insul.Length > 0) {
                DataItem mat_d = Cpl_Net.Main.pipePropSearch(insul, "MAT");
                if (mat_d != null) {
                    mat_d.get(null,ref matinsul);
                }
            }

            // The insulation unit is stored as an integer and cast to lUnit; without a value it
            // stays MILLIMETER.
            mat_p = Cpl_Net.Main.pipePropSearch(path, "INSUNIT");

            int insu_u_p = 0;
            lUnit insu_u=lUnit.MILLIMETER;
            if (mat_p != null) {
                mat_p.get(null,ref insu_u_p);
                insu_u = (lUnit)insu_u_p;
            }

            bool weight_is = false;
            double weight = 0;

            // With a length variant, the weight comes from LL/<LID>/WEIGHT, otherwise from the
            // entry's own WEIGHT. The boolean result of get, not the number, decides whether the
            // weight row is shown.
            if (isGroup && obj_p != null) {
                if (len_selected.Length > 0) {
                    weight_is = obj_p.get(new object[] { "LL", len_selected, "WEIGHT" }, ref weight);
                } else {
                    weight_is = obj_p.get("WEIGHT",ref weight);
                }
            }

            int flen_p = 0;
            _pipeData.att_get("FROMLEN", ref flen_p);
            bool flen = flen_p == 1;

            // create the materials unless they are SYSTEM
            if (mat.Length > 0 && mat != "SYSTEM") {
                Main.matCreate(mat, true);
            }

            if (matinsul.Length > 0 && matinsul != "SYSTEM") {
                Main.matCreate(matinsul, true);
            }
            
            // store all data
            _pipeData.att_set("LID", len_selected);
            // These normalized values are what later handlers and gen_from_cfg see. For example, a
            // VIEW of -1 is stored as 1 and an unknown DRAW as K.
            _pipeData.att_set("VIEW", viewInt);
            _pipeData.att_set("DRAW", draw);
            _pipeData.att_set("LEN", len);
            _pipeData.att_set("MAT", mat);
            _pipeData.att_set("INSUNIT", insu_u);
            _pipeData.att_set("STACK", path);

            DataItem cFld;
            cFld = _pipeData.gen_from_cfg(false);

            // set defaults data
            String order="";
            if (len_selected.Length > 0) {
                len_p.get(new object[] { len_selected, "ORDER" }, ref order);
            } else {
                Main.pipeGet(CFG.PathAsStrArr(path, ""));
                if (obj_p != null) {
                    obj_p.get("ORDER",ref order);
                }
            }

            String order_n="";
            // When objKey of the generated data gives the same result at levels 3 and 4, the
            // stored ORDER is kept. Otherwise Ath.objOrderGet derives it from that data, and the
            // result is stored either way.
            String cFldObjKey = Main.objKey(cFld,3);
            String dobjKey = Main.objKey(cFld,4);
            if (cFldObjKey == dobjKey)
            {
                _pipeData.att_get("ORDER", ref order_n);
            }
            else
            {
                Ath.objOrderGet(ref order_n, cFld);
            }
            
            _pipeData.att_set("ORDER", order_n);

            // set defaults visual
            obj_label.Text = (isGroup) ? Main.objLabelHeader(cFld) : "";
            // A SYSTEM material contributes an empty label. One space always separates the main
            // material label from the insulation label, even when the insulation label is empty.
            if (isGroup && mat.Length > 0) {
                Cpl_Net.MatMgr matMgr_p = new Cpl_Net.MatMgr();
                String matLabel_p = matMgr_p.matLabel(mat);
                String matLabelbuffer = "";
                matLabelbuffer = (("SYSTEM" != mat)? matLabel_p : "");
                matLabelbuffer = matLabelbuffer + (" ");
                if (matinsul.Length > 0) {
                      String matLabelInsul = matMgr_p.matLabel(matinsul);
                      matLabelbuffer += (("SYSTEM" == matinsul) ? "" : matLabelInsul);
                  }

                mLbl.Visible = true;
                mLbl.Text = Main.msgGet("ATH_PIPE_002", "Material");
                matLbl.Text = matLabelbuffer;
            } else {
                mLbl.Visible = false;
                matLbl.Text = "";
            }

            // DN is stored only when not empty, so an empty fallback does not overwrite an earlier
            // choice.
            if (dn.Length > 0) {
                _pipeData.att_set("DN", dn);
            }

            // Rows are "DN " + DN + DN1 for each entry in dn_list order. Setting SelectedIndex
            // raises objLb's event, which returns at once because the guard flag is still set.
            objLb.Items.Clear();
            if (isGroup) {
                DataItem dnPath;
                foreach (String dn2 in dn_list) {
                    dnPath = Main.pipeGet(CFG.PathAsStrArr(path, dn2, ""));
                    String dnValue = "";
                    dnPath.get("DN",ref dnValue);
                    String dn1Value = "";
                    dnPath.get("DN1",ref dn1Value);
                    objLb.Items.Add("DN " + dnValue + dn1Value);
                }

                if (dn.Length > 0 && CplArray.Contains<string>(dn_list, dn)) {
                    objLb.SelectedIndex = CplArray.IndexOf<string>(dn_list, dn);
                }
            }

            // The remark is passed to msgGet as both the message key and its fallback text.
            grpRemLbl.Text = (grp_rem.Length > 0) ? Main.msgGet(grp_rem,grp_rem) : "";

            // The combo items are the LEN numbers in LL key order; lenCb_SelectedIndexChanged
            // relies on that order to turn an index back into a key.
            lenCb.Items.Clear();
            double len_value;
            foreach (String len_n in len_list) {
                len_value = 0;
                len_p.get(new object[] { len_n, "LEN" }, ref len_value);
                lenCb.Items.Add(len_value);
            }

            // The "from length" box is enabled only when length variants exist and then mirrors
            // FROMLEN. Without variants it is unchecked while the guard is on, so FROMLEN is left
            // as stored.
            if (len_list.Length != 0) {
                lenCb.Enabled = true;
                if (len_list.Length > 0 && CplArray.Contains<Object>(len_list, len_selected)) {
                    lenCb.SelectedIndex = CplArray.IndexOf<Object>(len_list, len_selected);
                }

                loptChk.Enabled = true;
                loptChk.Checked = flen;
            } else {
                lenCb.Enabled = false;
                loptChk.Enabled = false;
                loptChk.Checked = false;
            }

            if (weight_is) {
                wLabelLbl.Text = Main.msgGet("ATH_PIPE_007","Gewicht");
                weightLbl.Text = weight.ToString();
                wUnitLbl.Text = Main.msgGet("ATH_PIPE_008", "kg/Stk.");
            } else {
                wLabelLbl.Text = "";
                weightLbl.Text = "";
                wUnitLbl.Text = "";
            }
            orderLbl.Text = order_n;
            // set control selectability
            Control[] clist1 = new Control[]{layerBtn,hatchBtn,txtgenBtn,orderDefBtn,btn_OK};
            foreach(Control cNode in clist1) {
                cNode.Enabled = isGroup;
            }

            // For a leaf, the preview is rebuilt with the normalized view. In the other branch the
            // display ends up disabled, because the later assignment wins.
            if (isGroup) {
                Control[] clist2 = new Control[]{view1Btn,view33Btn,hideRadio,sectRadio,hatchedRadio};
                foreach(Control cNode in clist2) {
                    cNode.Enabled = true;
                }
                athFavoritCtrl1.SaveBtn.Enabled = true;
                imgDp.Enabled = true;
				
				DataItem gen = new DataItem();
                gen.set(new object[]{"1","GEN"},_pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set("VIEW",viewInt);
                image(gen,parm);
            } else {
                imgDp.Enabled = true;
                Control[] clist3 = new Control[]{view1Btn,view33Btn,hideRadio,sectRadio,hatchedRadio};
                foreach(Control cNode in clist3) {
                    cNode.Enabled = false;
                }
                athFavoritCtrl1.SaveBtn.Enabled = true;
                imgDp.Enabled = false;
            }

            m_defaults_is_running = false;
        }

        /// <summary>
        /// ObjRestore is called with the dialog's window handle. On a result of 1, the tree
        /// selection moves to the parent of STACK (the last element dropped) before both refreshes
        /// run.
        /// </summary>
        private void restoreBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            if (LspDlg.ObjRestore("PIPE", 1, this.Handle.ToInt64()) == 1) {
                // update menu
                String[] path = new String[0];
                _pipeData.att_get("STACK", ref path);
                String[] stack = CplArray.RemoveAt(path,path.Length-1);
                grpTv.setTreeNode(stack);
                defaults0();
                adminDefaults();
            }
        }

        /// <summary>
        /// Sends a copy of the current settings with INSUNIT cleared and VIEW forced to 1. If an
        /// object is being edited, the copy is written under {0,"GEN"} of its data file. ObjSave
        /// then runs in any case, and the header is refreshed only when it reports success.
        /// </summary>
        private void saveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            DataItem obj_data = _pipeData.gen_from_cfg(false);
            obj_data.set("INSUNIT", null);
            obj_data.set("VIEW", 1);

            Ename t_ename=new Ename();
            DtaFilePointer dta_file_p=new DtaFilePointer();
            if (Main.editObj(ref t_ename,"PIPE")) {
                DtaFilePointer dta_file_pN=DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite,
                    t_ename);
                dta_file_pN.set(new object[] {0,"GEN"},obj_data);
            }

            
            if (LspDlg.ObjSave("PIPE",this.Handle.ToInt64())) {
                obj_label.Text = Main.objLabelHeader(_pipeData.gen_from_cfg(false));
            }
        }

        /// <summary>
        /// Closes the dialog with m_ret set to 4.
        /// </summary>
        private void objectBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            m_ret=4;
            Close();
        }

        /// <summary>
        /// Saves the current settings as the PIPE preset with INSUNIT cleared. adminDefaults then
        /// reruns so the remove-preset button can become enabled.
        /// </summary>
        private void presetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            DataItem obj_data = _pipeData.gen_from_cfg(false);

            obj_data.set("INSUNIT", null);
            Ath.ObjPresetSave("PIPE", obj_data);
            adminDefaults();
        }

        private void presetRemBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // The confirmation shows only when ObjPresetRem returns 1; the admin tab is refreshed
            // either way.
            if (Ath.ObjPresetRem("PIPE") == 1) {
                MessageBox.Show(Main.msgGet("ATH_DCL_HLBZ_203", "Rohrleitung") + "\n" + Main.msgGet("ATH_ELEM_049", "Voreinstellungen entfernt"), Main.MsgBoxTitle(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            adminDefaults();
        }

        /// <summary>
        /// Clears the stored tree state and every attribute, then sets MODE to ADMIN so a later
        /// favourite restore picks the admin refresh. Under the "" key of the edited object's data
        /// it blanks NAME, LABEL and ORDER and sets OBJ, PROD and SYS to null. Attributes are reset
        /// before defaults0 and adminDefaults, so the refresh shows defaults, and the data file is
        /// closed last.
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            Ename t_ename=new Ename();
            DtaFilePointer dta_file_p=new DtaFilePointer();
            if (Main.editObj(ref t_ename,"PIPE")) {
                dta_file_p=DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite,
                    t_ename);
            }

            Main.cfgSet("*PIPE*_TREE",null);
            _pipeData.att_reset();
            _pipeData.att_set("MODE", "ADMIN");
            dta_file_p.set(new object[]{"","NAME"},"");
            dta_file_p.set(new object[]{"","LABEL"},"");
            dta_file_p.set(new object[]{"","ORDER"},"");
            dta_file_p.set(new object[]{"","OBJ"},null);
            dta_file_p.set(new object[]{"","PROD"},null);
            dta_file_p.set(new object[]{"","SYS"},null);

            defaults0();
            adminDefaults();
            DtaFilePointer.close(ref dta_file_p);
        }

        /// <summary>
        /// Refreshes the Admin tab. It reads the OBJ reference from the edited object's data file,
        /// opens that object when present and feeds it to the name and folder labels, then sets the
        /// label, order and button states from the current settings.
        /// </summary>
        private void adminDefaults()
        {


            m_defaults_is_running = true;

            Ename t_ename=new Ename();
            DtaFilePointer dta_file_p=new DtaFilePointer();
            if (Main.editObj(ref t_ename,"PIPE")) {
                dta_file_p=DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite,
                    t_ename);
            }

            String[] path = new String[] { "POLO" };
            _pipeData.att_get("STACK", ref path);
            // set default elements for tree control
            grpTv.setTreeNode(path);
            bool isGroup = false;
            if (grpTv.SelectedNode != null)
            {
                isGroup = grpTv.SelectedNode.FirstNode == null;
            }

            Ename obj_d = new Ename();
            bool obj_is = dta_file_p.get(new object[]{"","OBJ"},ref obj_d);
            DtaFilePointer obj_p = new DtaFilePointer();
            if (obj_is) {
                obj_p=DtaFilePointer.open(DtaType.OBJECT, DtaFilePointer.kReadWrite, obj_d);
            }

            int viewInt=-1;
            _pipeData.att_get("VIEW", ref viewInt);
            // The same 0, 1 and 2 check as defaults0, with 0 as the fallback; the result feeds
            // only the preview request below.
            if (!CplArray.Contains<int>(new int[]{0,1,2}, viewInt)) {
                viewInt = 0;
            }

            if (obj_is) {
                nameLbl.setTxt(obj_p);
                folderLbl.setTxt(obj_p);
            } else {
                nameLbl.Text = "";
                folderLbl.Text = "";
            }

            if (isGroup) {
                DataItem cFld = _pipeData.gen_from_cfg(false);
                // set defaults elements
                String label = Main.objLabel(cFld, "-1");
                String order = "";
                cFld.get("ORDER", ref order);
                labelLbl.Text = label;
                order2Lbl.Text = order;
  

                obj_label.Text = (isGroup) ? Main.objLabelHeader(cFld) : "";
                btn_OK.Enabled = true;
                saveBtn.Enabled = true;
                presetBtn.Enabled = true;
            } else {
                labelLbl.Text = "";
                order2Lbl.Text = "";
                obj_label.Text = "";
                btn_OK.Enabled = false;
                saveBtn.Enabled = false;
                presetBtn.Enabled = false;
            }

            // Presets live under *ATH_OBJ_PROP* / *PIPE*; the remove button is enabled only when
            // that node has at least one key.
            DataItem presets_p =Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*PIPE*" });

            Object[] presetList = new Object[0];
            if ((object)presets_p != null) {
                presets_p.getKeyList(ref presetList);
            }

            if (presetList.Length != 0) {
                presetRemBtn.Enabled = true;
            } else {
                presetRemBtn.Enabled = false;
            }

            // set control selectability
            if (isGroup) {

                Control[] clist1 = new Control[]{view1Btn,view33Btn,hideRadio,sectRadio,hatchedRadio};
                foreach(Control cNode in clist1) {
                    cNode.Enabled = true;
                }
                imgDp.Enabled = true;
                DataItem gen = new DataItem();
                gen.set(new object[]{"1","GEN"},_pipeData.gen_from_cfg(false));
                DataItem parm = new DataItem();
                parm.set("VIEW",viewInt);
                image(gen,parm);
            } else {
                Control[] clist2 = new Control[]{view1Btn,view33Btn,hideRadio,sectRadio,hatchedRadio};
                foreach(Control cNode in clist2) {
                    cNode.Enabled = false;
                }
                imgDp.Enabled = false;
            }

            DtaFilePointer.close(ref dta_file_p);

            m_defaults_is_running = false;
        }






        /// <summary>
        /// Collects the keys directly under path whose entry has TYPE "OBJECT" and passes
        /// pipeReleased, in the order pipeDir returns them. A null or empty directory gives an
        /// empty array. The single &amp; evaluates both sides, so pipeReleased runs for every key.
        /// </summary>
        private String[] objLst(String[] path)
        {
            String[] list = new String[0];
            Object[] dirKeys = Main.pipeDir(path);

            if (dirKeys != null && dirKeys.Length != 0) {
                foreach (Object f in dirKeys) {
                    DataItem p = Main.pipeGet(CFG.PathAsStrArr(path, f, ""));
                    String type="";
                    if ((object)p != null) {
                        p.get("TYPE",ref type);
                    }
                    bool release_is = pipeReleased(CFG.PathAsStrArr(path, f));
                    if (type=="OBJECT" & release_is) {
                        list = CplArray.Append(list, (String)f);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Reads RELEASE from the entry at path + "", leaving "" when the entry or value is
        /// missing. The entry counts as released only when Main.dXlogand("F", RELEASE) returns an
        /// empty string.
        /// </summary>
        private bool pipeReleased(String[] path)
        {
            String released = "F";

            String rel="";
            DataItem o = Main.pipeGet(CFG.PathAsStrArr(path, ""));
            if ((object)o != null) {               
                o.get("RELEASE",ref rel);
            }
            String rnd = Main.dXlogand(released, rel);
            return (rnd == "");
        }

        /// <summary>
        /// Walks the keys under path and matches each entry's DN against dn. An empty dn skips the
        /// scan, a null directory is treated as empty, and the method returns path as it was
        /// passed.
        /// </summary>
        private String[] dnSearch(String[] path, string dn)
        {
            String[] new_dn_list = new String[0];
            if (dn.Length > 0) {
                foreach (Object key in (Object[])Main.pipeDir(path) ?? new Object[0]) {
                    String key_dn="";
                    DataItem item_p = Main.pipeGet(CFG.PathAsStrArr(path,key,""));
                    if ((object)item_p != null && item_p.get("DN",ref key_dn) && dn == key_dn) {
 
                        new_dn_list = CplArray.Append(new_dn_list, (String)key);

                    }
                }
            }
            return path;
        }

        /// <summary>
        /// Has no guard check. It refreshes the shared controls, then the tab named by MODE; if
        /// MODE is neither DETAILS nor ADMIN, only defaults0 runs.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click_1(object sender, EventArgs e)
        {
            String mode="";
            _pipeData.att_get("MODE",ref mode);
            defaults0();

            if (mode == "DETAILS") {
                detailsDefaults();
            } else if (mode == "ADMIN") {
                adminDefaults();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Of the seven view buttons, only view1Btn (Click) and view33Btn
        /// (CheckedChanged) get handlers. Texts set here are replaced by the resource map applied
        /// in DlgInit, and panel4 comes from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PipeDlg));
            this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
            this.axisChk = new System.Windows.Forms.CheckBox();
            this.view32Btn = new System.Windows.Forms.RadioButton();
            this.view2Btn = new System.Windows.Forms.RadioButton();
            this.view34Btn = new System.Windows.Forms.RadioButton();
            this.view3Btn = new System.Windows.Forms.RadioButton();
            this.view33Btn = new System.Windows.Forms.RadioButton();
            this.view0Btn = new System.Windows.Forms.RadioButton();
            this.view1Btn = new System.Windows.Forms.RadioButton();
            this.detailsTab = new System.Windows.Forms.TabPage();
            this.lenCb = new System.Windows.Forms.ComboBox();
            this.loptChk = new System.Windows.Forms.CheckBox();
            this.lenLbl = new System.Windows.Forms.Label();
            this.wUnitLbl = new System.Windows.Forms.Label();
            this.orderDefBtn = new System.Windows.Forms.Button();
            this.orderLbl = new System.Windows.Forms.Label();
            this.weightLbl = new System.Windows.Forms.Label();
            this.matLbl = new System.Windows.Forms.Label();
            this.grpRemLbl = new System.Windows.Forms.Label();
            this.wLabelLbl = new System.Windows.Forms.Label();
            this.mLbl = new System.Windows.Forms.Label();
            this.objLb = new System.Windows.Forms.ListBox();
            this.grpTv = new QuavaNorSharp.Controls.CFGTreeControl();
            this.adminTab = new System.Windows.Forms.TabPage();
            this.presetRemBtn = new System.Windows.Forms.Button();
            this.resetBtn = new System.Windows.Forms.Button();
            this.gb2 = new System.Windows.Forms.GroupBox();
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
            this.hatchBtn = new QuavaNorSharp.Controls.CplHatchButton();
            this.txtgenBtn = new QuavaNorSharp.Controls.CplTxtgenButton();
            this.layerBtn = new QuavaNorSharp.Controls.CplLayerButton();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.hatchedRadio = new System.Windows.Forms.RadioButton();
            this.sectRadio = new System.Windows.Forms.RadioButton();
            this.hideRadio = new System.Windows.Forms.RadioButton();
            this.obj_label = new QuavaNorSharp.Controls.CplScrollLabel();
            this.athFavoritCtrl1 = new QuavaNorSharp.Controls.AthFavoritCtrl();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
            this.detailsTab.SuspendLayout();
            this.adminTab.SuspendLayout();
            this.gb2.SuspendLayout();
            this.TabCtrl.SuspendLayout();
            this.gb1.SuspendLayout();
            this.athFavoritCtrl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(569, 494);
            this.panel4.TabIndex = 0;
            // 
            // imgDp
            // 
            this.imgDp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imgDp.BackColor = System.Drawing.SystemColors.Control;
            this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
            this.imgDp.Location = new System.Drawing.Point(56, 40);
            this.imgDp.MinimumSize = new System.Drawing.Size(388, 298);
            this.imgDp.Name = "imgDp";
            this.imgDp.Size = new System.Drawing.Size(388, 298);
            this.imgDp.TabIndex = 1;
            this.imgDp.TabStop = false;
            // 
            // axisChk
            // 
            this.axisChk.AutoSize = true;
            this.axisChk.Location = new System.Drawing.Point(24, 28);
            this.axisChk.Name = "axisChk";
            this.axisChk.Size = new System.Drawing.Size(62, 17);
            this.axisChk.TabIndex = 0;
            this.axisChk.Text = "Achsen";
            this.axisChk.UseVisualStyleBackColor = true;
            this.axisChk.CheckedChanged += new System.EventHandler(this.axisChk_CheckedChanged);
            // 
            // view32Btn
            // 
            this.view32Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view32Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Right_b_2d;
            this.view32Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view32Btn.Location = new System.Drawing.Point(10, 165);
            this.view32Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view32Btn.Name = "view32Btn";
            this.view32Btn.Size = new System.Drawing.Size(40, 40);
            this.view32Btn.TabIndex = 6;
            this.view32Btn.UseVisualStyleBackColor = true;
            // 
            // view2Btn
            // 
            this.view2Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view2Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Front_b_2d;
            this.view2Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view2Btn.Location = new System.Drawing.Point(10, 210);
            this.view2Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view2Btn.Name = "view2Btn";
            this.view2Btn.Size = new System.Drawing.Size(40, 40);
            this.view2Btn.TabIndex = 7;
            this.view2Btn.UseVisualStyleBackColor = true;
            // 
            // view34Btn
            // 
            this.view34Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view34Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Back_b_2d;
            this.view34Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view34Btn.Location = new System.Drawing.Point(10, 253);
            this.view34Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view34Btn.Name = "view34Btn";
            this.view34Btn.Size = new System.Drawing.Size(40, 40);
            this.view34Btn.TabIndex = 8;
            this.view34Btn.UseVisualStyleBackColor = true;
            // 
            // view3Btn
            // 
            this.view3Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view3Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
            this.view3Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view3Btn.Location = new System.Drawing.Point(10, 295);
            this.view3Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view3Btn.Name = "view3Btn";
            this.view3Btn.Size = new System.Drawing.Size(40, 40);
            this.view3Btn.TabIndex = 9;
            this.view3Btn.UseVisualStyleBackColor = true;
            // 
            // view33Btn
            // 
            this.view33Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view33Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Bottom_b_2d;
            this.view33Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view33Btn.Location = new System.Drawing.Point(10, 82);
            this.view33Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view33Btn.Name = "view33Btn";
            this.view33Btn.Size = new System.Drawing.Size(40, 40);
            this.view33Btn.TabIndex = 4;
            this.view33Btn.UseVisualStyleBackColor = true;
            this.view33Btn.CheckedChanged += new System.EventHandler(this.view33Btn_CheckedChanged);
            // 
            // view0Btn
            // 
            this.view0Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view0Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Left_b_2d;
            this.view0Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view0Btn.Location = new System.Drawing.Point(10, 124);
            this.view0Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view0Btn.Name = "view0Btn";
            this.view0Btn.Size = new System.Drawing.Size(40, 40);
            this.view0Btn.TabIndex = 5;
            this.view0Btn.UseVisualStyleBackColor = true;
            // 
            // view1Btn
            // 
            this.view1Btn.Appearance = System.Windows.Forms.Appearance.Button;
            this.view1Btn.BackgroundImage = QuavaNorSharp.Properties.Resources.Top_b_2d;
            this.view1Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.view1Btn.Location = new System.Drawing.Point(10, 40);
            this.view1Btn.Margin = new System.Windows.Forms.Padding(1);
            this.view1Btn.Name = "view1Btn";
            this.view1Btn.Size = new System.Drawing.Size(40, 40);
            this.view1Btn.TabIndex = 3;
            this.view1Btn.UseVisualStyleBackColor = true;
            this.view1Btn.Click += new System.EventHandler(this.view1Btn_Click);
            // 
            // detailsTab
            // 
            this.detailsTab.Controls.Add(this.lenCb);
            this.detailsTab.Controls.Add(this.loptChk);
            this.detailsTab.Controls.Add(this.lenLbl);
            this.detailsTab.Controls.Add(this.wUnitLbl);
            this.detailsTab.Controls.Add(this.orderDefBtn);
            this.detailsTab.Controls.Add(this.orderLbl);
            this.detailsTab.Controls.Add(this.weightLbl);
            this.detailsTab.Controls.Add(this.matLbl);
            this.detailsTab.Controls.Add(this.grpRemLbl);
            this.detailsTab.Controls.Add(this.wLabelLbl);
            this.detailsTab.Controls.Add(this.mLbl);
            this.detailsTab.Controls.Add(this.objLb);
            this.detailsTab.Controls.Add(this.grpTv);
            this.detailsTab.Location = new System.Drawing.Point(4, 22);
            this.detailsTab.Name = "detailsTab";
            this.detailsTab.Padding = new System.Windows.Forms.Padding(3);
            this.detailsTab.Size = new System.Drawing.Size(344, 446);
            this.detailsTab.TabIndex = 3;
            this.detailsTab.Text = "Eigenschaften";
            this.detailsTab.UseVisualStyleBackColor = true;
            // 
            // lenCb
            // 
            this.lenCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lenCb.FormattingEnabled = true;
            this.lenCb.Location = new System.Drawing.Point(266, 314);
            this.lenCb.Name = "lenCb";
            this.lenCb.Size = new System.Drawing.Size(70, 21);
            this.lenCb.TabIndex = 16;
            this.lenCb.SelectedIndexChanged += new System.EventHandler(this.lenCb_SelectedIndexChanged);
            // 
            // loptChk
            // 
            this.loptChk.AutoSize = true;
            this.loptChk.Location = new System.Drawing.Point(214, 402);
            this.loptChk.Name = "loptChk";
            this.loptChk.Size = new System.Drawing.Size(78, 17);
            this.loptChk.TabIndex = 15;
            this.loptChk.Text = "Von Länge";
            this.loptChk.UseVisualStyleBackColor = true;
            this.loptChk.CheckedChanged += new System.EventHandler(this.loptChk_CheckedChanged);
            // 
            // lenLbl
            // 
            this.lenLbl.AutoSize = true;
            this.lenLbl.Location = new System.Drawing.Point(211, 317);
            this.lenLbl.Name = "lenLbl";
            this.lenLbl.Size = new System.Drawing.Size(37, 13);
            this.lenLbl.TabIndex = 14;
            this.lenLbl.Text = "Länge";
            // 
            // wUnitLbl
            // 
            this.wUnitLbl.AutoSize = true;
            this.wUnitLbl.Location = new System.Drawing.Point(128, 343);
            this.wUnitLbl.Name = "wUnitLbl";
            this.wUnitLbl.Size = new System.Drawing.Size(46, 13);
            this.wUnitLbl.TabIndex = 13;
            this.wUnitLbl.Text = "kg/Stck";
            // 
            // orderDefBtn
            // 
            this.orderDefBtn.Location = new System.Drawing.Point(6, 397);
            this.orderDefBtn.Name = "orderDefBtn";
            this.orderDefBtn.Size = new System.Drawing.Size(105, 23);
            this.orderDefBtn.TabIndex = 12;
            this.orderDefBtn.Text = "Artikel";
            this.orderDefBtn.UseVisualStyleBackColor = true;
            this.orderDefBtn.Click += new System.EventHandler(this.orderDefBtn_Click);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(128, 402);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(31, 13);
            this.orderLbl.TabIndex = 11;
            this.orderLbl.Text = "order";
            // 
            // weightLbl
            // 
            this.weightLbl.AutoSize = true;
            this.weightLbl.Location = new System.Drawing.Point(83, 343);
            this.weightLbl.Name = "weightLbl";
            this.weightLbl.Size = new System.Drawing.Size(28, 13);
            this.weightLbl.TabIndex = 10;
            this.weightLbl.Text = "XXX";
            // 
            // matLbl
            // 
            this.matLbl.AutoSize = true;
            this.matLbl.Location = new System.Drawing.Point(83, 317);
            this.matLbl.Name = "matLbl";
            this.matLbl.Size = new System.Drawing.Size(24, 13);
            this.matLbl.TabIndex = 9;
            this.matLbl.Text = "mat";
            // 
            // grpRemLbl
            // 
            this.grpRemLbl.AutoSize = true;
            this.grpRemLbl.Location = new System.Drawing.Point(15, 370);
            this.grpRemLbl.Name = "grpRemLbl";
            this.grpRemLbl.Size = new System.Drawing.Size(28, 13);
            this.grpRemLbl.TabIndex = 8;
            this.grpRemLbl.Text = "XXX";
            // 
            // wLabelLbl
            // 
            this.wLabelLbl.AutoSize = true;
            this.wLabelLbl.Location = new System.Drawing.Point(15, 343);
            this.wLabelLbl.Name = "wLabelLbl";
            this.wLabelLbl.Size = new System.Drawing.Size(46, 13);
            this.wLabelLbl.TabIndex = 7;
            this.wLabelLbl.Text = "Gewicht";
            // 
            // mLbl
            // 
            this.mLbl.AutoSize = true;
            this.mLbl.Location = new System.Drawing.Point(15, 317);
            this.mLbl.Name = "mLbl";
            this.mLbl.Size = new System.Drawing.Size(44, 13);
            this.mLbl.TabIndex = 6;
            this.mLbl.Text = "Material";
            // 
            // objLb
            // 
            this.objLb.FormattingEnabled = true;
            this.objLb.Location = new System.Drawing.Point(214, 6);
            this.objLb.Name = "objLb";
            this.objLb.Size = new System.Drawing.Size(122, 290);
            this.objLb.TabIndex = 1;
            this.objLb.SelectedIndexChanged += new System.EventHandler(this.objLb_SelectedIndexChanged);
            // 
            // grpTv
            // 
            this.grpTv.HideSelection = false;
            this.grpTv.Location = new System.Drawing.Point(6, 6);
            this.grpTv.Name = "grpTv";
            this.grpTv.Size = new System.Drawing.Size(201, 290);
            this.grpTv.TabIndex = 0;
            this.grpTv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.grpTv_AfterSelect);
            // 
            // adminTab
            // 
            this.adminTab.Controls.Add(this.presetRemBtn);
            this.adminTab.Controls.Add(this.resetBtn);
            this.adminTab.Controls.Add(this.gb2);
            this.adminTab.Controls.Add(this.presetBtn);
            this.adminTab.Controls.Add(this.objectBtn);
            this.adminTab.Controls.Add(this.saveBtn);
            this.adminTab.Controls.Add(this.restoreBtn);
            this.adminTab.Location = new System.Drawing.Point(4, 22);
            this.adminTab.Name = "adminTab";
            this.adminTab.Padding = new System.Windows.Forms.Padding(3);
            this.adminTab.Size = new System.Drawing.Size(344, 446);
            this.adminTab.TabIndex = 2;
            this.adminTab.Text = "Verwaltung";
            this.adminTab.UseVisualStyleBackColor = true;
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(214, 338);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(120, 23);
            this.presetRemBtn.TabIndex = 9;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.UseVisualStyleBackColor = true;
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(214, 367);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(120, 23);
            this.resetBtn.TabIndex = 10;
            this.resetBtn.Text = "Reset";
            this.resetBtn.UseVisualStyleBackColor = true;
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.fLbl);
            this.gb2.Controls.Add(this.nameLbl);
            this.gb2.Controls.Add(this.order2Lbl);
            this.gb2.Controls.Add(this.labelLbl);
            this.gb2.Controls.Add(this.folderLbl);
            this.gb2.Controls.Add(this.oLbl);
            this.gb2.Controls.Add(this.lLbl);
            this.gb2.Controls.Add(this.nLbl);
            this.gb2.Location = new System.Drawing.Point(12, 9);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(322, 155);
            this.gb2.TabIndex = 11;
            this.gb2.TabStop = false;
            this.gb2.Text = "Eigenschaften";
            // 
            // fLbl
            // 
            this.fLbl.AutoSize = true;
            this.fLbl.Location = new System.Drawing.Point(19, 59);
            this.fLbl.Name = "fLbl";
            this.fLbl.Size = new System.Drawing.Size(39, 13);
            this.fLbl.TabIndex = 7;
            this.fLbl.Text = "Ordner";
            // 
            // nameLbl
            // 
            this.nameLbl.AutoSize = true;
            this.nameLbl.Location = new System.Drawing.Point(128, 33);
            this.nameLbl.Name = "nameLbl";
            this.nameLbl.Size = new System.Drawing.Size(35, 13);
            this.nameLbl.TabIndex = 6;
            this.nameLbl.Text = "Name";
            // 
            // order2Lbl
            // 
            this.order2Lbl.AutoSize = true;
            this.order2Lbl.Location = new System.Drawing.Point(128, 118);
            this.order2Lbl.Name = "order2Lbl";
            this.order2Lbl.Size = new System.Drawing.Size(31, 13);
            this.order2Lbl.TabIndex = 3;
            this.order2Lbl.Text = "order";
            // 
            // labelLbl
            // 
            this.labelLbl.AutoSize = true;
            this.labelLbl.Location = new System.Drawing.Point(128, 92);
            this.labelLbl.Name = "labelLbl";
            this.labelLbl.Size = new System.Drawing.Size(69, 13);
            this.labelLbl.TabIndex = 1;
            this.labelLbl.Text = "Bezeichnung";
            // 
            // folderLbl
            // 
            this.folderLbl.AutoSize = true;
            this.folderLbl.Location = new System.Drawing.Point(128, 59);
            this.folderLbl.Name = "folderLbl";
            this.folderLbl.Size = new System.Drawing.Size(43, 13);
            this.folderLbl.TabIndex = 5;
            this.folderLbl.Text = "prodsys";
            // 
            // oLbl
            // 
            this.oLbl.AutoSize = true;
            this.oLbl.Location = new System.Drawing.Point(19, 118);
            this.oLbl.Name = "oLbl";
            this.oLbl.Size = new System.Drawing.Size(36, 13);
            this.oLbl.TabIndex = 2;
            this.oLbl.Text = "Artikel";
            // 
            // lLbl
            // 
            this.lLbl.AutoSize = true;
            this.lLbl.Location = new System.Drawing.Point(19, 92);
            this.lLbl.Name = "lLbl";
            this.lLbl.Size = new System.Drawing.Size(69, 13);
            this.lLbl.TabIndex = 0;
            this.lLbl.Text = "Bezeichnung";
            // 
            // nLbl
            // 
            this.nLbl.AutoSize = true;
            this.nLbl.Location = new System.Drawing.Point(19, 33);
            this.nLbl.Name = "nLbl";
            this.nLbl.Size = new System.Drawing.Size(35, 13);
            this.nLbl.TabIndex = 0;
            this.nLbl.Text = "Name";
            // 
            // presetBtn
            // 
            this.presetBtn.Location = new System.Drawing.Point(214, 309);
            this.presetBtn.Name = "presetBtn";
            this.presetBtn.Size = new System.Drawing.Size(120, 23);
            this.presetBtn.TabIndex = 8;
            this.presetBtn.Text = "Als Vorgabe";
            this.presetBtn.UseVisualStyleBackColor = true;
            this.presetBtn.Click += new System.EventHandler(this.presetBtn_Click);
            // 
            // objectBtn
            // 
            this.objectBtn.Location = new System.Drawing.Point(214, 280);
            this.objectBtn.Name = "objectBtn";
            this.objectBtn.Size = new System.Drawing.Size(120, 23);
            this.objectBtn.TabIndex = 7;
            this.objectBtn.Text = "Objekt <";
            this.objectBtn.UseVisualStyleBackColor = true;
            this.objectBtn.Click += new System.EventHandler(this.objectBtn_Click);
            // 
            // saveBtn
            // 
            this.saveBtn.Location = new System.Drawing.Point(214, 251);
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size(120, 23);
            this.saveBtn.TabIndex = 3;
            this.saveBtn.Text = "Speichern...";
            this.saveBtn.UseVisualStyleBackColor = true;
            this.saveBtn.Click += new System.EventHandler(this.saveBtn_Click);
            // 
            // restoreBtn
            // 
            this.restoreBtn.Location = new System.Drawing.Point(214, 222);
            this.restoreBtn.Name = "restoreBtn";
            this.restoreBtn.Size = new System.Drawing.Size(120, 23);
            this.restoreBtn.TabIndex = 2;
            this.restoreBtn.Text = "Holen...";
            this.restoreBtn.UseVisualStyleBackColor = true;
            this.restoreBtn.Click += new System.EventHandler(this.restoreBtn_Click);
            // 
            // TabCtrl
            // 
            this.TabCtrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.TabCtrl.Controls.Add(this.detailsTab);
            this.TabCtrl.Controls.Add(this.adminTab);
            this.TabCtrl.Location = new System.Drawing.Point(450, 17);
            this.TabCtrl.Name = "TabCtrl";
            this.TabCtrl.SelectedIndex = 0;
            this.TabCtrl.Size = new System.Drawing.Size(352, 472);
            this.TabCtrl.TabIndex = 11;
            this.TabCtrl.SelectedIndexChanged += new System.EventHandler(this.TabCtrl_SelectedIndexChanged);
            // 
            // hatchBtn
            // 
            this.hatchBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.hatchBtn.Image = QuavaNorSharp.Properties.Resources.Hatch_settings;
            this.hatchBtn.Location = new System.Drawing.Point(375, 57);
            this.hatchBtn.Margin = new System.Windows.Forms.Padding(1);
            this.hatchBtn.Name = "hatchBtn";
            this.hatchBtn.Size = new System.Drawing.Size(40, 40);
            this.hatchBtn.TabIndex = 26;
            this.hatchBtn.UseVisualStyleBackColor = true;
            this.hatchBtn.Click += new System.EventHandler(this.hatchBtn_Click);
            // 
            // txtgenBtn
            // 
            this.txtgenBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.txtgenBtn.Image = QuavaNorSharp.Properties.Resources.Label_settings;
            this.txtgenBtn.Location = new System.Drawing.Point(375, 99);
            this.txtgenBtn.Margin = new System.Windows.Forms.Padding(1);
            this.txtgenBtn.Name = "txtgenBtn";
            this.txtgenBtn.Size = new System.Drawing.Size(40, 40);
            this.txtgenBtn.TabIndex = 27;
            this.txtgenBtn.UseVisualStyleBackColor = true;
            this.txtgenBtn.Click += new System.EventHandler(this.txtgenBtn_Click);
            // 
            // layerBtn
            // 
            this.layerBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.layerBtn.Image = QuavaNorSharp.Properties.Resources.Layer_settings;
            this.layerBtn.Location = new System.Drawing.Point(375, 15);
            this.layerBtn.Margin = new System.Windows.Forms.Padding(1);
            this.layerBtn.Name = "layerBtn";
            this.layerBtn.Size = new System.Drawing.Size(40, 40);
            this.layerBtn.TabIndex = 25;
            this.layerBtn.UseVisualStyleBackColor = true;
            this.layerBtn.Click += new System.EventHandler(this.layerBtn_Click);
            // 
            // gb1
            // 
            this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gb1.Controls.Add(this.axisChk);
            this.gb1.Controls.Add(this.hatchedRadio);
            this.gb1.Controls.Add(this.hatchBtn);
            this.gb1.Controls.Add(this.sectRadio);
            this.gb1.Controls.Add(this.txtgenBtn);
            this.gb1.Controls.Add(this.hideRadio);
            this.gb1.Controls.Add(this.layerBtn);
            this.gb1.Location = new System.Drawing.Point(12, 341);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(432, 148);
            this.gb1.TabIndex = 10;
            this.gb1.TabStop = false;
            this.gb1.Text = "Darstellung";
            // 
            // hatchedRadio
            // 
            this.hatchedRadio.AutoSize = true;
            this.hatchedRadio.Location = new System.Drawing.Point(164, 74);
            this.hatchedRadio.Name = "hatchedRadio";
            this.hatchedRadio.Size = new System.Drawing.Size(73, 17);
            this.hatchedRadio.TabIndex = 2;
            this.hatchedRadio.TabStop = true;
            this.hatchedRadio.Text = "Schraffiert";
            this.hatchedRadio.UseVisualStyleBackColor = true;
            this.hatchedRadio.Click += new System.EventHandler(this.hatchedRadio_Click);
            // 
            // sectRadio
            // 
            this.sectRadio.AutoSize = true;
            this.sectRadio.Location = new System.Drawing.Point(164, 51);
            this.sectRadio.Name = "sectRadio";
            this.sectRadio.Size = new System.Drawing.Size(58, 17);
            this.sectRadio.TabIndex = 1;
            this.sectRadio.TabStop = true;
            this.sectRadio.Text = "Schnitt";
            this.sectRadio.UseVisualStyleBackColor = true;
            this.sectRadio.Click += new System.EventHandler(this.sectRadio_Click);
            // 
            // hideRadio
            // 
            this.hideRadio.AutoSize = true;
            this.hideRadio.Location = new System.Drawing.Point(164, 28);
            this.hideRadio.Name = "hideRadio";
            this.hideRadio.Size = new System.Drawing.Size(68, 17);
            this.hideRadio.TabIndex = 0;
            this.hideRadio.TabStop = true;
            this.hideRadio.Text = "Verdeckt";
            this.hideRadio.UseVisualStyleBackColor = true;
            this.hideRadio.Click += new System.EventHandler(this.hideRadio_Click);
            // 
            // obj_label
            // 
            this.obj_label.BackColor = System.Drawing.SystemColors.Control;
            this.obj_label.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.obj_label.Location = new System.Drawing.Point(134, 17);
            this.obj_label.Name = "obj_label";
            this.obj_label.ReadOnly = true;
            this.obj_label.Size = new System.Drawing.Size(310, 13);
            this.obj_label.TabIndex = 43;
            this.obj_label.Text = "obj_label";
            // 
            // athFavoritCtrl1
            // 
            this.athFavoritCtrl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.athFavoritCtrl1.Location = new System.Drawing.Point(56, 6);
            this.athFavoritCtrl1.Margin = new System.Windows.Forms.Padding(0);
            this.athFavoritCtrl1.Name = "athFavoritCtrl1";
            this.athFavoritCtrl1.ObjType = "PIPE";
            // 
            // athFavoritCtrl1.RestoreBtn
            // 
            this.athFavoritCtrl1.RestoreBtn.BackgroundImage = QuavaNorSharp.Properties.Resources.Favour_restore;
            this.athFavoritCtrl1.RestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.RestoreBtn.Location = new System.Drawing.Point(36, 0);
            this.athFavoritCtrl1.RestoreBtn.Name = "favRestoreBtn";
            this.athFavoritCtrl1.RestoreBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.RestoreBtn.TabIndex = 1;
            this.athFavoritCtrl1.RestoreBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.RestoreBtn.Click += new System.EventHandler(this.athFavoritCtrl1_RestoreBtn_Click_1);
            // 
            // athFavoritCtrl1.SaveBtn
            // 
            this.athFavoritCtrl1.SaveBtn.BackgroundImage = QuavaNorSharp.Properties.Resources.Favour_save;
            this.athFavoritCtrl1.SaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.athFavoritCtrl1.SaveBtn.Location = new System.Drawing.Point(0, 0);
            this.athFavoritCtrl1.SaveBtn.Name = "favSaveBtn";
            this.athFavoritCtrl1.SaveBtn.Size = new System.Drawing.Size(30, 30);
            this.athFavoritCtrl1.SaveBtn.TabIndex = 0;
            this.athFavoritCtrl1.SaveBtn.UseVisualStyleBackColor = true;
            this.athFavoritCtrl1.Size = new System.Drawing.Size(66, 31);
            this.athFavoritCtrl1.TabIndex = 42;
            // 
            // PipeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(806, 526);
            this.Controls.Add(this.obj_label);
            this.Controls.Add(this.athFavoritCtrl1);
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
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(822, 564);
            this.Name = "PipeDlg";
            this.Text = "Rohrleitung";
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
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.athFavoritCtrl1, 0);
            this.Controls.SetChildIndex(this.obj_label, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
            this.detailsTab.ResumeLayout(false);
            this.detailsTab.PerformLayout();
            this.adminTab.ResumeLayout(false);
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.TabCtrl.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.athFavoritCtrl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
