namespace QuavaNorSharp.Controls
{
    partial class AthFavoritCtrl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.favSaveBtn = new System.Windows.Forms.Button();
            this.favRestoreBtn = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // favSaveBtn
            // 
            this.favSaveBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_save;
            this.favSaveBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.favSaveBtn.Location = new System.Drawing.Point(0, 0);
            this.favSaveBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.favSaveBtn.Name = "favSaveBtn";
            this.favSaveBtn.Size = new System.Drawing.Size(40, 37);
            this.favSaveBtn.TabIndex = 0;
            this.favSaveBtn.UseVisualStyleBackColor = true;
            this.favSaveBtn.Click += new System.EventHandler(this.favSaveBtn_Click);
            this.favSaveBtn.MouseHover += new System.EventHandler(this.favSaveBtn_MouseHover);
            // 
            // favRestoreBtn
            // 
            this.favRestoreBtn.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Favour_restore;
            this.favRestoreBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.favRestoreBtn.Location = new System.Drawing.Point(48, 0);
            this.favRestoreBtn.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.favRestoreBtn.Name = "favRestoreBtn";
            this.favRestoreBtn.Size = new System.Drawing.Size(40, 37);
            this.favRestoreBtn.TabIndex = 1;
            this.favRestoreBtn.UseVisualStyleBackColor = true;
            this.favRestoreBtn.Click += new System.EventHandler(this.favRestoreBtn_Click);
            this.favRestoreBtn.MouseHover += new System.EventHandler(this.favRestoreBtn_MouseHover);
            // 
            // AthFavoritCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.favRestoreBtn);
            this.Controls.Add(this.favSaveBtn);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AthFavoritCtrl";
            this.Size = new System.Drawing.Size(88, 38);
            this.Load += new System.EventHandler(this.AthFavoritCtrl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button favSaveBtn;
        private System.Windows.Forms.Button favRestoreBtn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTip2;
    }
}
