using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
  partial class ElevationDistributeDlg
  {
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
      ComponentResourceManager resources = new ComponentResourceManager(typeof(ElevationDistributeDlg));
      this.sourceLb = new ListBox();
      this.labelLbl = new Label();
      this.targetLb = new ListBox();
      this.move1Btn = new Button();
      this.moveAllBtn = new Button();
      this.addBtn = new Button();
      this.panel4.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel4
      // 
      this.panel4.Location = new Point(581, 266);
      this.panel4.Margin = new Padding(5, 5, 5, 5);
      this.panel4.TabIndex = 0;
      // 
      // sourceLb
      // 
      this.sourceLb.FormattingEnabled = true;
      this.sourceLb.ItemHeight = 16;
      this.sourceLb.Location = new Point(16, 42);
      this.sourceLb.Margin = new Padding(4, 4, 4, 4);
      this.sourceLb.Name = "sourceLb";
      this.sourceLb.Size = new Size(332, 212);
      this.sourceLb.TabIndex = 38;
      this.sourceLb.SelectedIndexChanged += new System.EventHandler(this.sourceLb_SelectedIndexChanged);
      // 
      // labelLbl
      // 
      this.labelLbl.AutoSize = true;
      this.labelLbl.Location = new Point(16, 14);
      this.labelLbl.Margin = new Padding(4, 0, 4, 0);
      this.labelLbl.Name = "labelLbl";
      this.labelLbl.Size = new Size(38, 17);
      this.labelLbl.TabIndex = 39;
      this.labelLbl.Text = "label";
      // 
      // targetLb
      // 
      this.targetLb.FormattingEnabled = true;
      this.targetLb.ItemHeight = 16;
      this.targetLb.Location = new Point(445, 42);
      this.targetLb.Margin = new Padding(4, 4, 4, 4);
      this.targetLb.Name = "targetLb";
      this.targetLb.Size = new Size(332, 212);
      this.targetLb.TabIndex = 40;
      this.targetLb.SelectedIndexChanged += new System.EventHandler(this.targetLb_SelectedIndexChanged);
      // 
      // move1Btn
      // 
      this.move1Btn.Location = new Point(357, 117);
      this.move1Btn.Margin = new Padding(4, 4, 4, 4);
      this.move1Btn.Name = "move1Btn";
      this.move1Btn.Size = new Size(80, 28);
      this.move1Btn.TabIndex = 41;
      this.move1Btn.Text = ">";
      this.move1Btn.UseVisualStyleBackColor = true;
      this.move1Btn.Click += new EventHandler(this.move1Btn_Click);
      // 
      // moveAllBtn
      // 
      this.moveAllBtn.Location = new Point(357, 153);
      this.moveAllBtn.Margin = new Padding(4, 4, 4, 4);
      this.moveAllBtn.Name = "moveAllBtn";
      this.moveAllBtn.Size = new Size(80, 28);
      this.moveAllBtn.TabIndex = 42;
      this.moveAllBtn.Text = ">>";
      this.moveAllBtn.UseVisualStyleBackColor = true;
      this.moveAllBtn.Click += new EventHandler(this.moveAllBtn_Click);
      // 
      // addBtn
      // 
      this.addBtn.Location = new Point(788, 226);
      this.addBtn.Margin = new Padding(4, 4, 4, 4);
      this.addBtn.Name = "addBtn";
      this.addBtn.Size = new Size(100, 28);
      this.addBtn.TabIndex = 43;
      this.addBtn.Text = "Hinzu";
      this.addBtn.UseVisualStyleBackColor = true;
      this.addBtn.Click += new EventHandler(this.addBtn_Click);
      // 
      // ElevationDistributeDlg
      // 
      this.AutoScaleDimensions = new SizeF(8F, 16F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(897, 306);
      this.Controls.Add(this.addBtn);
      this.Controls.Add(this.moveAllBtn);
      this.Controls.Add(this.move1Btn);
      this.Controls.Add(this.targetLb);
      this.Controls.Add(this.labelLbl);
      this.Controls.Add(this.sourceLb);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new Padding(5, 5, 5, 5);
      this.Name = "ElevationDistributeDlg";
      this.Text = "Verteilen";
      this.Controls.SetChildIndex(this.sourceLb, 0);
      this.Controls.SetChildIndex(this.labelLbl, 0);
      this.Controls.SetChildIndex(this.targetLb, 0);
      this.Controls.SetChildIndex(this.move1Btn, 0);
      this.Controls.SetChildIndex(this.moveAllBtn, 0);
      this.Controls.SetChildIndex(this.addBtn, 0);
      this.Controls.SetChildIndex(this.panel4, 0);
      this.panel4.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
