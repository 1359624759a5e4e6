/*
 * Lets the user choose which bar entries get labels, and keeps that choice in the LOGI_ELEM
 * attribute LABEL_BAR\ORDER. menu first calls the static init, which copies the order stored in
 * the LOGI_ELEM_LST data under DIMENSION/LABEL/BAR/ORDER into that attribute. When ORIG is set and
 * no LDR entry is found, init also writes a default one. DlgInit fills the list view from the keys
 * of Main.logiElemBars and marks the rows whose keys are in the order. Each selection change
 * rewrites the attribute, and on OK menu writes it back to the data file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public class LogiElemLabelBarDlg : CplForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Has three columns: an empty first one, the key, and its LABEL value; the selected rows
        /// make up the order.
        /// </summary>
        private System.Windows.Forms.ListView orderLv;
        private System.Windows.Forms.Label orderLbl;




        public LogiElemLabelBarDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }


        public override void DlgInit()
        {
            setFormText("ATH_CS_LOGI_002", "Stäbe beschriften");
            m_helpTopic = "~_LOGI_ELEM_LABEL_BAR";
            m_bez = "LOGI_ELEM_LABEL_BAR";

            this.setRscMAP();

            AttributeMgr A = new AttributeMgr("LOGI_ELEM");
            Ename E = new Ename();
            A.att_get("ORIG", ref E);
            DataItem D = Main.logiElemBars(E);
            object[] k = new object[0];
            if (D != null) D.getKeyList(ref k);
            string[] order = new string[0];
            // Runs backwards so that RemoveAt does not shift entries not yet checked. For example,
            // order {A,X,B} with keys {A,B}: i=2 keeps B, i=1 drops X, i=0 keeps A, giving {A,B}.
            A.att_get("LABEL_BAR\\ORDER", ref order);
            for (int i = order.Length - 1; i >= 0; i--)
            {
                if (!CplArray.Contains(k, (object)order[i]))
                    order = CplArray.RemoveAt(order, i);
            }

            // If nothing stored is still valid, every key counts as ordered, so all rows start
            // selected. Keys {A,B} with an empty order select both.
            if (order.Length == 0)
            {
                order = new string[k.Length];
                if (k.Length != 0) Array.Copy(k, order, k.Length);
            }

            // Clear drops the columns as well as the items, so the columns are added again on each
            // call.
            this.orderLv.Clear();
            this.orderLv.Columns.Add("");
            this.orderLv.Columns.Add("");
            this.orderLv.Columns.Add("");

            for (int i = 0; i < k.Length; ++i)
            {
                string artRef = (String)k[i];
                string rscArt = "";
                // Only keys with a LABEL entry get a row. D is non-null here, because k stays
                // empty when D is null.
                if (D.get(new object[] { artRef, "LABEL" }, ref rscArt))
                {
                    ListViewItem item = new ListViewItem();
                    item.SubItems.Add(artRef);
                    item.SubItems.Add(rscArt);
                    this.orderLv.Items.Add(item);
                    // Setting Selected on an item already in the list can raise
                    // ItemSelectionChanged, whose handler rewrites the attribute unless
                    // m_defaults_is_running is set.
                    item.Selected = CplArray.Contains(order, artRef);
                }
            }

            // The headers are hidden, so the columns are sized to their content.
            this.orderLv.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.orderLv.Select();

        } // Init


        private void setRscMAP()
        {
            this.RSC_MAP.Add(new CtrlResourceItem(this.orderLbl.Name, "ATH_DCL_BGR_008", "Artikel"));


            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

            this.upd("RSC", this.Controls);
        }


        /// <summary>
        /// Rebuilds the whole order from the current selection on every change. Selected rows with
        /// keys A (index 0) and C (index 2) are inserted at 0 in turn, giving {C,A}. With no rows
        /// selected, order stays null and null is stored.
        /// </summary>
        private void orderLv_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (m_defaults_is_running) return;

            AttributeMgr A = new AttributeMgr("LOGI_ELEM");
            Ename E = new Ename();
            A.att_get("ORIG", ref E);
            DataItem D = Main.logiElemBars(E);
            object[] k = new object[0];
            if (D != null) D.getKeyList(ref k);

            string[] order = null;
            int[] siLst = new int[this.orderLv.SelectedIndices.Count];
            this.orderLv.SelectedIndices.CopyTo(siLst, 0);

            for (int i = 0; i < siLst.Length; ++i)
            {
                // The key is read from the picked row (second column), since the list view only
                // holds keys that have a LABEL entry. Inserting at 0 stores the picks in reverse
                // of their index order.
                order = CplArray.InsertAt(order, 0, this.orderLv.Items[siLst[i]].SubItems[1].Text);
            }

            A.att_set("LABEL_BAR\\ORDER", order);

        }


        /// <summary>
        /// Static, so it works only on the attribute and the data files, not on the dialog.
        /// </summary>
        private static void init()
        {
            AttributeMgr A = new AttributeMgr("LOGI_ELEM");
            DtaFilePointer F = new DtaFilePointer();
            DtaFilePointer BIM_F = new DtaFilePointer();

            Ename E = new Ename();
            Boolean org = A.att_get("ORIG", ref E);
            if (org) F = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kReadWrite, E, null);

            Ename BIM_E = new Ename();
            Boolean bim_dta_exists = false;
            // The BIM_MODEL reference is only followed when elevationType holds for E.
            if (cpl.elevationType(E))
            {
                // holding ansicht
                if (F != null) bim_dta_exists = F.get(new object[] { "BIM_MODEL" }, ref BIM_E);
                // The flag is reset to whether the open succeeded, so later reads, writes and the
                // close touch BIM_F only when it is open.
                if (bim_dta_exists) { BIM_F = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kReadWrite, BIM_E, null); bim_dta_exists = BIM_F != null; }
            }

            string[] order = new string[] { };
            if (F != null) F.get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, ref order);

            DataItem D = null;
            if (bim_dta_exists)
            {
                D = new DataItem();
                D = BIM_F.get(new object[] { "DIMENSION", "LABEL", "BAR", "LDR" });
            }
            else if (org && F != null)
            {
                // standard stabansicht
                D = new DataItem();
                D = F.get(new object[] { "DIMENSION", "LABEL", "BAR", "LDR" });
            }

            // A missing or empty stored order leaves the attribute's earlier value in place.
            if (order.Length != 0)
            {
                A.att_set("LABEL_BAR\\ORDER", order);
            }

            // A default label layout is made only when ORIG was found and no LDR entry was read
            // from the chosen file.
            if (org && D == null)
            {
                new AttributeMgr("LDR", "BAR").init();

                DataItem subtyps = Main.ldrSubtypes();
                string cfg_name = "";
                subtyps.get(new object[] { "BAR", "SOURCE" }, ref cfg_name);

                D = Main.cfgGet(cfg_name);

                // These fixed values are set on the item loaded from the configured BAR source.
                D.set("DIR", "H");
                D.set("FRAME", 0);
                D.set("BASELINE", 0);
                D.set("ALIGN", "TC");
                // The default goes to the BIM file when it is open, and otherwise to F.
                if (bim_dta_exists)
                {
                    BIM_F.set(new object[] { "DIMENSION", "LABEL", "BAR", "LDR" }, D);
                } else if (F != null)
                {
                    F.set(new object[] { "DIMENSION", "LABEL", "BAR", "LDR" }, D);
                }
            }

            if (org) DtaFilePointer.close(ref F);
            if (bim_dta_exists) DtaFilePointer.close(ref BIM_F);

        } // init



        /// <summary>
        /// init runs before ShowDialog, so the attribute holds the file's order before the dialog
        /// reads it.
        /// </summary>
        public new void menu()
        {
            AttributeMgr A = new AttributeMgr("LOGI_ELEM");
            Ename E = new Ename();
            A.att_get("ORIG", ref E);

            LogiElemLabelBarDlg.init();

            this.ShowDialog();
            if (m_ret == 1)
            {
                string[] order = new string[] { };

                // Writing back happens only when the attribute can be read. The file is opened
                // again here because init has already closed it.
                if (A.att_get("LABEL_BAR\\ORDER", ref order))
                {
                    DtaFilePointer F = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kReadWrite, E, null);
                    if (F != null) F.set(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, order);
                    DtaFilePointer.close(ref F);
                }

            }

        } // menu


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogiElemLabelBarDlg));
            this.orderLv = new System.Windows.Forms.ListView();
            this.orderLbl = new System.Windows.Forms.Label();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(81, 214);
            this.panel4.TabIndex = 0;
            // 
            // orderLv
            // 
            this.orderLv.FullRowSelect = true;
            this.orderLv.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.orderLv.HideSelection = false;
            this.orderLv.Location = new System.Drawing.Point(9, 30);
            this.orderLv.Name = "orderLv";
            this.orderLv.Size = new System.Drawing.Size(302, 178);
            this.orderLv.TabIndex = 1;
            this.orderLv.UseCompatibleStateImageBehavior = false;
            this.orderLv.View = System.Windows.Forms.View.Details;
            this.orderLv.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.orderLv_ItemSelectionChanged);
            // 
            // orderLbl
            // 
            this.orderLbl.AutoSize = true;
            this.orderLbl.Location = new System.Drawing.Point(12, 9);
            this.orderLbl.Name = "orderLbl";
            this.orderLbl.Size = new System.Drawing.Size(36, 13);
            this.orderLbl.TabIndex = 2;
            this.orderLbl.Text = "Artikel";
            // 
            // LogiElemLabelBarDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(318, 246);
            this.Controls.Add(this.orderLbl);
            this.Controls.Add(this.orderLv);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AthLogiElemLabelBarDlg";
            this.Text = "Stäbe beschriften";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.orderLv, 0);
            this.Controls.SetChildIndex(this.orderLbl, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    } // LogiElemLabelBarDlg

}
