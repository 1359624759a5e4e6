using Cpl_Net;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public class CplLabelTextBox : cplTextBox
    {
        private System.ComponentModel.IContainer components;

        public CplLabelTextBox()
        {
        }

        /// <summary>
        /// Validates the specified label.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="country">The country.</param>
        public void Validate(ref string label, string country)
        {
            string txt = Text;
            txt = txt.Trim();
            _ = Main.bezSet(ref label, txt, country);
            if (txt == "" && label != "")
            {
                if (MessageBox.Show(Main.msgGet("ATH_DIM_309", "Text komplett entfernen"), Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    label = "";
                }
                else
                {
                    _ = Main.bezSet(ref label, txt, country);
                }
            }
            Text = Main.bezGet(label, country);
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // CplLabelTextBox
            // 
            Size = new System.Drawing.Size(36, 23);
            Text = "...";
            ResumeLayout(false);

        }
    }
}
