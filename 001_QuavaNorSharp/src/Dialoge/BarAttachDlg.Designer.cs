using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    partial class BarAttachDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        
        private IContainer components = null;
                

        private CplDisplayImage pb_img;
        private GroupBox gb1;
        private GroupBox gb4;
        private GroupBox gb6;
        private RadioButton radio_planang_not;
        private RadioButton radio_planang_from_axis;
        private GroupBox gb5;
        private RadioButton radio_glazing_vertikal;
        private RadioButton radio_glazing_from_gl;
        private RadioButton radio_glazing_from_axis;
        private ComboBox cb_glazing;
        private GroupBox gb2;
        private GroupBox gb3;
        private RadioButton radio_main_horizontal;
        private RadioButton radio_main_vertikal;
        private RadioButton radio_main_from_axis;
        private ComboBox cb_main;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BarAttachDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.radio_planang_not = new System.Windows.Forms.RadioButton();
            this.radio_planang_from_axis = new System.Windows.Forms.RadioButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.radio_glazing_vertikal = new System.Windows.Forms.RadioButton();
            this.radio_glazing_from_gl = new System.Windows.Forms.RadioButton();
            this.radio_glazing_from_axis = new System.Windows.Forms.RadioButton();
            this.cb_glazing = new System.Windows.Forms.ComboBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.radio_main_horizontal = new System.Windows.Forms.RadioButton();
            this.radio_main_vertikal = new System.Windows.Forms.RadioButton();
            this.radio_main_from_axis = new System.Windows.Forms.RadioButton();
            this.cb_main = new System.Windows.Forms.ComboBox();
            this.pb_img = new QuavaNorSharp.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb4.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(508, 435);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gb1.Controls.Add(this.gb4);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Location = new System.Drawing.Point(452, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(286, 414);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Baugruppen";
            // 
            // gb4
            // 
            this.gb4.Controls.Add(this.gb6);
            this.gb4.Controls.Add(this.gb5);
            this.gb4.Controls.Add(this.cb_glazing);
            this.gb4.Location = new System.Drawing.Point(13, 178);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(263, 226);
            this.gb4.TabIndex = 1;
            this.gb4.TabStop = false;
            this.gb4.Text = "Verglasung";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.radio_planang_not);
            this.gb6.Controls.Add(this.radio_planang_from_axis);
            this.gb6.Location = new System.Drawing.Point(13, 147);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(239, 68);
            this.gb6.TabIndex = 4;
            this.gb6.TabStop = false;
            this.gb6.Text = "Flächenwinkel";
            // 
            // radio_planang_not
            // 
            this.radio_planang_not.AutoSize = true;
            this.radio_planang_not.Location = new System.Drawing.Point(6, 42);
            this.radio_planang_not.Name = "radio_planang_not";
            this.radio_planang_not.Size = new System.Drawing.Size(45, 17);
            this.radio_planang_not.TabIndex = 1;
            this.radio_planang_not.TabStop = true;
            this.radio_planang_not.Text = "kein";
            this.radio_planang_not.UseVisualStyleBackColor = true;
            this.radio_planang_not.CheckedChanged += new System.EventHandler(this.radio_planang_not_CheckedChanged);
            // 
            // radio_planang_from_axis
            // 
            this.radio_planang_from_axis.AutoSize = true;
            this.radio_planang_from_axis.Location = new System.Drawing.Point(6, 19);
            this.radio_planang_from_axis.Name = "radio_planang_from_axis";
            this.radio_planang_from_axis.Size = new System.Drawing.Size(104, 17);
            this.radio_planang_from_axis.TabIndex = 0;
            this.radio_planang_from_axis.TabStop = true;
            this.radio_planang_from_axis.Text = "von Hauptachse";
            this.radio_planang_from_axis.UseVisualStyleBackColor = true;
            this.radio_planang_from_axis.CheckedChanged += new System.EventHandler(this.radio_planang_from_axis_CheckedChanged);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.radio_glazing_vertikal);
            this.gb5.Controls.Add(this.radio_glazing_from_gl);
            this.gb5.Controls.Add(this.radio_glazing_from_axis);
            this.gb5.Location = new System.Drawing.Point(13, 46);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(239, 95);
            this.gb5.TabIndex = 3;
            this.gb5.TabStop = false;
            this.gb5.Text = "Ausrichtung";
            // 
            // radio_glazing_vertikal
            // 
            this.radio_glazing_vertikal.AutoSize = true;
            this.radio_glazing_vertikal.Location = new System.Drawing.Point(6, 65);
            this.radio_glazing_vertikal.Name = "radio_glazing_vertikal";
            this.radio_glazing_vertikal.Size = new System.Drawing.Size(60, 17);
            this.radio_glazing_vertikal.TabIndex = 2;
            this.radio_glazing_vertikal.TabStop = true;
            this.radio_glazing_vertikal.Text = "Vertikal";
            this.radio_glazing_vertikal.UseVisualStyleBackColor = true;
            this.radio_glazing_vertikal.CheckedChanged += new System.EventHandler(this.radio_glazing_vertikal_CheckedChanged);
            // 
            // radio_glazing_from_gl
            // 
            this.radio_glazing_from_gl.AutoSize = true;
            this.radio_glazing_from_gl.Location = new System.Drawing.Point(6, 42);
            this.radio_glazing_from_gl.Name = "radio_glazing_from_gl";
            this.radio_glazing_from_gl.Size = new System.Drawing.Size(133, 17);
            this.radio_glazing_from_gl.TabIndex = 1;
            this.radio_glazing_from_gl.TabStop = true;
            this.radio_glazing_from_gl.Text = "von Verglasungsachse";
            this.radio_glazing_from_gl.UseVisualStyleBackColor = true;
            this.radio_glazing_from_gl.CheckedChanged += new System.EventHandler(this.radio_glazing_from_gl_CheckedChanged);
            // 
            // radio_glazing_from_axis
            // 
            this.radio_glazing_from_axis.AutoSize = true;
            this.radio_glazing_from_axis.Location = new System.Drawing.Point(6, 19);
            this.radio_glazing_from_axis.Name = "radio_glazing_from_axis";
            this.radio_glazing_from_axis.Size = new System.Drawing.Size(104, 17);
            this.radio_glazing_from_axis.TabIndex = 0;
            this.radio_glazing_from_axis.TabStop = true;
            this.radio_glazing_from_axis.Text = "von Hauptachse";
            this.radio_glazing_from_axis.UseVisualStyleBackColor = true;
            this.radio_glazing_from_axis.CheckedChanged += new System.EventHandler(this.radio_glazing_from_axis_CheckedChanged);
            // 
            // cb_glazing
            // 
            this.cb_glazing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_glazing.FormattingEnabled = true;
            this.cb_glazing.Location = new System.Drawing.Point(9, 19);
            this.cb_glazing.Name = "cb_glazing";
            this.cb_glazing.Size = new System.Drawing.Size(243, 21);
            this.cb_glazing.TabIndex = 2;
            this.cb_glazing.SelectedIndexChanged += new System.EventHandler(this.cb_glazing_SelectedIndexChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.gb3);
            this.gb2.Controls.Add(this.cb_main);
            this.gb2.Location = new System.Drawing.Point(11, 21);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(265, 151);
            this.gb2.TabIndex = 0;
            this.gb2.TabStop = false;
            this.gb2.Text = "Hauptprofil";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.radio_main_horizontal);
            this.gb3.Controls.Add(this.radio_main_vertikal);
            this.gb3.Controls.Add(this.radio_main_from_axis);
            this.gb3.Location = new System.Drawing.Point(15, 46);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(239, 95);
            this.gb3.TabIndex = 1;
            this.gb3.TabStop = false;
            this.gb3.Text = "Ausrichtung";
            // 
            // radio_main_horizontal
            // 
            this.radio_main_horizontal.AutoSize = true;
            this.radio_main_horizontal.Location = new System.Drawing.Point(6, 65);
            this.radio_main_horizontal.Name = "radio_main_horizontal";
            this.radio_main_horizontal.Size = new System.Drawing.Size(72, 17);
            this.radio_main_horizontal.TabIndex = 2;
            this.radio_main_horizontal.TabStop = true;
            this.radio_main_horizontal.Text = "Horizontal";
            this.radio_main_horizontal.UseVisualStyleBackColor = true;
            this.radio_main_horizontal.CheckedChanged += new System.EventHandler(this.radio_main_horizontal_CheckedChanged);
            // 
            // radio_main_vertikal
            // 
            this.radio_main_vertikal.AutoSize = true;
            this.radio_main_vertikal.Location = new System.Drawing.Point(6, 42);
            this.radio_main_vertikal.Name = "radio_main_vertikal";
            this.radio_main_vertikal.Size = new System.Drawing.Size(60, 17);
            this.radio_main_vertikal.TabIndex = 1;
            this.radio_main_vertikal.TabStop = true;
            this.radio_main_vertikal.Text = "Vertikal";
            this.radio_main_vertikal.UseVisualStyleBackColor = true;
            this.radio_main_vertikal.CheckedChanged += new System.EventHandler(this.radio_main_vertikal_CheckedChanged);
            // 
            // radio_main_from_axis
            // 
            this.radio_main_from_axis.AutoSize = true;
            this.radio_main_from_axis.Location = new System.Drawing.Point(6, 19);
            this.radio_main_from_axis.Name = "radio_main_from_axis";
            this.radio_main_from_axis.Size = new System.Drawing.Size(104, 17);
            this.radio_main_from_axis.TabIndex = 0;
            this.radio_main_from_axis.TabStop = true;
            this.radio_main_from_axis.Text = "von Hauptachse";
            this.radio_main_from_axis.UseVisualStyleBackColor = true;
            this.radio_main_from_axis.CheckedChanged += new System.EventHandler(this.radio_main_from_axis_CheckedChanged);
            // 
            // cb_main
            // 
            this.cb_main.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_main.FormattingEnabled = true;
            this.cb_main.Location = new System.Drawing.Point(11, 19);
            this.cb_main.Name = "cb_main";
            this.cb_main.Size = new System.Drawing.Size(243, 21);
            this.cb_main.TabIndex = 0;
            this.cb_main.SelectedIndexChanged += new System.EventHandler(this.cb_main_SelectedIndexChanged);
            // 
            // pb_img
            // 
            this.pb_img.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pb_img.BackColor = System.Drawing.SystemColors.Control;
            this.pb_img.Cursor = System.Windows.Forms.Cursors.Default;
            this.pb_img.Location = new System.Drawing.Point(8, 16);
            this.pb_img.Name = "pb_img";
            this.pb_img.Size = new System.Drawing.Size(438, 409);
            this.pb_img.TabIndex = 38;
            this.pb_img.TabStop = false;
            // 
            // BarAttachDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 467);
            this.Controls.Add(this.pb_img);
            this.Controls.Add(this.gb1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(761, 503);
            this.Name = "AthBarAttachDlg";
            this.Text = "Stabbaugruppen zuweisen";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.pb_img, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb4.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_img)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
