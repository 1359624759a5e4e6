/*
 * Builds the dialog's layout: a left and a right group box, each holding a top and a bottom group
 * of three radio buttons (Gehrung, horizontal, vertical), the preview image between them, and the
 * similar-elements list and take button below. Each radio button's Click, the list's
 * SelectedIndexChanged and the button's Click are wired to their handlers. The static _elemData
 * store at the end is shared by every instance and by the static congenial method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    partial class ElemCutDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElemCutDlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.gb3 = new System.Windows.Forms.GroupBox();
            this.radio_bl_g = new System.Windows.Forms.RadioButton();
            this.radio_bl_v = new System.Windows.Forms.RadioButton();
            this.radio_bl_h = new System.Windows.Forms.RadioButton();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.radio_tl_g = new System.Windows.Forms.RadioButton();
            this.radio_tl_v = new System.Windows.Forms.RadioButton();
            this.radio_tl_h = new System.Windows.Forms.RadioButton();
            this.displayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
            this.gb4 = new System.Windows.Forms.GroupBox();
            this.gb6 = new System.Windows.Forms.GroupBox();
            this.radio_br_g = new System.Windows.Forms.RadioButton();
            this.radio_br_v = new System.Windows.Forms.RadioButton();
            this.radio_br_h = new System.Windows.Forms.RadioButton();
            this.gb5 = new System.Windows.Forms.GroupBox();
            this.radio_tr_g = new System.Windows.Forms.RadioButton();
            this.radio_tr_v = new System.Windows.Forms.RadioButton();
            this.radio_tr_h = new System.Windows.Forms.RadioButton();
            this.lbl = new System.Windows.Forms.Label();
            this.lb_cogenial = new System.Windows.Forms.ListBox();
            this.btn_take = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb3.SuspendLayout();
            this.gb2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).BeginInit();
            this.gb4.SuspendLayout();
            this.gb6.SuspendLayout();
            this.gb5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(479, 462);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.gb3);
            this.gb1.Controls.Add(this.gb2);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(189, 300);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Links";
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.radio_bl_g);
            this.gb3.Controls.Add(this.radio_bl_v);
            this.gb3.Controls.Add(this.radio_bl_h);
            this.gb3.Location = new System.Drawing.Point(16, 186);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(155, 96);
            this.gb3.TabIndex = 39;
            this.gb3.TabStop = false;
            this.gb3.Text = "Unten";
            // 
            // radio_bl_g
            // 
            this.radio_bl_g.AutoSize = true;
            this.radio_bl_g.Location = new System.Drawing.Point(6, 19);
            this.radio_bl_g.Name = "radio_bl_g";
            this.radio_bl_g.Size = new System.Drawing.Size(66, 17);
            this.radio_bl_g.TabIndex = 38;
            this.radio_bl_g.TabStop = true;
            this.radio_bl_g.Text = "Gehrung";
            this.radio_bl_g.UseVisualStyleBackColor = true;
            this.radio_bl_g.Click += new System.EventHandler(this.radio_bl_g_Click);
            // 
            // radio_bl_v
            // 
            this.radio_bl_v.AutoSize = true;
            this.radio_bl_v.Location = new System.Drawing.Point(6, 65);
            this.radio_bl_v.Name = "radio_bl_v";
            this.radio_bl_v.Size = new System.Drawing.Size(125, 17);
            this.radio_bl_v.TabIndex = 40;
            this.radio_bl_v.TabStop = true;
            this.radio_bl_v.Text = "Vertikal durchlaufend";
            this.radio_bl_v.UseVisualStyleBackColor = true;
            this.radio_bl_v.Click += new System.EventHandler(this.radio_bl_v_Click);
            // 
            // radio_bl_h
            // 
            this.radio_bl_h.AutoSize = true;
            this.radio_bl_h.Location = new System.Drawing.Point(6, 42);
            this.radio_bl_h.Name = "radio_bl_h";
            this.radio_bl_h.Size = new System.Drawing.Size(137, 17);
            this.radio_bl_h.TabIndex = 39;
            this.radio_bl_h.TabStop = true;
            this.radio_bl_h.Text = "Horizontal durchlaufend";
            this.radio_bl_h.UseVisualStyleBackColor = true;
            this.radio_bl_h.Click += new System.EventHandler(this.radio_bl_h_Click);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.radio_tl_g);
            this.gb2.Controls.Add(this.radio_tl_v);
            this.gb2.Controls.Add(this.radio_tl_h);
            this.gb2.Location = new System.Drawing.Point(16, 19);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(155, 96);
            this.gb2.TabIndex = 38;
            this.gb2.TabStop = false;
            this.gb2.Text = "Oben";
            // 
            // radio_tl_g
            // 
            this.radio_tl_g.AutoSize = true;
            this.radio_tl_g.Location = new System.Drawing.Point(6, 19);
            this.radio_tl_g.Name = "radio_tl_g";
            this.radio_tl_g.Size = new System.Drawing.Size(66, 17);
            this.radio_tl_g.TabIndex = 38;
            this.radio_tl_g.TabStop = true;
            this.radio_tl_g.Text = "Gehrung";
            this.radio_tl_g.UseVisualStyleBackColor = true;
            this.radio_tl_g.Click += new System.EventHandler(this.radio_tl_g_Click);
            // 
            // radio_tl_v
            // 
            this.radio_tl_v.AutoSize = true;
            this.radio_tl_v.Location = new System.Drawing.Point(6, 65);
            this.radio_tl_v.Name = "radio_tl_v";
            this.radio_tl_v.Size = new System.Drawing.Size(125, 17);
            this.radio_tl_v.TabIndex = 40;
            this.radio_tl_v.TabStop = true;
            this.radio_tl_v.Text = "Vertikal durchlaufend";
            this.radio_tl_v.UseVisualStyleBackColor = true;
            this.radio_tl_v.Click += new System.EventHandler(this.radio_tl_v_Click);
            // 
            // radio_tl_h
            // 
            this.radio_tl_h.AutoSize = true;
            this.radio_tl_h.Location = new System.Drawing.Point(6, 42);
            this.radio_tl_h.Name = "radio_tl_h";
            this.radio_tl_h.Size = new System.Drawing.Size(137, 17);
            this.radio_tl_h.TabIndex = 39;
            this.radio_tl_h.TabStop = true;
            this.radio_tl_h.Text = "Horizontal durchlaufend";
            this.radio_tl_h.UseVisualStyleBackColor = true;
            this.radio_tl_h.Click += new System.EventHandler(this.radio_tl_h_Click);
            // 
            // displayImage1
            // 
            this.displayImage1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.displayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.displayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.displayImage1.Location = new System.Drawing.Point(207, 12);
            this.displayImage1.Name = "displayImage1";
            this.displayImage1.Size = new System.Drawing.Size(300, 300);
            this.displayImage1.TabIndex = 38;
            this.displayImage1.TabStop = false;
            // 
            // gb4
            // 
            this.gb4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb4.Controls.Add(this.gb6);
            this.gb4.Controls.Add(this.gb5);
            this.gb4.Location = new System.Drawing.Point(513, 12);
            this.gb4.Name = "gb4";
            this.gb4.Size = new System.Drawing.Size(189, 300);
            this.gb4.TabIndex = 2;
            this.gb4.TabStop = false;
            this.gb4.Text = "Rechts";
            // 
            // gb6
            // 
            this.gb6.Controls.Add(this.radio_br_g);
            this.gb6.Controls.Add(this.radio_br_v);
            this.gb6.Controls.Add(this.radio_br_h);
            this.gb6.Location = new System.Drawing.Point(16, 186);
            this.gb6.Name = "gb6";
            this.gb6.Size = new System.Drawing.Size(155, 96);
            this.gb6.TabIndex = 39;
            this.gb6.TabStop = false;
            this.gb6.Text = "Unten";
            // 
            // radio_br_g
            // 
            this.radio_br_g.AutoSize = true;
            this.radio_br_g.Location = new System.Drawing.Point(6, 19);
            this.radio_br_g.Name = "radio_br_g";
            this.radio_br_g.Size = new System.Drawing.Size(66, 17);
            this.radio_br_g.TabIndex = 38;
            this.radio_br_g.TabStop = true;
            this.radio_br_g.Text = "Gehrung";
            this.radio_br_g.UseVisualStyleBackColor = true;
            this.radio_br_g.Click += new System.EventHandler(this.radio_br_g_Click);
            // 
            // radio_br_v
            // 
            this.radio_br_v.AutoSize = true;
            this.radio_br_v.Location = new System.Drawing.Point(6, 65);
            this.radio_br_v.Name = "radio_br_v";
            this.radio_br_v.Size = new System.Drawing.Size(125, 17);
            this.radio_br_v.TabIndex = 40;
            this.radio_br_v.TabStop = true;
            this.radio_br_v.Text = "Vertikal durchlaufend";
            this.radio_br_v.UseVisualStyleBackColor = true;
            this.radio_br_v.Click += new System.EventHandler(this.radio_br_v_Click);
            // 
            // radio_br_h
            // 
            this.radio_br_h.AutoSize = true;
            this.radio_br_h.Location = new System.Drawing.Point(6, 42);
            this.radio_br_h.Name = "radio_br_h";
            this.radio_br_h.Size = new System.Drawing.Size(137, 17);
            this.radio_br_h.TabIndex = 39;
            this.radio_br_h.TabStop = true;
            this.radio_br_h.Text = "Horizontal durchlaufend";
            this.radio_br_h.UseVisualStyleBackColor = true;
            this.radio_br_h.Click += new System.EventHandler(this.radio_br_h_Click);
            // 
            // gb5
            // 
            this.gb5.Controls.Add(this.radio_tr_g);
            this.gb5.Controls.Add(this.radio_tr_v);
            this.gb5.Controls.Add(this.radio_tr_h);
            this.gb5.Location = new System.Drawing.Point(16, 19);
            this.gb5.Name = "gb5";
            this.gb5.Size = new System.Drawing.Size(155, 96);
            this.gb5.TabIndex = 38;
            this.gb5.TabStop = false;
            this.gb5.Text = "Oben";
            // 
            // radio_tr_g
            // 
            this.radio_tr_g.AutoSize = true;
            this.radio_tr_g.Location = new System.Drawing.Point(6, 19);
            this.radio_tr_g.Name = "radio_tr_g";
            this.radio_tr_g.Size = new System.Drawing.Size(66, 17);
            this.radio_tr_g.TabIndex = 38;
            this.radio_tr_g.TabStop = true;
            this.radio_tr_g.Text = "Gehrung";
            this.radio_tr_g.UseVisualStyleBackColor = true;
            this.radio_tr_g.Click += new System.EventHandler(this.radio_tr_g_Click);
            // 
            // radio_tr_v
            // 
            this.radio_tr_v.AutoSize = true;
            this.radio_tr_v.Location = new System.Drawing.Point(6, 65);
            this.radio_tr_v.Name = "radio_tr_v";
            this.radio_tr_v.Size = new System.Drawing.Size(125, 17);
            this.radio_tr_v.TabIndex = 40;
            this.radio_tr_v.TabStop = true;
            this.radio_tr_v.Text = "Vertikal durchlaufend";
            this.radio_tr_v.UseVisualStyleBackColor = true;
            this.radio_tr_v.Click += new System.EventHandler(this.radio_tr_v_Click);
            // 
            // radio_tr_h
            // 
            this.radio_tr_h.AutoSize = true;
            this.radio_tr_h.Location = new System.Drawing.Point(6, 42);
            this.radio_tr_h.Name = "radio_tr_h";
            this.radio_tr_h.Size = new System.Drawing.Size(137, 17);
            this.radio_tr_h.TabIndex = 39;
            this.radio_tr_h.TabStop = true;
            this.radio_tr_h.Text = "Horizontal durchlaufend";
            this.radio_tr_h.UseVisualStyleBackColor = true;
            this.radio_tr_h.Click += new System.EventHandler(this.radio_tr_h_Click);
            // 
            // lbl
            // 
            this.lbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(204, 315);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(57, 13);
            this.lbl.TabIndex = 3;
            this.lbl.Text = "Gleichartig";
            // 
            // lb_cogenial
            // 
            this.lb_cogenial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_cogenial.FormattingEnabled = true;
            this.lb_cogenial.Location = new System.Drawing.Point(207, 331);
            this.lb_cogenial.Name = "lb_cogenial";
            this.lb_cogenial.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lb_cogenial.Size = new System.Drawing.Size(300, 95);
            this.lb_cogenial.TabIndex = 4;
            this.lb_cogenial.SelectedIndexChanged += new System.EventHandler(this.lb_cogenial_SelectedIndexChanged);
            // 
            // btn_take
            // 
            this.btn_take.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_take.Location = new System.Drawing.Point(407, 432);
            this.btn_take.Name = "btn_take";
            this.btn_take.Size = new System.Drawing.Size(100, 23);
            this.btn_take.TabIndex = 42;
            this.btn_take.Tag = "";
            this.btn_take.Text = "Übernehmen...";
            this.btn_take.UseVisualStyleBackColor = true;
            this.btn_take.Click += new System.EventHandler(this.btn_take_Click);
            // 
            // ElemCutDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(716, 494);
            this.Controls.Add(this.btn_take);
            this.Controls.Add(this.lb_cogenial);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.gb4);
            this.Controls.Add(this.displayImage1);
            this.Controls.Add(this.gb1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(732, 530);
            this.Name = "AthElemCutDlg";
            this.Text = "Zuschnitt Blendrahmen Fenster";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.displayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb4, 0);
            this.Controls.SetChildIndex(this.lbl, 0);
            this.Controls.SetChildIndex(this.lb_cogenial, 0);
            this.Controls.SetChildIndex(this.btn_take, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.displayImage1)).EndInit();
            this.gb4.ResumeLayout(false);
            this.gb6.ResumeLayout(false);
            this.gb6.PerformLayout();
            this.gb5.ResumeLayout(false);
            this.gb5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gb1;
        private System.Windows.Forms.GroupBox gb3;
        private System.Windows.Forms.RadioButton radio_bl_g;
        private System.Windows.Forms.RadioButton radio_bl_v;
        private System.Windows.Forms.RadioButton radio_bl_h;
        private System.Windows.Forms.GroupBox gb2;
        private System.Windows.Forms.RadioButton radio_tl_g;
        private System.Windows.Forms.RadioButton radio_tl_v;
        private System.Windows.Forms.RadioButton radio_tl_h;
        /// <summary>
        /// Preview surface, anchored on all four sides so it grows with the form.
        /// </summary>
        private QuavaNorSharp.Controls.CplDisplayImage displayImage1;
        private System.Windows.Forms.GroupBox gb4;
        private System.Windows.Forms.GroupBox gb6;
        private System.Windows.Forms.RadioButton radio_br_g;
        private System.Windows.Forms.RadioButton radio_br_v;
        private System.Windows.Forms.RadioButton radio_br_h;
        private System.Windows.Forms.GroupBox gb5;
        private System.Windows.Forms.RadioButton radio_tr_g;
        private System.Windows.Forms.RadioButton radio_tr_v;
        private System.Windows.Forms.RadioButton radio_tr_h;
        private System.Windows.Forms.Label lbl;
        /// <summary>
        /// MultiExtended selection lets several similar elements be marked; row 0 holds the current
        /// element.
        /// </summary>
        private System.Windows.Forms.ListBox lb_cogenial;
        private System.Windows.Forms.Button btn_take;

        #region Data area

        /// <summary>
        /// Datenhaltung
        /// </summary>

        private static AttributeMgr _elemData = new AttributeMgr("ELEM");

        #endregion
    }
}
