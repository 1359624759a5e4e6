using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public class BuildRenumberListDlg : CplForm
    {
    /**************************************************************************/
    /*                                                                        */
    /*                     Constructors & Destructors & Main                  */
    /*                                                                        */
    /**************************************************************************/
        public BuildRenumberListDlg()
        {   InitializeComponent();
            m_isInitialized = true;
        }
    /**************************************************************************/
    /*                                                                        */
    /*                               Initialization                           */
    /*                                                                        */
    /**************************************************************************/
        public override void DlgInit()
        {   setFormText("QUAVANOR3D_093", "Übersicht");
            m_helpTopic = "~_BUILD_RENUMBER";
            m_bez = "BUILD_RENUMBER_LIST";
            ///
            setRscMAP();
            // Called after setRscMAP, so the defaults routine's changes to lot_txt come later than
            // the resource pass over Controls.
            ath_build_renumber_list_defaults();
        }
    /**************************************************************************/
    /*                                                                        */
    /*                          Initialization Submethods                     */
    /*                                                                        */
    /**************************************************************************/
        private void setRscMAP()
        {   RSC_MAP.Add(new CtrlResourceItem(project_txt.Name, "ATH_BUILD_023", "Auftrag"));
            RSC_MAP.Add(new CtrlResourceItem(offer_txt.Name, "ATH_BUILD_009", "Angebot"));
            RSC_MAP.Add(new CtrlResourceItem(lot_txt.Name, "ATH_BUILD_033", "Teilauftrag"));
            RSC_MAP.Add(new CtrlResourceItem(item_lbl.Name, "ATH_BUILD_034", "Positionen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "ATH_BUILD_035", "Übernehmen"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", Controls);
        }
    /**************************************************************************/
    /*                                                                        */
    /*                               Action Methods                           */
    /*                                                                        */
    /**************************************************************************/
        private void lb_items_SelectedIndexChanged(object sender, EventArgs e)
        {   ath_build_renumber_list_action("items");
        }
    /**************************************************************************/
    /*                                                                        */
    /*                          Action Submethods                             */
    /*                                                                        */
    /**************************************************************************/
        private void ath_build_renumber_list_action(string key)
        {   if (m_defaults_is_running)
            return;
        ///
            int act = 0;
            // An ACT value of zero counts as direct editing, and in that case the build object is
            // not opened as a file.
            Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool directEdit = (act == 0);

            Ename e_Build = new Ename();
            DtaFilePointer f_Build = new DtaFilePointer();
            // The build comes from the RENUMBER/BUILD key first and falls back to OBJ; opened
            // records whether either lookup succeeded and also decides whether f_Build is closed
            // at the end.
            bool opened = Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref e_Build);
            if (!opened)
                opened = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e_Build);
            if (opened && !directEdit)
                f_Build = DtaFilePointer.open(DtaType.Lobj, DtaFilePointer.kReadWrite, e_Build, null);
        ///
            Ename e_Project = Main.buildObjProject(e_Build);
            // Rebuilt with the same call as in the defaults routine so that SelectedIndex maps
            // straight onto items; with no project the array stays empty.
            string[] items = new string[] {};
            if (e_Project != null)
                Main.buildPositions(ref items, e_Project);
            if (key == "items")
            {   int i = items_lb.SelectedIndex;
                // A SelectedIndex of -1 stores null under ITEM; otherwise the bare position text,
                // without the marker prefix shown in the list, is stored.
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "ITEM" },
                            i != -1 ? items[i] : null);
            }
        ///
            if (opened)
                DtaFilePointer.close(ref f_Build);
        }
        /// <summary>
        /// Sets m_defaults_is_running for its whole run, because Items.Clear and setting
        /// SelectedIndex raise SelectedIndexChanged, and the action routine would otherwise write
        /// intermediate selections to ITEM.
        /// </summary>
        private void ath_build_renumber_list_defaults()
        {   m_defaults_is_running = true;
        ///
            int act = 0;
            Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref act);
            bool directEdit = (act == 0);

            Ename e_Build = new Ename();
            DtaFilePointer f_Build = new DtaFilePointer();
            bool opened = Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "BUILD" }, ref e_Build);
            if (!opened)
                opened = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref e_Build);
            if (opened && !directEdit)
                f_Build = DtaFilePointer.open(DtaType.Lobj, DtaFilePointer.kReadWrite, e_Build, null);
        ///
            Ename e_Project = Main.buildObjProject(e_Build);
            // The project file is opened whether or not e_Project is null; its NAME and OFFER fill
            // the first two label rows.
            DtaFilePointer f_Project = DtaFilePointer.open(DtaType.Lobj, DtaFilePointer.kReadWrite, e_Project, null);
            Ename e_Lot = new Ename();
            // For a front-type build e_Lot stays the newly constructed Ename instead of the
            // build's lot.
            if (!Main.buildFrontType(e_Build))
                e_Lot = Main.buildObjLot(e_Build);
            DtaFilePointer f_Lot = DtaFilePointer.open(DtaType.Lobj, DtaFilePointer.kReadWrite, e_Lot, null);
            string[] items = new string[] {};
            if (e_Project != null)
                Main.buildPositions(ref items, e_Project);
            string[] lot_items = new string[] {};
            // Positions of the build itself, used only to mark which project positions it lacks.
            Main.buildPositions(ref lot_items, e_Build);
            string item = "";
            Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, ref item);
            // Keeps the stored ITEM when it is one of the project's positions, else falls back to
            // the first; e.g. items {010, 020} with stored 040 gives 010. With no positions the
            // stored value is kept and written back unchanged.
            if (!CplArray.Contains(items, item) && items.Length != 0)
                item = items[0];
            Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, item);
            string name = "";
            f_Project.lobjGet("NAME", ref name);
            project_lbl.Text = name;
            string offer = "";
            f_Project.lobjGet("OFFER", ref offer);
            offer_lbl.Text = offer;
            // Equal e0 and e1 means the lot is the project itself, so the lot row is blanked.
            if ((e_Project != null) && (e_Project.e0 == e_Lot.e0) && (e_Project.e1 == e_Lot.e1)) {
                lot_txt.Text = "";
                lot_lbl.Text = "";
            } else {
                // name is reused from the project lookup; lot_lbl changes only when this lookup
                // returns true.
                if (f_Lot.lobjGet("NAME", ref name))
                    lot_lbl.Text = name;
            }
            items_lb.Items.Clear();
            foreach (string s in items) {
                // Each row is marker, tab, position: * when the build lacks the position, a space
                // when it has it. E.g. items {010, 020} with lot_items {020} give "*\t010" and "
                // \t020".
                items_lb.Items.Add(
                    (CplArray.Contains(lot_items, s) ? " " : "*") + "\t" + s
                );
            }
            // Row order matches items, so IndexOf gives the row to select; with no positions the
            // list and the OK button are disabled.
            if (items.Length != 0) {
                int index = CplArray.IndexOf(items, item);
                if (index != -1)
                    items_lb.SelectedIndex = index;
            } else {
                items_lb.Enabled = false;
                btn_OK.Enabled = false;
            }
        ///
            if (opened)
                DtaFilePointer.close(ref f_Build);
	        // Lot and project are closed unconditionally, unlike f_Build.
	        DtaFilePointer.close(ref f_Lot);
	        DtaFilePointer.close(ref f_Project);
            // Cleared last, after the selection is set, so only user selections reach the action
            // routine.
            m_defaults_is_running = false;
        }
    /**************************************************************************/
    /*                                                                        */
    /*                               Public Methods                           */
    /*                                                                        */
    /**************************************************************************/
        public static bool ath_build_renumber_list()
        {   string pos = "";
            // A previously accepted POSITION becomes the dialog's starting ITEM.
            if (Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, ref pos))
                Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, pos);
            BuildRenumberListDlg dlg = new BuildRenumberListDlg();
            // Only 1 counts as accept; any other value, including this preset 99, is treated as
            // cancel.
            dlg.m_ret = 99;
            dlg.ShowDialog();
            if (dlg.m_ret == 1) {
                string item = "";
                // ITEM holds the last selection written while the dialog was open and is promoted
                // to POSITION only on accept.
                if (Main.cfgGet(new object[] { "*BUILD*", "RENUMBER", "ITEM" }, ref item))
                    Main.cfgSet(new object[] { "*BUILD*", "RENUMBER", "POSITION" }, item);
            }
            return (dlg.m_ret == 1);
        }
    /**************************************************************************/
    /*                                                                        */
    /*                  Windows Form Designer generated Methodsb              */
    /*                                                                        */
    /**************************************************************************/
    /************************************/
    /*    protected override void Dispose(bool disposing) Methode           */
    /************************************/
        protected override void Dispose(bool disposing)
        {   if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
    /************************************/
    /*       private void InitializeComponent() Methode                 */
    /************************************/
        private void InitializeComponent()
        {   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildRenumberListDlg));
            this.project_txt = new System.Windows.Forms.Label();
            this.offer_txt = new System.Windows.Forms.Label();
            this.item_lbl = new System.Windows.Forms.Label();
            this.items_lb = new System.Windows.Forms.ListBox();
            this.project_lbl = new System.Windows.Forms.Label();
            this.offer_lbl = new System.Windows.Forms.Label();
            this.lot_lbl = new System.Windows.Forms.Label();
            this.lot_txt = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(50, 341);
            this.panel4.Size = new System.Drawing.Size(254, 24);
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Size = new System.Drawing.Size(99, 23);
            this.btn_OK.Text = "Übernehmen";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(102, 1);
            // 
            // btn_Help
            // 
            this.btn_Help.Location = new System.Drawing.Point(179, 1);
            // 
            // project_txt
            // 
            this.project_txt.AutoSize = true;
            this.project_txt.Location = new System.Drawing.Point(12, 9);
            this.project_txt.Name = "project_txt";
            this.project_txt.Size = new System.Drawing.Size(41, 13);
            this.project_txt.TabIndex = 1;
            this.project_txt.Text = "Auftrag";
            // 
            // offer_txt
            // 
            this.offer_txt.AutoSize = true;
            this.offer_txt.Location = new System.Drawing.Point(12, 32);
            this.offer_txt.Name = "offer_txt";
            this.offer_txt.Size = new System.Drawing.Size(47, 13);
            this.offer_txt.TabIndex = 2;
            this.offer_txt.Text = "Angebot";
            // 
            // item_lbl
            // 
            this.item_lbl.AutoSize = true;
            this.item_lbl.Location = new System.Drawing.Point(12, 85);
            this.item_lbl.Name = "item_lbl";
            this.item_lbl.Size = new System.Drawing.Size(56, 13);
            this.item_lbl.TabIndex = 3;
            this.item_lbl.Text = "Positionen";
            // 
            // items_lb
            // 
            this.items_lb.FormattingEnabled = true;
            this.items_lb.Location = new System.Drawing.Point(50, 113);
            this.items_lb.Name = "items_lb";
            this.items_lb.Size = new System.Drawing.Size(254, 225);
            this.items_lb.TabIndex = 4;
            this.items_lb.SelectedIndexChanged += new System.EventHandler(this.lb_items_SelectedIndexChanged);
            // 
            // project_lbl
            // 
            this.project_lbl.AutoSize = true;
            this.project_lbl.Location = new System.Drawing.Point(109, 9);
            this.project_lbl.Name = "project_lbl";
            this.project_lbl.Size = new System.Drawing.Size(39, 13);
            this.project_lbl.TabIndex = 5;
            this.project_lbl.Text = "project";
            // 
            // offer_lbl
            // 
            this.offer_lbl.AutoSize = true;
            this.offer_lbl.Location = new System.Drawing.Point(109, 32);
            this.offer_lbl.Name = "offer_lbl";
            this.offer_lbl.Size = new System.Drawing.Size(28, 13);
            this.offer_lbl.TabIndex = 6;
            this.offer_lbl.Text = "offer";
            // 
            // lot_lbl
            // 
            this.lot_lbl.AutoSize = true;
            this.lot_lbl.Location = new System.Drawing.Point(109, 55);
            this.lot_lbl.Name = "lot_lbl";
            this.lot_lbl.Size = new System.Drawing.Size(18, 13);
            this.lot_lbl.TabIndex = 8;
            this.lot_lbl.Text = "lot";
            // 
            // lot_txt
            // 
            this.lot_txt.AutoSize = true;
            this.lot_txt.Location = new System.Drawing.Point(11, 55);
            this.lot_txt.Name = "lot_txt";
            this.lot_txt.Size = new System.Drawing.Size(57, 13);
            this.lot_txt.TabIndex = 7;
            this.lot_txt.Text = "Teilauftrag";
            // 
            // BuildRenumberListDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 372);
            this.Controls.Add(this.lot_lbl);
            this.Controls.Add(this.lot_txt);
            this.Controls.Add(this.offer_lbl);
            this.Controls.Add(this.project_lbl);
            this.Controls.Add(this.items_lb);
            this.Controls.Add(this.item_lbl);
            this.Controls.Add(this.offer_txt);
            this.Controls.Add(this.project_txt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuildRenumberListDlg";
            this.Text = "Übersicht";
            this.Controls.SetChildIndex(this.project_txt, 0);
            this.Controls.SetChildIndex(this.offer_txt, 0);
            this.Controls.SetChildIndex(this.item_lbl, 0);
            this.Controls.SetChildIndex(this.items_lb, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.project_lbl, 0);
            this.Controls.SetChildIndex(this.offer_lbl, 0);
            this.Controls.SetChildIndex(this.lot_txt, 0);
            this.Controls.SetChildIndex(this.lot_lbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    /**************************************************************************/
    /*                                                                        */
    /*                              DATA-MEMBERS                              */
    /*                                                                        */
    /**************************************************************************/
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Caption labels whose texts are listed in RSC_MAP, together with item_lbl and lot_txt.
        /// </summary>
        private System.Windows.Forms.Label project_txt;
        private System.Windows.Forms.Label offer_txt;
        private System.Windows.Forms.Label item_lbl;
        /// <summary>
        /// Rows are marker, tab and position, in the same order as the project positions array.
        /// </summary>
        private System.Windows.Forms.ListBox items_lb;
        /// <summary>
        /// Value labels filled from the project and lot objects.
        /// </summary>
        private System.Windows.Forms.Label project_lbl;
        private System.Windows.Forms.Label offer_lbl;
        private System.Windows.Forms.Label lot_lbl;
        private System.Windows.Forms.Label lot_txt;
    }
}
