namespace SolriNia.Dialoge
{
    partial class Vorlage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vorlage));
            this.bravatecDisplayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bravatecDisplayImage1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(407, 456);
            this.panel4.TabIndex = 0;
            // 
            // bravatecDisplayImage1
            // 
            this.bravatecDisplayImage1.BackColor = System.Drawing.SystemColors.Control;
            this.bravatecDisplayImage1.Cursor = System.Windows.Forms.Cursors.Default;
            this.bravatecDisplayImage1.Location = new System.Drawing.Point(19, 15);
            this.bravatecDisplayImage1.Name = "bravatecDisplayImage1";
            this.bravatecDisplayImage1.Size = new System.Drawing.Size(334, 329);
            this.bravatecDisplayImage1.TabIndex = 1;
            this.bravatecDisplayImage1.TabStop = false;
            // 
            // Vorlage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 488);
            this.Controls.Add(this.bravatecDisplayImage1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Vorlage";
            this.Text = "Form1";
            this.Controls.SetChildIndex(this.bravatecDisplayImage1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bravatecDisplayImage1)).EndInit();
            this.ResumeLayout(false);
        }

        private QuavaNorSharp.Controls.CplDisplayImage bravatecDisplayImage1;
    }
}
