namespace QuavaNorSharp.Dialoge
{
  partial class DlSlide9Dlg
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlSlide9Dlg));
      this.lb_txt_lst = new System.Windows.Forms.ListBox();
      this.btn_prev = new System.Windows.Forms.Button();
      this.btn_next = new System.Windows.Forms.Button();
      this.gb1 = new System.Windows.Forms.GroupBox();
      this.lbl_text = new System.Windows.Forms.Label();
      this.img0 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img8 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img1 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img7 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img3 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img6 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img2 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img5 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.img4 = new QuavaNorSharp.Controls.CplDisplayImage();
      this.panel4.SuspendLayout();
      this.gb1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.img0)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.img4)).BeginInit();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new System.Drawing.Point(465, 388);
      this.panel4.TabIndex = 0;
      // 
      // lb_txt_lst
      // 
      this.lb_txt_lst.FormattingEnabled = true;
      this.lb_txt_lst.Location = new System.Drawing.Point(12, 17);
      this.lb_txt_lst.Name = "lb_txt_lst";
      this.lb_txt_lst.Size = new System.Drawing.Size(214, 355);
      this.lb_txt_lst.TabIndex = 1;
      this.lb_txt_lst.SelectedIndexChanged += new System.EventHandler(this.lb_txt_lst_SelectedIndexChanged);
      this.lb_txt_lst.DoubleClick += new System.EventHandler(this.lb_txt_lst_DoubleClick);
      // 
      // btn_prev
      // 
      this.btn_prev.Location = new System.Drawing.Point(40, 386);
      this.btn_prev.Name = "btn_prev";
      this.btn_prev.Size = new System.Drawing.Size(75, 23);
      this.btn_prev.TabIndex = 2;
      this.btn_prev.Text = "&Vorher";
      this.btn_prev.UseVisualStyleBackColor = true;
      this.btn_prev.Click += new System.EventHandler(this.btn_prev_Click);
      // 
      // btn_next
      // 
      this.btn_next.Location = new System.Drawing.Point(121, 386);
      this.btn_next.Name = "btn_next";
      this.btn_next.Size = new System.Drawing.Size(75, 23);
      this.btn_next.TabIndex = 3;
      this.btn_next.Text = "&Nächster";
      this.btn_next.UseVisualStyleBackColor = true;
      this.btn_next.Click += new System.EventHandler(this.btn_next_Click);
      // 
      // gb1
      // 
      this.gb1.Controls.Add(this.lbl_text);
      this.gb1.Location = new System.Drawing.Point(232, 328);
      this.gb1.Name = "gb1";
      this.gb1.Size = new System.Drawing.Size(461, 46);
      this.gb1.TabIndex = 4;
      this.gb1.TabStop = false;
      // 
      // lbl_text
      // 
      this.lbl_text.AutoSize = true;
      this.lbl_text.Location = new System.Drawing.Point(16, 16);
      this.lbl_text.Name = "lbl_text";
      this.lbl_text.Size = new System.Drawing.Size(35, 13);
      this.lbl_text.TabIndex = 0;
      this.lbl_text.Text = "label1";
      // 
      // img0
      // 
      this.img0.BackColor = System.Drawing.Color.Transparent;
      this.img0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img0.Cursor = System.Windows.Forms.Cursors.Default;
      this.img0.Location = new System.Drawing.Point(232, 17);
      this.img0.Name = "img0";
      this.img0.Size = new System.Drawing.Size(150, 100);
      this.img0.TabIndex = 59;
      this.img0.TabStop = false;
      this.img0.DoubleClick += new System.EventHandler(this.img0_DoubleClick);
      this.img0.Click += new System.EventHandler(this.img0_Click);
      // 
      // img8
      // 
      this.img8.BackColor = System.Drawing.Color.Transparent;
      this.img8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img8.Cursor = System.Windows.Forms.Cursors.Default;
      this.img8.Location = new System.Drawing.Point(544, 227);
      this.img8.Name = "img8";
      this.img8.Size = new System.Drawing.Size(150, 100);
      this.img8.TabIndex = 67;
      this.img8.TabStop = false;
      this.img8.DoubleClick += new System.EventHandler(this.img8_DoubleClick);
      this.img8.Click += new System.EventHandler(this.img8_Click);
      // 
      // img1
      // 
      this.img1.BackColor = System.Drawing.Color.Transparent;
      this.img1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img1.Cursor = System.Windows.Forms.Cursors.Default;
      this.img1.Location = new System.Drawing.Point(388, 17);
      this.img1.Name = "img1";
      this.img1.Size = new System.Drawing.Size(150, 100);
      this.img1.TabIndex = 60;
      this.img1.TabStop = false;
      this.img1.DoubleClick += new System.EventHandler(this.img1_DoubleClick);
      this.img1.Click += new System.EventHandler(this.img1_Click);
      // 
      // img7
      // 
      this.img7.BackColor = System.Drawing.Color.Transparent;
      this.img7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img7.Cursor = System.Windows.Forms.Cursors.Default;
      this.img7.Location = new System.Drawing.Point(388, 227);
      this.img7.Name = "img7";
      this.img7.Size = new System.Drawing.Size(150, 100);
      this.img7.TabIndex = 66;
      this.img7.TabStop = false;
      this.img7.DoubleClick += new System.EventHandler(this.img7_Click);
      this.img7.Click += new System.EventHandler(this.img7_Click);
      // 
      // img3
      // 
      this.img3.BackColor = System.Drawing.Color.Transparent;
      this.img3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img3.Cursor = System.Windows.Forms.Cursors.Default;
      this.img3.Location = new System.Drawing.Point(232, 122);
      this.img3.Name = "img3";
      this.img3.Size = new System.Drawing.Size(150, 100);
      this.img3.TabIndex = 61;
      this.img3.TabStop = false;
      this.img3.DoubleClick += new System.EventHandler(this.img3_DoubleClick);
      this.img3.Click += new System.EventHandler(this.img3_Click);
      // 
      // img6
      // 
      this.img6.BackColor = System.Drawing.Color.Transparent;
      this.img6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img6.Cursor = System.Windows.Forms.Cursors.Default;
      this.img6.Location = new System.Drawing.Point(232, 227);
      this.img6.Name = "img6";
      this.img6.Size = new System.Drawing.Size(150, 100);
      this.img6.TabIndex = 65;
      this.img6.TabStop = false;
      this.img6.DoubleClick += new System.EventHandler(this.img6_Click);
      this.img6.Click += new System.EventHandler(this.img6_Click);
      // 
      // img2
      // 
      this.img2.BackColor = System.Drawing.Color.Transparent;
      this.img2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img2.Cursor = System.Windows.Forms.Cursors.Default;
      this.img2.Location = new System.Drawing.Point(544, 17);
      this.img2.Name = "img2";
      this.img2.Size = new System.Drawing.Size(150, 100);
      this.img2.TabIndex = 62;
      this.img2.TabStop = false;
      this.img2.DoubleClick += new System.EventHandler(this.img2_DoubleClick);
      this.img2.Click += new System.EventHandler(this.img2_Click);
      // 
      // img5
      // 
      this.img5.BackColor = System.Drawing.Color.Transparent;
      this.img5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img5.Cursor = System.Windows.Forms.Cursors.Default;
      this.img5.Location = new System.Drawing.Point(544, 122);
      this.img5.Name = "img5";
      this.img5.Size = new System.Drawing.Size(150, 100);
      this.img5.TabIndex = 64;
      this.img5.TabStop = false;
      this.img5.DoubleClick += new System.EventHandler(this.img5_Click);
      this.img5.Click += new System.EventHandler(this.img5_Click);
      // 
      // img4
      // 
      this.img4.BackColor = System.Drawing.Color.Transparent;
      this.img4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.img4.Cursor = System.Windows.Forms.Cursors.Default;
      this.img4.Location = new System.Drawing.Point(388, 122);
      this.img4.Name = "img4";
      this.img4.Size = new System.Drawing.Size(150, 100);
      this.img4.TabIndex = 63;
      this.img4.TabStop = false;
      this.img4.DoubleClick += new System.EventHandler(this.img4_DoubleClick);
      this.img4.Click += new System.EventHandler(this.img4_Click);
      // 
      // DlSlide9Dlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(702, 420);
      this.Controls.Add(this.img0);
      this.Controls.Add(this.img8);
      this.Controls.Add(this.img1);
      this.Controls.Add(this.img7);
      this.Controls.Add(this.img3);
      this.Controls.Add(this.img6);
      this.Controls.Add(this.img2);
      this.Controls.Add(this.img5);
      this.Controls.Add(this.img4);
      this.Controls.Add(this.gb1);
      this.Controls.Add(this.btn_next);
      this.Controls.Add(this.lb_txt_lst);
      this.Controls.Add(this.btn_prev);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = false;
      this.MinimumSize = new System.Drawing.Size(708, 446);
      this.Name = "CplDlSlide9Dlg";
      this.Text = "DL_SLIDE9";
      this.Controls.SetChildIndex(this.btn_prev, 0);
      this.Controls.SetChildIndex(this.lb_txt_lst, 0);
      this.Controls.SetChildIndex(this.btn_next, 0);
      this.Controls.SetChildIndex(this.gb1, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.Controls.SetChildIndex(this.img4, 0);
      this.Controls.SetChildIndex(this.img5, 0);
      this.Controls.SetChildIndex(this.img2, 0);
      this.Controls.SetChildIndex(this.img6, 0);
      this.Controls.SetChildIndex(this.img3, 0);
      this.Controls.SetChildIndex(this.img7, 0);
      this.Controls.SetChildIndex(this.img1, 0);
      this.Controls.SetChildIndex(this.img8, 0);
      this.Controls.SetChildIndex(this.img0, 0);
      this.panel4.ResumeLayout(false);
      this.gb1.ResumeLayout(false);
      this.gb1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.img0)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.img4)).EndInit();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListBox lb_txt_lst;
    private System.Windows.Forms.Button btn_prev;
    private System.Windows.Forms.Button btn_next;
    private System.Windows.Forms.GroupBox gb1;
    private System.Windows.Forms.Label lbl_text;
    private QuavaNorSharp.Controls.CplDisplayImage img0;
    private QuavaNorSharp.Controls.CplDisplayImage img8;
    private QuavaNorSharp.Controls.CplDisplayImage img1;
    private QuavaNorSharp.Controls.CplDisplayImage img7;
    private QuavaNorSharp.Controls.CplDisplayImage img3;
    private QuavaNorSharp.Controls.CplDisplayImage img6;
    private QuavaNorSharp.Controls.CplDisplayImage img2;
    private QuavaNorSharp.Controls.CplDisplayImage img5;
    private QuavaNorSharp.Controls.CplDisplayImage img4;
  }
}
