/*
 * Lets the user pick one AutoCAD table style from a list box. DlgInit fills the list from
 * Cpl_Net.Main.acad_tablestyles and selects the first entry. That selection fires the handler, so
 * _currentStyle holds the chosen name; with no styles it stays empty.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace SolriNia.Dialoge
{
    public class AcadTableStylesDlg : QuavaNorSharp.Basics.CplForm
    {
        private IContainer components;
        public string _currentStyle = "";
        private ListBox stylesLb;

        public AcadTableStylesDlg()
        {
            InitializeComponent();
            this.m_isInitialized = true;
        }

        public override void DlgInit()
        {
            //Dlg Language

            this.setFormText("PELDETRO_CS_TABLE_004", "AutoCAD Tabellenstile");
            this.btn_OK.Text = Cpl_Net.Main.msgGet("DLG_001", "OK");

            var tStyles = Cpl_Net.Main.acad_tablestyles();

            if (tStyles != null)
            {
                foreach (string s in tStyles)
                {
                    this.stylesLb.Items.Add(s);
                }
            }
            if (tStyles != null && tStyles.Length != 0)
            {
                // Selecting index 0 raises SelectedIndexChanged, so _currentStyle is set before
                // the user touches the list.
                this.stylesLb.SelectedIndex = 0;
            }
        }

        private void stylesLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._currentStyle = this.stylesLb.SelectedItem.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Moves the inherited panel4, hides the inherited help button and adds the list box on top
        /// of the base controls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(AcadTableStylesDlg));
            this.stylesLb = new System.Windows.Forms.ListBox();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            this.panel4.Location = new System.Drawing.Point(42, 128);
            this.panel4.TabIndex = 0;
            this.btn_Help.Visible = false;
            this.stylesLb.FormattingEnabled = true;
            this.stylesLb.Location = new System.Drawing.Point(9, 8);
            this.stylesLb.Name = "stylesLb";
            this.stylesLb.Size = new System.Drawing.Size(219, 108);
            this.stylesLb.TabIndex = 38;
            this.stylesLb.SelectedIndexChanged += new System.EventHandler(this.stylesLb_SelectedIndexChanged);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(236, 160);
            this.Controls.Add(this.stylesLb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("$this.Icon")));
            this.Name = "AcadTableStylesDlg";
            this.Text = "AutoCAD Tabellenstile";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.stylesLb, 0);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
