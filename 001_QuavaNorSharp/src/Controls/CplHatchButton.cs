/*
 * A button that opens the hatch dialog for an object type and copies the chosen hatch settings
 * back onto the object. Each openDlg overload seeds the dialog from its source, runs MfcDlg.Hatch,
 * and on a result of 1 reads IS_HATCH from the *ATH_OBJ_HATCH* configuration branch to pick one of
 * three sub-branches. That sub-branch gives the name, scale and angle under codes 2, 40 and 50.
 * The branch is cleared afterwards, so every read must come before that. The first hover sets the
 * tooltip, and each resize rescales the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ath_Net;
using Cpl_Net;
using NetBase;

namespace QuavaNorSharp.Controls
{
    public partial class CplHatchButton : Button
    {
        #region data members

        /// <summary>
        /// Lets the hover handler set the tooltip only once; the first hover clears it.
        /// </summary>
        private bool isInit = true;

        #endregion

        #region constructors

        /// <summary>
        /// constructor
        /// </summary>
        public CplHatchButton()
        {
            InitializeComponent();
        }

        #endregion

        #region public functions

        /// <summary>
        /// opens Hatch manager, sets material related hatch settings
        /// </summary>
        /// <param name="objType">object type string</param>
        /// <param name="objFP">object file pointer</param>
        /// <returns>success</returns>
        public bool openDlg(String objType, DtaFilePointer objFP)
        {
            // Seeds the hatch configuration from the object's current data before the dialog
            // opens.
            Main.matObjHatchInit(objFP.get(null));
            AthDlgEnv env = new AthDlgEnv();
            env.typ = objType;
            // Only a result of 1 applies settings; any other value leaves the object untouched and
            // makes the method return false.
            int res = MfcDlg.Hatch(env);

            if (res == 1)
            {
                // get result
                int? iHatch = null;
                // If IS_HATCH cannot be read, iHatch stays null, so null is passed to set and,
                // since null equals neither 0 nor 1, HATCH_OWN is chosen below.
                Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", "IS_HATCH" }, ref iHatch);
                objFP.set("IS_HATCH", iHatch);

                // determine action path depending on result
                Object[] path;
                // 0 selects HATCH_SYS, 1 selects HATCH_MAT, and any other value, null included,
                // selects HATCH_OWN.
                if (iHatch == 0)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_SYS" };
                }
                else if (iHatch == 1)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_MAT" };
                }
                else
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_OWN" };
                }

                // Hatch name
                string name = "";
                // Each value is written only when its read succeeds, so an entry missing in the
                // chosen branch leaves that field on the object as it was.
                if (Main.cfgGet(CFG.Path(path, 2), ref name))
                {
                    objFP.set("HPNAME", name);
                }

                // Scale
                double scale = 0;
                if (Main.cfgGet(CFG.Path(path, 40), ref scale))
                {
                    objFP.set("HPSCALE", scale);
                }

                // Angle
                double angle = 0;
                if (Main.cfgGet(CFG.Path(path, 50), ref angle))
                {
                    objFP.set("HPANG", angle);
                }

                // Drops the temporary hatch branch so no values from this call remain; it must
                // stay after all reads above.
                Main.cfgSet("*ATH_OBJ_HATCH*", null);
            }

            // user state
            return res == 1;
        }

        /// <summary>
        /// opens Hatch manager, sets material related hatch settings
        /// </summary>
        /// <param name="objType">object type string</param>
        /// <param name="data">object data item</param>
        /// <returns>success</returns>
        public bool openDlg(String objType, ref DataItem data)
        {
            // Same flow as the file pointer overload, but the data item itself seeds the dialog
            // and takes the results.
            Main.matObjHatchInit(data);
            AthDlgEnv env = new AthDlgEnv();
            env.typ = objType;
            int res = MfcDlg.Hatch(env);

            if (res == 1)
            {
                // get result
                int? iHatch = null;
                Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", "IS_HATCH" }, ref iHatch);
                data.set("IS_HATCH", iHatch);

                // determine action path depending on result
                Object[] path;
                if (iHatch == 0)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_SYS" };
                }
                else if (iHatch == 1)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_MAT" };
                }
                else
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_OWN" };
                }

                // Hatch name
                string name = "";
                if (Main.cfgGet(CFG.Path(path, 2), ref name))
                {
                    data.set("HPNAME", name);
                }

                // Scale
                double scale = 0;
                if (Main.cfgGet(CFG.Path(path, 40), ref scale))
                {
                    data.set("HPSCALE", scale);
                }

                // Angle
                double angle = 0;
                if (Main.cfgGet(CFG.Path(path, 50), ref angle))
                {
                    data.set("HPANG", angle);
                }

                Main.cfgSet("*ATH_OBJ_HATCH*", null);
            }

            // user state
            return res == 1;
        }

        /// <summary>
        /// opens Hatch manager, sets material related hatch settings
        /// </summary>
        /// <param name="objType">object type string</param>
        /// <returns>success</returns>
        public bool openDlg(String objType)
        {
            AttributeMgr attr = new Cpl_Net.AttributeMgr(objType);
            // The attribute set generated from configuration with true seeds the dialog, and the
            // same AttributeMgr later receives the results.
            Main.matObjHatchInit(attr.gen_from_cfg(true));
            AthDlgEnv env = new AthDlgEnv();
            env.typ = objType;
            int res = MfcDlg.Hatch(env);

            if (res == 1)
            {
                // get result
                int iHatch = 0;
                // Unlike the other overloads, iHatch defaults to 0 here, so a failed read removes
                // IS_HATCH from the attributes yet still selects HATCH_SYS.
                if (Main.cfgGet(new object[] { "*ATH_OBJ_HATCH*", "IS_HATCH" }, ref iHatch))
                {
                    attr.att_set("IS_HATCH", iHatch);
                }
                else
                {
                    attr.att_remove("IS_HATCH");
                }

                // determine action path depending on result
                Object[] path;
                if (iHatch == 0)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_SYS" };
                }
                else if (iHatch == 1)
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_MAT" };
                }
                else
                {
                    path = new Object[2] { "*ATH_OBJ_HATCH*", "HATCH_OWN" };
                }

                // Hatch name
                string name = "";
                if (Main.cfgGet(CFG.Path(path, 2), ref name))
                {
                    attr.att_set("HPNAME", name);
                }

                // Scale
                double scale = 0;
                if (Main.cfgGet(CFG.Path(path, 40), ref scale))
                {
                    attr.att_set("HPSCALE", scale);
                }

                // Angle
                double angle = 0;
                if (Main.cfgGet(CFG.Path(path, 50), ref angle))
                {
                    attr.att_set("HPANG", angle);
                }

                // After clearing the branch, the attributes are generated again with false and
                // synced as presets against the *ATH_OBJ_PROP* configuration.
                Main.cfgSet("*ATH_OBJ_HATCH*", null);

                // synch presets
                Main.objPresetSync(attr.gen_from_cfg(false), Main.cfgGet("*ATH_OBJ_PROP*"));
            }

            // user state
            return res == 1;
        }

        #endregion

        //-----eventhandler-----

        private void CplHatchButton_MouseHover(object sender, EventArgs e)
        {
            // init button with mouse hover
            if (isInit)
            {
                this.isInit = false;

                // The text comes from the message lookup, with the literal as fallback when the
                // key has no text.
                toolTip1.SetToolTip(this, Main.msgGet("ATH_MFC_MAT_010", "Schraffur"));
            }
        }

        /// <summary>
        /// Shrinks the image so a margin of a quarter of the shorter side remains, rounded: a 40 by
        /// 40 button gives 10 and a 30 by 30 bitmap, and 60 by 40 gives 10 and 50 by 30.
        /// </summary>
        private void CplHatchButton_SizeChanged(object sender, EventArgs e)
        {
            // update hatch bitmap size
            Button button = sender as Button;

            double min = Math.Min(button.Width, button.Height);
            min = min * 25 / 100;
            min = Math.Round(min);

            int width = button.Width - (int)min;
            int height = button.Height - (int)min;

            var img = button.Image;
            var bmp = new Bitmap(img, width, height);

            this.Image = null;
            this.Image = bmp;
        }
    }
}
