using QuavaNorSharp.Properties;
using Cpl_Net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
    public class CplTxtgenButton : Button
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            SuspendLayout();
            // 
            // CplTxtgenButton
            // 
            BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            Image = global::QuavaNorSharp.Properties.Resources.Label_settings;
            Margin = new System.Windows.Forms.Padding(1);
            Size = new System.Drawing.Size(40, 40);
            SizeChanged += new EventHandler(CplTxtgenButton_SizeChanged);
            MouseHover += new EventHandler(CplTxtgenButton_MouseHover);
            ResumeLayout(false);

        }

        /// <summary>
        /// Lets the hover handler set the tooltip text only once.
        /// </summary>
        private bool isInit = true;
        /// <summary>
        /// Initializes a new instance of the <see cref="CplTxtgenButton"/> class.
        /// </summary>
        public CplTxtgenButton()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Opens the dialog.
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <param name="objFP">The object fp.</param>
        /// <returns></returns>
        public bool openDlg(string objType, DtaFilePointer objFP)
        {
            int exists = Ath_Net.MfcDlg.Label(new Ath_Net.AthDlgEnv() { typ = objType }, objFP.get(null));
            if (exists == 1)
            {
                DataItem cfg = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
                DataItem op1 = objFP.get(null);
                if (op1 != null)
                {
                    // Update-mode merge of the config into the object's existing data, written
                    // back through the pointer; with no data the config item is written as is.
                    _ = op1.mergeFrom(cfg, MergeMode.Update);
                    objFP.set(null, op1);
                }
                else
                {
                    objFP.set(null, cfg);
                }
            }
            return exists == 1;
        }

        public bool openDlg(string objType, ref DataItem data)
        {
            int exists = Ath_Net.MfcDlg.Label(new Ath_Net.AthDlgEnv() { typ = objType }, data);
            if (exists == 1)
            {
                DataItem cfg = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
                if (data != null)
                {
                    // data becomes the merge result, or the config item itself when it was null.
                    data = data.mergeFrom(cfg, MergeMode.Update);
                }
                else
                {
                    data = cfg;
                }
            }
            return exists == 1;
        }
        /// <summary>
        /// Opens the dialog.
        /// </summary>
        /// <param name="objType">Type of the object.</param>
        /// <returns></returns>
        public bool openDlg(string objType)
        {
            AttributeMgr attrMgr = new AttributeMgr(objType);
            // Edits the stored presets: the generated item goes through the dialog, is merged,
            // written back with gen_to_cfg and synced into *ATH_OBJ_PROP* by objPresetSync.
            DataItem old = attrMgr.gen_from_cfg(true);
            int exists = Ath_Net.MfcDlg.Label(new Ath_Net.AthDlgEnv() { typ = objType }, old);
            if (exists == 1)
            {
                DataItem cfg = Main.cfgGet(new object[] { "*ATH_OBJ_TXT*", "GEN" });
                _ = old.mergeFrom(cfg, MergeMode.Update);
                attrMgr.gen_to_cfg(old, true);
                Main.objPresetSync(attrMgr.gen_from_cfg(false), Main.cfgGet("*ATH_OBJ_PROP*"));
            }
            return exists == 1;
        }

        private void CplTxtgenButton_MouseHover(object sender, EventArgs e)
        {
            if (isInit)
            {
                isInit = false;
                toolTip1.SetToolTip(this, Main.msgGet("ATH_MFC_MAT_011", "Beschriftung"));
            }
        }

        /// <summary>
        /// Attached after the designer sets the initial 40x40 size, so it first runs on a later
        /// resize.
        /// </summary>
        private void CplTxtgenButton_SizeChanged(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // Shrinks the image by a quarter of the smaller side, rounded: a 40x40 button gets a
            // 30x30 image, a 60x40 one a 50x30 image.
            double relativeSize = Math.Min(button.Width, button.Height);
            relativeSize = (relativeSize * 25) / 100;
            relativeSize = Math.Round(relativeSize);
            int newWidth = button.Width - (int)relativeSize;
            int newHeight = button.Height - (int)relativeSize;
            // Scales from the current image, which is the result of the previous resize.
            Image i = new Bitmap((Bitmap)button.Image, new Size(newWidth, newHeight));
            Image = null;
            Image = i;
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
    }
}
