using System.ComponentModel;
using System.Windows.Forms;
using Cpl_Net;

namespace QuavaNorSharp.Controls
{
    /// <summary>
    /// Label bearbeiten Button
    /// </summary>
    public class CplLabelEditButton : Button
    {
        private System.ComponentModel.IContainer components;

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
            // CplLabelEditButton
            // 
            Size = new System.Drawing.Size(36, 23);
            Text = "...";
            ResumeLayout(false);

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CplLabelEditButton"/> class.
        /// </summary>
        public CplLabelEditButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clickeds the specified label.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="country">The country.</param>
        /// <returns></returns>
        public string Clicked(string label, string country)
        {
            DlgEnv env = new DlgEnv();
            int appl = 0;
            string new_label = "";
            Dlg.LabelEdit(env, ref new_label, appl, label, country);
            return new_label;
        }
    }
}
