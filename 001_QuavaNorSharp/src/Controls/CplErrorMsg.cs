/*
 * User control that shows an icon beside a message in an auto-sizing flow panel. Text reads and
 * writes the message label, so callers set the message through Text, and they swap the icon with
 * setImage or the public error_pb.
 */
using QuavaNorSharp.Properties;
using Cpl_Net;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public class CplErrorMsg : UserControl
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
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            error_pb = new System.Windows.Forms.PictureBox();
            msg_lbl = new System.Windows.Forms.Label();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)error_pb).BeginInit();
            SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            flowLayoutPanel1.Controls.Add(error_pb);
            flowLayoutPanel1.Controls.Add(msg_lbl);
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new System.Drawing.Size(55, 23);
            flowLayoutPanel1.TabIndex = 60;
            // 
            // error_pb
            // 
            error_pb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            error_pb.BackColor = System.Drawing.Color.Transparent;
            error_pb.Image = global::QuavaNorSharp.Properties.Resources.Attention_small;
            error_pb.Location = new System.Drawing.Point(3, 3);
            error_pb.Name = "error_pb";
            error_pb.Size = new System.Drawing.Size(17, 17);
            error_pb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            error_pb.TabIndex = 62;
            error_pb.TabStop = false;
            // 
            // msg_lbl
            // 
            msg_lbl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            msg_lbl.AutoSize = true;
            msg_lbl.Location = new System.Drawing.Point(26, 4);
            msg_lbl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            msg_lbl.Name = "msg_lbl";
            msg_lbl.Size = new System.Drawing.Size(26, 13);
            msg_lbl.TabIndex = 61;
            msg_lbl.Tag = "";
            msg_lbl.Text = "msg";
            // 
            // CplErrorMsg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(flowLayoutPanel1);
            Name = "CplErrorMsg";
            Size = new System.Drawing.Size(57, 26);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)error_pb).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }



        /// <summary>
        /// Initializes a new instance of the <see cref="CplErrorMsg"/> class.
        /// </summary>
        public CplErrorMsg()
        {
            InitializeComponent();
            // Clears the designer's "msg" placeholder so a new control shows no message.
            Text = "";
        }
        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        [Browsable(true)]
        public override string Text
        {
            // Forwards to msg_lbl instead of the control's own text; Browsable exposes it in the
            // designer.
            get => msg_lbl.Text;
            set => msg_lbl.Text = value;
        }

        public void setImage(Image img)
        {
            error_pb.Image = img;
        }

        public PictureBox error_pb;
        private Label msg_lbl;
        private FlowLayoutPanel flowLayoutPanel1;
    }
}
