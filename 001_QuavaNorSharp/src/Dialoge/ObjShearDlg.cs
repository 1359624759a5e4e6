/*
 * Shear-editing dialog that runs in one of two modes, chosen by m_is_obj_shear. In object mode it
 * edits a saw angle and a tilt angle kept under the "*SHEAR*" config branch; in cross-section mode
 * it edits "*CS_EDIT*"/"SHEAR". Each user event (leaving a changed angle box, clicking Reset,
 * clicking the schematic) goes to that mode's action method, which validates the input, writes the
 * config and then calls the mode's defaults method. The defaults method reads the config back,
 * refills the text boxes and redraws both previews: the sheared object in dp_img and a small
 * schematic of the sheared section in dp_scheme. While a refresh runs, the shared flag
 * m_defaults_is_running makes the action methods return at once. In cross-section mode the static
 * menu entry saves the whole "*CS_EDIT*" branch and writes it back when the dialog ends with m_ret
 * 0.
 */
namespace QuavaNorSharp.Dialoge
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using QuavaNorSharp.Basics;
    using QuavaNorSharp.Controls;
    using QuavaNorSharp.VMs.GdxFolder;
    using Cpl_Net;
    using QuavaNorSharp.Controls;
    using Color = Cpl_Net.Color;

    /// <summary>
    /// The base CplForm supplies RSC_MAP, upd, setFormText, m_ret and m_defaults_is_running, which
    /// this class uses but does not declare.
    /// </summary>
    public class ObjShearDlg : CplForm
    {
        /// <summary>
        /// True selects object mode (config branch "*SHEAR*"), false cross-section mode
        /// ("*CS_EDIT*"). DlgInit and setRscMAP read it, so it must be set before they run.
        /// ath_bar_cs_shear_menu sets it right after construction and before ShowDialog.
        /// </summary>
        public bool m_is_obj_shear = true;

        /// <summary>
        /// Only builds the controls and sets m_isInitialized; all config-dependent setup is left to
        /// DlgInit.
        /// </summary>
        public ObjShearDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// Order matters here. setRscMAP runs first so the localized texts exist, and both angle
        /// boxes get their angle edit properties before any setVal. Only then does the mode's
        /// defaults method fill the boxes and draw the previews.
        /// </summary>
        public override void DlgInit()
        {
            setFormText("ATH_DCL_ST3D_562", "Stabquerschnitt");
            // The help topic depends on the mode, so m_is_obj_shear must already be final at this
            // point.
            m_helpTopic = m_is_obj_shear ? "~_obj_shear" : "~_bar_cs_shear";
            m_bez = "SHEAR";

            setRscMAP();
            // One property object is shared by both boxes, so rot and tilt get the same angle
            // type, format, flag and precision of 1.
            cplEditProp prop = new cplEditProp();
            prop.format = (lFormat)getFormat();
            prop.type = cplTextBox.type.kAngle;
            prop.flag = 1;
            prop.prec = 1;
            tb_rot.setEditFlags(prop);
            tb_tilt.setEditFlags(prop);

            if (m_is_obj_shear)
            {
                ath_obj_shear_defaults();
            }
            else
            {
                ath_bar_cs_shear_defaults();
            }
        }

        /// <summary>
        /// Registers triples of control name, resource key and fallback text, then applies them in
        /// one pass through upd("RSC", Controls).
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "OK"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_BAR_079", "Scheren"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_rot_txt.Name, "ATH_BAR_080", "Sägewinkel"));
            RSC_MAP.Add(new CtrlResourceItem(lbl_tilt_txt.Name, "ATH_BAR_081", "Neigungswinkel"));
            RSC_MAP.Add(new CtrlResourceItem(btn_reset.Name, "ATH_DCL_ST3D_339", "Reset"));

            // lbl_msg gets its mapped mirrored-object text only in cross-section mode, where
            // ath_bar_cs_shear_defaults merely toggles its visibility. In object mode
            // ath_obj_shear_defaults writes the text directly and empties it when the object is
            // not mirrored.
            if (!m_is_obj_shear)
            {
                RSC_MAP.Add(new CtrlResourceItem(lbl_msg.Name, "ATH_OBJ_111", "Objekt ist gespiegelt"));
            }

            upd("RSC", Controls);
        }

        /// <summary>
        /// Runs when the rot box is validated. If the text was not modified nothing happens, so
        /// tabbing through the field leaves the config and the previews alone. The event is never
        /// cancelled; a rejected value is replaced by the old one instead.
        /// </summary>
        private void tb_rot_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                if (m_is_obj_shear)
                {
                    ath_obj_shear_action("rot");
                }
                else
                {
                    ath_bar_cs_shear_action("rot");
                }
            }

        }

        /// <summary>
        /// Same pattern as tb_rot_Validating, routed to the mode's action method with key "tilt".
        /// </summary>
        private void tb_tilt_Validating(object sender, CancelEventArgs e)
        {
            if (((cplTextBox)sender).Modified)
            {
                if (m_is_obj_shear)
                {
                    ath_obj_shear_action("tilt");
                }
                else
                {
                    ath_bar_cs_shear_action("tilt");
                }
            }

        }

        /// <summary>
        /// Routed with key "reset". In cross-section mode the button is only enabled while a SHEAR
        /// entry exists in the config.
        /// </summary>
        private void btn_reset_Click(object sender, EventArgs e)
        {
            if (m_is_obj_shear)
            {
                ath_obj_shear_action("reset");
            }
            else
            {
                ath_bar_cs_shear_action("reset");
            }
        }

        /// <summary>
        /// The action method reads the mouse position itself to pick a view, so the EventArgs are
        /// not used here.
        /// </summary>
        private void dp_scheme_Click(object sender, EventArgs e)
        {
            if (m_is_obj_shear)
            {
                ath_obj_shear_action("scheme");
            }
            else
            {
                ath_bar_cs_shear_action("scheme");
            }
        }

        /// <summary>
        /// Handles one object-mode event named by key ("rot", "tilt", "reset" or "scheme"); any
        /// other key does nothing. Each branch that changes the config ends by calling
        /// ath_obj_shear_defaults, which refreshes the boxes and both previews.
        /// </summary>
        private void ath_obj_shear_action(string key)
        {
            // Events raised while ath_obj_shear_defaults refills the boxes are dropped here, so
            // one refresh cannot start another.
            if (m_defaults_is_running)
            {
                return;
            }

            // The stored config values are the baseline: the entered value is compared with them
            // to decide whether a redraw is needed.
            double rot = 0;
            Main.cfgGet(new object[] { "*SHEAR*", "ROT" }, ref rot);
            double tilt = 0;
            Main.cfgGet(new object[] { "*SHEAR*", "TILT" }, ref tilt);
            string mode = "";
            Main.cfgGet(new object[] { "*SHEAR*", "MODE" }, ref mode);
            string scheme = "";
            Main.cfgGet(new object[] { "*SHEAR*", "SCHEME" }, ref scheme);


            if (key == "rot")
            {
                double new_val = rot;
                // new_val is preset to the stored rot, and that is the value that remains if
                // getVal leaves it unchanged.
                tb_rot.getVal(ref new_val);

                // Angles are compared in radians against π/2, so anything of 90° or more in either
                // direction is rejected. For example, 1.6 rad (about 91.7°) fails and 1.5 rad
                // (about 85.9°) passes. A rejected entry falls back to the stored rot before the
                // message appears.
                if (Math.Abs(new_val) >= Math.PI / 2)
                {
                    new_val = rot;
                    MessageBox.Show((new_val > 0) ? Main.msgGet("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.msgGet("ATH_CS_BAR_186", "Winkel muss größer -90° sein"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // The box and the config are written even when the value did not change, so the
                // box always shows exactly what is stored.
                tb_rot.setVal(new_val);
                Main.cfgSet(new object[] { "*SHEAR*", "ROT" }, new_val);

                // Redraws only on a real change. After a rejected entry new_val equals rot again,
                // so no refresh runs.
                if (new_val != rot)
                {
                    ath_obj_shear_defaults();
                    return;
                }

            }
            else if (key == "tilt")
            {
                // Same validation and write-back as the rot branch, applied to the tilt value and
                // the "TILT" key.
                double new_val = tilt;
                tb_tilt.getVal(ref new_val);

                if (Math.Abs(new_val) >= Math.PI / 2)
                {
                    new_val = tilt;
                    MessageBox.Show((new_val > 0) ? Main.msgGet("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.msgGet("ATH_CS_BAR_186", "Winkel muss größer -90° sein"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                tb_tilt.setVal(new_val);
                Main.cfgSet(new object[] { "*SHEAR*", "TILT" }, new_val);

                if (new_val != tilt)
                {
                    ath_obj_shear_defaults();
                    return;
                }

            }
            else if (key == "reset")
            {
                // Reset zeroes both angles and removes any fixed shear matrix, so the following
                // refresh draws the object without shear.
                Main.cfgSet(new object[] { "*SHEAR*", "TILT" }, 0.0);
                Main.cfgSet(new object[] { "*SHEAR*", "ROT" }, 0.0);
                Main.cfgSet(new object[] { "*SHEAR*", "MTX" }, null);
                ath_obj_shear_defaults();
            }
            else if (key == "scheme")
            {
                // The schematic is split into thirds by the click x. With the designer width of
                // 224 px, x below 73.92 gives "SW", below 147.84 gives "0", and anything else
                // gives "SE"; a click at x=100 selects "0".
                int width = dp_scheme.Width;
                Point pt = dp_scheme.PointToClient(Control.MousePosition);
                int x = pt.X;
                string s_scheme = "";

                if (x < width * 0.33)
                {
                    s_scheme = "SW";
                }
                else if (x < width * 0.66)
                {
                    s_scheme = "0";
                }
                else
                {
                    s_scheme = "SE";
                }

                // The config is written and the previews redrawn only when the chosen view differs
                // from the stored SCHEME.
                if (s_scheme != scheme)
                {
                    Main.cfgSet(new object[] { "*SHEAR*", "SCHEME" }, s_scheme);
                    ath_obj_shear_defaults();
                }
            }
        }

        /// <summary>
        /// Rebuilds the object preview from the config. It reads ROT, TILT and MIRROR from
        /// "*SHEAR*", loads the object's parameter item, stores the angles in its SHEAR branch and
        /// adds type-specific geometry. The result goes to cpl_dcl_image_shear, and the schematic
        /// is drawn from the "*SHEAR*" branch itself.
        /// </summary>
        private void ath_obj_shear_defaults()
        {
            // Set first so that the setVal calls below cannot re-enter ath_obj_shear_action; it is
            // cleared as the very last step.
            m_defaults_is_running = true;
            double rot = 0;
            Main.cfgGet(new object[] { "*SHEAR*", "ROT" }, ref rot);
            double tilt = 0;
            Main.cfgGet(new object[] { "*SHEAR*", "TILT" }, ref tilt);
            string mode = "";
            Main.cfgGet(new object[] { "*SHEAR*", "MODE" }, ref mode);
            int mirror = 0;
            bool is_mirror = false;

            // MIRROR counts only when the lookup succeeds and the value is exactly 1; any other
            // value leaves the warning hidden.
            if (Main.cfgGet(new object[] { "*SHEAR*", "MIRROR" }, ref mirror) && mirror == 1)
            {
                is_mirror = true;
            }

            tb_rot.setVal(rot);
            tb_tilt.setVal(tilt);

            Ename e_obj = new Ename();
            Main.cfgGet(new object[] { "*SHEAR*", "OBJ" }, ref e_obj);
            // This object matrix is used further down to move vertex lists into the object's own
            // coordinate system.
            Matrix3d mtx_obj = Main.gEMtx(e_obj);

            DtaFilePointer dfp_e = DtaFilePointer.open(DtaType.INSUL_PARM, DtaFilePointer.kReadWrite, e_obj, null);
            DataItem gen = dfp_e.get(null);

            // An object without stored parameters still gets an empty item, so the SHEAR values
            // can be set and drawn.
            if (gen == null)
            {
                gen = new DataItem();
            }

            DtaFilePointer.close(ref dfp_e);
            // The angles go into the item's SHEAR branch, which cpl_dcl_image_shear reads to
            // decide whether to add an unsheared overlay.
            gen.set(new object[] { "SHEAR", "ROT" }, rot);
            gen.set(new object[] { "SHEAR", "TILT" }, tilt);

            string type = "";
            gen.get("TYPE", ref type);
            string scheme = "";
            Main.cfgGet(new object[] { "*SHEAR*", "SCHEME" }, ref scheme);

            // BAR and PANEL copy the XR branch of the object's BAR_PARM data, while REGION copies
            // only XR/REG, stored as REG. In each case the copy happens only if the pointer opened
            // and the entry exists.
            if (type == "BAR")
            {
                dfp_e = new DtaFilePointer();
                dfp_e = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e_obj, null);

                if (dfp_e != null && dfp_e.get("XR") != null)
                {
                    gen.set("XR", dfp_e.get("XR"));
                }

                DtaFilePointer.close(ref dfp_e);
            }
            else if (type == "PANEL")
            {
                dfp_e = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e_obj, null);

                if ((dfp_e != null) && (dfp_e.get("XR") != null))
                {
                    gen.set("XR", dfp_e.get("XR"));
                }

                DtaFilePointer.close(ref dfp_e);
            }
            else if (type == "REGION")
            {
                dfp_e = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e_obj, null);

                if (dfp_e != null && dfp_e.get(new string[] { "XR", "REG" }) != null)
                {
                    gen.set("REG", dfp_e.get(new string[] { "XR", "REG" }));
                }

                DtaFilePointer.close(ref dfp_e);
            }
            else if (type == "DM")
            {
                // DM objects replace the loaded item with a preset, which drops the angles set
                // above, so they are set again on the new item.
                gen = Main.insulPreset(e_obj);
                gen.set(new object[]
                {
                    "SHEAR",
                    "ROT"
                }, rot);
                gen.set(new object[]
                {
                    "SHEAR",
                    "TILT"
                }, tilt);
            }

            // For these three types the object's vertex list is transformed by the inverse object
            // matrix into local coordinates before it is stored as VL.
            if (type == "BLECH" || type == "FOLIE" || type == "SILIKON")
            {
                VertexArray vl = Main.gEVl(e_obj, false);
                vl.transformBy(mtx_obj.inverse());
                gen.set("VL", vl);
            }

            // The mirror icon and its text are shown when MIRROR is 1; otherwise the icon is
            // hidden and the text emptied.
            if (is_mirror)
            {
                pb_error.Visible = true;
                lbl_msg.Text = Main.msgGet("ATH_OBJ_111", "Objekt ist gespiegelt");
            }
            else
            {
                pb_error.Visible = false;
                lbl_msg.Text = "";
            }

            // The second argument is an empty item: cpl_dcl_image_shear replaces its parm for
            // REGION and does not read it for the other types.
            cpl_dcl_image_shear(gen, new DataItem());
            DataItem gen_scheme = new DataItem();
            // An empty SCHEME is passed as a null VIEW; cpl_dcl_image_bar_shear_scheme falls back
            // to "SE" whenever reading VIEW fails.
            gen_scheme.set("VIEW", (scheme.Length > 0) ? scheme : null);
            cpl_dcl_image_bar_shear_scheme(gen_scheme, Main.cfgGet("*SHEAR*"));
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Cross-section counterpart of ath_obj_shear_action, working on "*CS_EDIT*"/"SHEAR" and
        /// "*CS_EDIT*"/"SCHEME". The SHEAR entry has three shapes: absent (no shear), a branch with
        /// a fixed MTX matrix, or a branch with ROT and TILT angles.
        /// </summary>
        private void ath_bar_cs_shear_action(string key)
        {
            if (m_defaults_is_running)
            {
                return;
            }

            if (key == "reset")
            {
                // Removing the whole SHEAR entry is the reset. The refresh then shows 0 for both
                // angles and disables the reset button.
                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR" }, null);
                ath_bar_cs_shear_defaults();
            }
            else if (key == "rot")
            {
                bool mtx = false;
                double rot = 0;
                double tilt = 0;
                // The current angles are rebuilt first: from MTX through cpl_g_shear_mtx when a
                // matrix is stored, otherwise from ROT and TILT, with 0/0 when there is no branch.
                DataItem shear = Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" });

                if (shear != null && shear.isDir())
                {
                    Matrix3d mtx_s = new Matrix3d();
                    // mtx records whether a fixed matrix is stored. Later it blocks writing
                    // angles, because the matrix stays in charge and the refresh disables the
                    // boxes.
                    if (mtx = shear.get("MTX", ref mtx_s))
                    {
                        //Grab offsets for predetermined angles (old angle values):
                        DataItem off0 = cpl_g_shear_mtx(mtx_s);

                        if (off0 != null)
                        {
                            off0.get("ROT", ref rot);
                            off0.get("TILT", ref tilt);
                        }

                    }
                    else
                    {
                        // TILT is read only when ROT exists, so a branch that holds TILT alone is
                        // treated as rot 0, tilt 0.
                        if (shear.get("ROT", ref rot))
                        {
                            shear.get("TILT", ref tilt);
                        }
                    }
                }

                double new_val = rot;
                tb_rot.getVal(ref new_val);

                // Same ±π/2 limit as in object mode. Here the message is chosen by the sign of the
                // entered value, the box is put back to the old rot, and nothing is written.
                if (Math.Abs(new_val) >= Math.PI / 2)
                {
                    MessageBox.Show((new_val > 0) ? Main.msgGet("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.msgGet("ATH_CS_BAR_186", "Winkel muss größer -90° sein"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tb_rot.setVal(new_val = rot);
                }
                else
                {
                    //Set new defaults into config:
                    if (new_val != rot)
                    {
                        // With a fixed matrix the config stays as it is and only the refresh runs,
                        // which puts the matrix-derived angle back into the box.
                        if (!mtx)
                        {
                            // When both angles are zero the SHEAR entry is removed rather than
                            // storing zeros. For example, with tilt 0 and a new rot of 0 the entry
                            // disappears and the reset button becomes disabled. Otherwise both ROT
                            // and TILT are written, so the branch stays complete.
                            if (tilt == 0 && new_val == 0)
                            {
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR" }, null);
                            }
                            else
                            {
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "ROT" }, new_val);
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "TILT" }, tilt);
                            }
                        }

                        ath_bar_cs_shear_defaults();
                    }
                }
            }
            else if (key == "tilt")
            {
                // Mirror of the rot branch with the roles of rot and tilt swapped; the current
                // angles are rebuilt the same way.
                bool mtx = false;
                double rot = 0;
                double tilt = 0;
                DataItem shear = Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" });

                if (shear != null && shear.isDir())
                {
                    Matrix3d mtx_s = new Matrix3d();

                    if (mtx = shear.get("MTX", ref mtx_s))
                    {
                        //Grab offsets for predetermined angles (old angle values):
                        DataItem off0 = cpl_g_shear_mtx(mtx_s);

                        if (off0 != null)
                        {
                            off0.get("ROT", ref rot);
                            off0.get("TILT", ref tilt);
                        }

                    }
                    else
                    {

                        if (shear.get("ROT", ref rot))
                        {
                            shear.get("TILT", ref tilt);
                        }
                    }
                }

                double new_val = tilt;
                tb_tilt.getVal(ref new_val);

                // Same limit and message choice as for rot; on rejection the box returns to the
                // old tilt and the config is untouched.
                if (Math.Abs(new_val) >= Math.PI / 2)
                {
                    MessageBox.Show((new_val > 0) ? Main.msgGet("ATH_BAR_213", "Winkel muss kleiner 90° sein") : Main.msgGet("ATH_CS_BAR_186", "Winkel muss größer -90° sein"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tb_tilt.setVal(new_val = tilt);
                }
                else
                {
                    if (new_val != tilt)
                    {
                        if (!mtx)
                        {
                            // Zero tilt together with zero rot removes the SHEAR entry; otherwise
                            // both values are written, TILT first.
                            if (rot == 0 && new_val == 0)
                            {
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR" }, null);
                            }
                            else
                            {
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "TILT" }, new_val);
                                Main.cfgSet(new object[] { "*CS_EDIT*", "SHEAR", "ROT" }, rot);
                            }
                        }

                        ath_bar_cs_shear_defaults();
                    }

                }
            }
            else if (key == "scheme")
            {
                // Same thirds rule as in object mode (at 224 px: below 73.92 "SW", below 147.84
                // "0", else "SE"), but read from and stored under "*CS_EDIT*"/"SCHEME".
                string scheme = "";
                Main.cfgGet(new object[] { "*CS_EDIT*", "SCHEME" }, ref scheme);
                int width = dp_scheme.Width;
                Point pt = dp_scheme.PointToClient(Control.MousePosition);
                int x = pt.X;
                string s_scheme = "";

                if (x < width * 0.33)
                {
                    s_scheme = "SW";
                }
                else if (x < width * 0.66)
                {
                    s_scheme = "0";
                }
                else
                {
                    s_scheme = "SE";
                }

                if (s_scheme != scheme)
                {
                    Main.cfgSet(new object[] { "*CS_EDIT*", "SCHEME" }, s_scheme);
                    ath_bar_cs_shear_defaults();
                }
            }
        }

        /// <summary>
        /// Refreshes cross-section mode. It rebuilds the angles from the SHEAR entry, fills the
        /// boxes and enables or disables them, and checks the handedness of the order matrix. It
        /// then draws the bar into dp_img and the schematic into dp_scheme.
        /// </summary>
        private void ath_bar_cs_shear_defaults()
        {
            m_defaults_is_running = true;
            bool mtx = false;
            double rot = 0;
            double tilt = 0;
            DataItem shear = Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" });

            if (shear != null && shear.isDir())
            {
                Matrix3d mtx_s = new Matrix3d();
                if (mtx = shear.get("MTX", ref mtx_s))
                {

                    //Grab offsets for predetermined angles (old angle values):
                    DataItem off0 = cpl_g_shear_mtx(mtx_s);

                    if (off0 != null)
                    {
                        off0.get("ROT", ref rot);
                        off0.get("TILT", ref tilt);
                    }
                }
                else
                {
                    if (shear.get("ROT", ref rot))
                    {
                        shear.get("TILT", ref tilt);
                    }
                }
            }

            // Without a SHEAR entry both boxes show 0.
            tb_rot.setVal(rot);
            tb_tilt.setVal(tilt);
            // Reset only has something to remove while a SHEAR entry exists, so the button follows
            // the entry's presence.
            btn_reset.Enabled = Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }) != null;
            // A stored MTX fixes the shear, so the angle boxes become read-only displays of the
            // angles derived from it.
            tb_rot.Enabled = tb_tilt.Enabled = !mtx;

            // Create matrix order
            Ename e = new Ename();
            Main.cfgGet(new object[] { "*CS_EDIT*", "E" }, ref e);
            Matrix3d mtx_o = Main.gEMtx(e);

            // Get z-axis of order matrix 
            Vector3d axis_z = mtx_o.axis(2).normalize();
            // Get the other axis
            Vector3d t = mtx_o.axis(0).multiply(mtx_o.axis(1)).normalize();

            // For a right-handed frame, the normalized cross product of the x and y axes equals
            // the normalized z axis. A mirrored frame yields -z, the components differ, and the
            // icon and mirrored-object message are shown. The comparison uses exact equality on
            // each component.
            bool error_flag = !(axis_z.x == t.x && axis_z.y == t.y && axis_z.z == t.z);
            pb_error.Visible = lbl_msg.Visible = error_flag;
            Ename lobj = new Ename();
            Main.cfgGet(new object[] { "*CS_EDIT*", "OBJ" }, ref lobj);

            DtaFilePointer dfp_lobj = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, lobj, null);
            // Bar parameters come from "*BAR_PARM*"/"PARM". When that is missing or not a branch,
            // an empty item is used so SHEAR and the display switches can still be set.
            DataItem parm = Main.cfgGet(new object[] { "*BAR_PARM*", "PARM" });

            if (parm == null || !parm.isDir())
            {
                parm = new DataItem();
            }

            // The SHEAR entry read at the start, possibly null, goes into the drawing parameters.
            // cpl_dcl_image_bar_shear adds the unsheared overlay only when it is present.
            parm.set("SHEAR", shear);

            // The display switches are taken from the bar branch of the object-property config, so
            // the preview follows those settings.
            foreach (string p in new string[] { "DRAW", "IS_LAY", "IS_HATCH" })
            {
                parm.set(p, Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*BAR*", p }));
            }

            // The pointer is closed only after drawing, because cpl_dcl_image_bar_shear reads the
            // bar through it.
            cpl_dcl_image_bar_shear(dfp_lobj, parm);
            DtaFilePointer.close(ref dfp_lobj);
            //Then - Bildchen:
            string s_view = "SE";

            // When no SCHEME is stored, whatever s_view holds after the lookup (initialised to
            // "SE") is written back. Later clicks then have a stored view to compare against.
            if (!Main.cfgGet(new object[] { "*CS_EDIT*", "SCHEME" }, ref s_view))
            {
                Main.cfgSet(new object[] { "*CS_EDIT*", "SCHEME" }, s_view);
            }

            DataItem gen_scheme = new DataItem();
            gen_scheme.set("VIEW", (s_view.Length > 0) ? s_view : null);
            // The schematic receives the whole SHEAR entry, from which ath_bar_cs_shear_scheme
            // takes MTX or ROT/TILT.
            cpl_dcl_image_bar_shear_scheme(gen_scheme, Main.cfgGet(new object[] { "*CS_EDIT*", "SHEAR" }));
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws the bar behind the lobj pointer into dp_img, using parm as colour parameters. If
        /// parm has a SHEAR entry, a second display list without SHEAR and with CMODE 5 is added,
        /// so the sheared and unsheared bar appear together. A null pointer returns before the
        /// clear, leaving the previous image visible.
        /// </summary>
        private void cpl_dcl_image_bar_shear(DtaFilePointer lobj, DataItem parm)
        {
            if (lobj == null)
            {
                return;
            }

            dp_img.gdx().clear();
            // parm is handed over through a CLR_PARM pointer, which is closed right after its
            // display list is built.
            DtaFilePointer dfp_parm = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
            dfp_parm.set(null, parm);
            dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", lobj, dfp_parm));
            DtaFilePointer.close(ref dfp_parm);

            if (parm.get("SHEAR") != null)
            {
                // Built from parm with SHEAR cleared and CMODE 5 set, for the second, unsheared
                // drawing.
                DataItem parm_new = new DataItem(parm);
                parm_new.set("SHEAR", null);
                parm_new.set("CMODE", 5);
                dfp_parm = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                dfp_parm.set(null, parm_new);
                dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", lobj, dfp_parm));
                DtaFilePointer.close(ref dfp_parm);
            }

            uint att = 1 << 10;
            // zoomExtents runs after all display lists and the origin point are added, so the view
            // fits everything drawn.
            dp_img.gdx().imagePt(null, att, Point3d.kOrigin, new Color());
            dp_img.zoomExtents();
        }

        /// <summary>
        /// Opens the dialog in cross-section mode. The action methods write "*CS_EDIT*"
        /// immediately, so the branch is saved first and written back when the dialog ends with
        /// m_ret 0. The result is true only for m_ret 1; any other m_ret neither restores the
        /// branch nor reports confirmation.
        /// </summary>
        public static bool ath_bar_cs_shear_menu()
        {
            // Save the paramaters to rewrite if the window isn't confirmed
            DataItem old_param = Main.cfgGet("*CS_EDIT*");
            ObjShearDlg athBarCSShearDlg = new ObjShearDlg
            {
                m_is_obj_shear = false
            };

            athBarCSShearDlg.ShowDialog();

            // Change them back if not confirmed
            if (athBarCSShearDlg.m_ret == 0)
            {
                Main.cfgSet("*CS_EDIT*", old_param);
            }

            // If the window was confirmed -> returns true
            return athBarCSShearDlg.m_ret == 1;
        }

        /// <summary>
        /// Derives the saw and tilt angles from a stored shear matrix. rot is minus the arctangent
        /// of the z/x ratio of the first axis, tilt is the arctangent of the third axis's y over
        /// the second axis's y, and MOV is the translation. Example: a first axis of (1, 0, -0.5)
        /// gives rot = -atan(-0.5) ≈ 0.4636 rad, and y components 0.2 and 1 give tilt ≈ 0.1974 rad.
        /// The returned item is never null.
        /// </summary>
        public static DataItem cpl_g_shear_mtx(Matrix3d mtx_s)
        {
            // Calculates the rotation angle and the tilt angle out of the transformation matrix 
            double rot = -Math.Atan(mtx_s.axis(0).z / mtx_s.axis(0).x);
            double tilt = Math.Atan(mtx_s.axis(2).y / mtx_s.axis(1).y);
            Vector3d mov = mtx_s.translation();
            DataItem d_off = new DataItem();
            d_off.set("ROT", rot);
            d_off.set("TILT", tilt);
            d_off.set("MOV", mov);
            return d_off;
        }

        /// <summary>
        /// Builds the schematic geometry: a sheared parallelogram section, two unsheared reference
        /// rectangles beyond it, four connecting lines and two axis lines. For the views "SW", "SE"
        /// and "0" it also adds four side faces. Each piece is built in local coordinates,
        /// projected with the same matrix and direction, and returned under SECT, VLL, AXIS and
        /// FACES.
        /// </summary>
        private DataItem ath_bar_cs_shear_scheme(string view, DataItem parm)
        {
            // parm may be null; the empty item then leads to the no-shear default of 0/0.
            DataItem d_scheme = (parm != null) ? new DataItem(parm) : new DataItem();

            // Shear parameter
            Matrix3d mtx_s = new Matrix3d();
            double rot = 0;
            double tilt = 0;
            Vector3d mov = new Vector3d();

            // Angle sources in priority order: a stored MTX, then ROT/TILT, and otherwise 0 for
            // both.
            if (d_scheme.get("MTX", ref mtx_s))
            {
                // Use the old "predetermined" angles for the matrix
                DataItem off = cpl_g_shear_mtx(mtx_s);

                if (off != null)
                {
                    off.get("ROT", ref rot);
                    off.get("TILT", ref tilt);
                    off.get("MOV", ref mov);
                }
            }
            else if (d_scheme.get("ROT", ref rot))
            {
                // Get new values and set movement offset to zero
                d_scheme.get("ROT", ref rot);
                d_scheme.get("TILT", ref tilt);
                mov = new Vector3d(0, 0, 0);
            }
            else
            {
                // if there are no values -> default
                rot = 0;
                tilt = 0;
                mov = new Vector3d(0, 0, 0);
            }

            //Jetzt koennen wir auch wieder die Matrix veraendern, um draufzuschauen:
            Matrix3d mtx_sw = AthGdxBasics.cpl_g_mtx_view_dir("SW");
            mtx_sw.invert();
            Matrix3d mtx_se = AthGdxBasics.cpl_g_mtx_view_dir("SE");
            mtx_se.invert();

            //Parameter fuer die Zeichnung der Scherung:
            double width = 10;
            double height = 15;

            // The shear offsets along y are width·tan(angle). rot 0.4636 rad (tan 0.5) gives
            // off_top 5, and tilt 0.1974 rad (tan 0.2) gives off_side 2.
            double off_top = width * (Math.Sin(rot) / Math.Cos(rot));
            double off_side = width * (Math.Sin(tilt) / Math.Cos(tilt));

            //Die Form zeichnen: am Ursprung
            Point3d o = new Point3d(0, 0, 0);
            // With the numbers above the corners are o (0,0,0), o1 (10,5,0), o2 (0,2,15) and o3
            // (10,7,15). The section is closed in the order o, o1, o3, o2, so its edges do not
            // cross.
            Point3d o1 = new Point3d(o.x + width, o.y + off_top, o.z);
            Point3d o2 = new Point3d(o.x, o.y + off_side, o.z + height);
            Point3d o3 = new Point3d(o2.x + width, o2.y + off_top, o2.z);
            VertexArray vl_sect = new VertexArray();
            Point3dArray ptl = new Point3dArray();
            ptl.append(o);
            ptl.append(o1);
            ptl.append(o3);
            ptl.append(o2);
            vl_sect.fromPoints(ptl, true);

            //Jetzt steht der Querschnitt am Ursprung, moeglicherweise
            //muessen wir das nochmal mit der Matrix multiplizieren,
            //um ihn im Weltkoordinatensystem aufzustellen

            //Achsen des KS des QSchnitts erstellen:
            //y
            Vector3d axis_y = new Vector3d(o1.x - o.x, o1.y - o.y, o1.z - o.z);
            axis_y.normalize();
            //z1
            Vector3d axis_z1 = new Vector3d(o2.x - o.x, o2.y - o.y, o2.z - o.z);
            axis_z1.normalize();
            //x - Normale zur y und zu z1
            Vector3d axis_x = axis_y.multiply(axis_z1);
            axis_x.normalize();
            //z - Normale zur x und zu zz
            Vector3d axis_z = axis_x.multiply(axis_y);
            axis_z.normalize();
            //Jetzt KS der Scherung erstellen:
            Matrix3d mtx_so = new Matrix3d();
            // setCoordSystem receives the axes in the order axis_y, axis_z, axis_x, so the
            // section's y direction becomes the frame's first axis.
            mtx_so.setCoordSystem(o, axis_y, axis_z, axis_x);

            //Default Matrix ist Borland-KS, wir muessen fuer OpenGL/Direct3D die
            //zweie austuaschen:
            if (view == "SW")
            {
                mtx_so = mtx_sw;
            }
            else if (view == "SE")
            {
                mtx_so = mtx_se;
            }

            //Direction des Matrix durch das normal bestimmen:
            Vector3d dir_n = mtx_so.axis(2);
            //So verschieben wir den Querschnitt in die gewuenschte Position
            VertexArray vl_sect_n = Main.gVlProjeMtx1(vl_sect, mtx_so, dir_n, 0.1);

            //Grenzen der Schermatrix bestimmen, basierend auf den Eckpunkten des Querschnitt
            Point3dArray ptl_shear = new Point3dArray();
            ptl_shear.append(o);
            ptl_shear.append(o1);
            ptl_shear.append(o3);
            ptl_shear.append(o2);
            // The y values of the first and second points returned by gPlExtmax place the lower
            // and upper reference rectangles, pushed out by 1.5 widths (15 units) so they stand
            // clear of the section. If those points carry y 0 and 7, the rectangles sit at y -15
            // and y 22.
            ArrayList rtl_shear = Main.gPlExtmax(ptl_shear);

            double off_low = ((Point3d)rtl_shear[0]).y - (width * 1.5);
            double off_high = ((Point3d)rtl_shear[1]).y + (width * 1.5);

            // The reference rectangles are unsheared: same width and height as the section, but at
            // a constant y.
            Point3d l0 = new Point3d(0, off_low, 0);
            Point3d l1 = new Point3d(l0.x + width, l0.y, l0.z);
            Point3d l2 = new Point3d(l0.x + width, l0.y, l0.z + height);
            Point3d l3 = new Point3d(l0.x, l0.y, l0.z + height);
            VertexArray vl_l_lower = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(l0);
            ptl.append(l1);
            ptl.append(l2);
            ptl.append(l3);
            vl_l_lower.fromPoints(ptl, true);
            // Projected with the same matrix, direction and 0.1 as the section, so the rectangle
            // lines up with it in the view; every piece below is projected the same way.
            VertexArray vl_l_lower_n = Main.gVlProjeMtx1(vl_l_lower, mtx_so, dir_n, 0.1);

            Point3d h0 = new Point3d(0, off_high, 0);
            Point3d h1 = new Point3d(h0.x + width, h0.y, h0.z);
            Point3d h2 = new Point3d(h0.x + width, h0.y, h0.z + height);
            Point3d h3 = new Point3d(h0.x, h0.y, h0.z + height);
            VertexArray vl_l_upper = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(h0);
            ptl.append(h1);
            ptl.append(h2);
            ptl.append(h3);
            vl_l_upper.fromPoints(ptl, true);
            VertexArray vl_l_upper_n = Main.gVlProjeMtx1(vl_l_upper, mtx_so, dir_n, 0.1);

            // The four connecting lines join matching corners of the lower and upper rectangles,
            // outlining the prism between them.
            VertexArray vl_l_lower2upper = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(l0);
            ptl.append(h0);
            vl_l_lower2upper.fromPoints(ptl, true);
            vl_l_lower2upper = Main.gVlProjeMtx1(vl_l_lower2upper, mtx_so, dir_n, 0.1);

            VertexArray vl_l_lower1upper1 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(l1);
            ptl.append(h1);
            vl_l_lower1upper1.fromPoints(ptl, true);
            vl_l_lower1upper1 = Main.gVlProjeMtx1(vl_l_lower1upper1, mtx_so, dir_n, 0.1);

            VertexArray vl_l_lower2upper2 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(l2);
            ptl.append(h2);
            vl_l_lower2upper2.fromPoints(ptl, true);
            vl_l_lower2upper2 = Main.gVlProjeMtx1(vl_l_lower2upper2, mtx_so, dir_n, 0.1);

            VertexArray vl_l_lower3upper3 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(l3);
            ptl.append(h3);
            vl_l_lower3upper3.fromPoints(ptl, true);
            vl_l_lower3upper3 = Main.gVlProjeMtx1(vl_l_lower3upper3, mtx_so, dir_n, 0.1);

            //Short Z-Axis
            Point3d axis0 = new Point3d(o.x + width, o.y, o.z);
            // Both axis lines start at the origin: the short one runs along x with the section
            // width, the long one along z with the section height.
            VertexArray vl_axis_short = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(o);
            ptl.append(axis0);
            vl_axis_short.fromPoints(ptl, true);
            vl_axis_short = Main.gVlProjeMtx1(vl_axis_short, mtx_so, dir_n, 0.1);

            //Long Z-Axis
            Point3d axis1 = new Point3d(o.x, o.y, o.z + height);
            VertexArray vl_axis_long = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(o);
            ptl.append(axis1);
            vl_axis_long.fromPoints(ptl, true);
            vl_axis_long = Main.gVlProjeMtx1(vl_axis_long, mtx_so, dir_n, 0.1);

            //Die Scherung anzeigen:
            VertexArray vl_face1 = new VertexArray();
            // The faces join the sheared section to the upper rectangle. face1 is the x=0 side,
            // face2 the top at z=height, face3 the x=width side and face4 the bottom at z=0.
            ptl = new Point3dArray();
            ptl.append(o);
            ptl.append(o2);
            ptl.append(h3);
            ptl.append(h0);
            vl_face1.fromPoints(ptl, true);
            vl_face1 = Main.gVlProjeMtx1(vl_face1, mtx_so, dir_n, 0.1);

            VertexArray vl_face2 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(o2);
            ptl.append(o3);
            ptl.append(h2);
            ptl.append(h3);
            vl_face2.fromPoints(ptl, true);
            vl_face2 = Main.gVlProjeMtx1(vl_face2, mtx_so, dir_n, 0.1);

            VertexArray vl_face3 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(o1);
            ptl.append(h1);
            ptl.append(h2);
            ptl.append(o3);
            vl_face3.fromPoints(ptl, true);
            vl_face3 = Main.gVlProjeMtx1(vl_face3, mtx_so, dir_n, 0.1);

            VertexArray vl_face4 = new VertexArray();
            ptl = new Point3dArray();
            ptl.append(o);
            ptl.append(o1);
            ptl.append(h1);
            ptl.append(h0);
            vl_face4.fromPoints(ptl, true);
            vl_face4 = Main.gVlProjeMtx1(vl_face4, mtx_so, dir_n, 0.1);

            // SECT holds one vertex list, VLL six, AXIS two and FACES four when present;
            // cpl_dcl_image_bar_shear_scheme draws whichever keys it finds.
            DataItem d_parm = new DataItem();
            d_parm.set("SECT", vl_sect_n);
            Vertex2Array vll = new Vertex2Array();
            vll.append(vl_l_lower_n);
            vll.append(vl_l_upper_n);
            vll.append(vl_l_lower2upper);
            vll.append(vl_l_lower1upper1);
            vll.append(vl_l_lower2upper2);
            vll.append(vl_l_lower3upper3);
            d_parm.set("VLL", vll);
            Vertex2Array axis = new Vertex2Array();
            axis.append(vl_axis_short);
            axis.append(vl_axis_long);
            d_parm.set("AXIS", axis);

            // These are exactly the three views a click can store, so any other VIEW string gets
            // no faces.
            if (view == "SW" || view == "SE" || view == "0")
            {
                Vertex2Array faces = new Vertex2Array();
                faces.append(vl_face1);
                faces.append(vl_face2);
                faces.append(vl_face3);
                faces.append(vl_face4);
                d_parm.set("FACES", faces);
            }

            return d_parm;
        }

        // Draws the bar-crosssection with a shearing
        private void cpl_dcl_image_bar_shear_scheme(DataItem parm, DataItem shear)
        {

            // parm only carries VIEW, and a missing VIEW falls back to "SE". A null parm returns
            // before the clear, so the previous schematic stays visible.
            if (parm == null)
            {
                return;
            }

            // Clear gdx so the old contents will be removed
            dp_scheme.gdx().clear();

            string view = "";

            if (!parm.get("VIEW", ref view))
            {
                view = "SE";
            }

            // shear goes straight to ath_bar_cs_shear_scheme, which also handles null by drawing
            // the 0/0 case.
            DataItem gen = ath_bar_cs_shear_scheme(view, shear);

            if (gen == null)
            {
                return;
            }

            // Shape:
            VertexArray vl_sect = new VertexArray();

            // The section is drawn twice: as an outline with attribute 1 << 8, and as a filled
            // region with (5 << 8) | 1, the same attribute later used for the faces.
            if (gen.get("SECT", ref vl_sect))
            {
                uint att = 1 << 8;
                dp_scheme.gdx().imageVl(null, att, vl_sect, new Color());
                att = (5 << 8);
                att |= 1;
                dp_scheme.gdx().imageReg(null, att, new Vertex2Array(vl_sect), new Color());
            }

            Vertex2Array vll = new Vertex2Array();

            if (gen.get("VLL", ref vll))
            {

                // All six reference lines use attribute 0.
                for (int i = 0; i < vll.len(); i++)
                {
                    dp_scheme.gdx().imageVl(null, 0, vll.getVertexArray(i), new Color());
                }
            }

            Vertex2Array axis = new Vertex2Array();

            if (gen.get("AXIS", ref axis))
            {
                uint att = (3 << 8);

                for (int i = 0; i < axis.len(); i++)
                {
                    dp_scheme.gdx().imageVl(null, att, axis.getVertexArray(i), new Color());
                }
            }

            Vertex2Array faces = new Vertex2Array();

            if (gen.get("FACES", ref faces))
            {
                uint att = (5 << 8);
                att |= 1;

                for (int i = 0; i < faces.len(); i++)
                {
                    dp_scheme.gdx().imageReg(null, att, new Vertex2Array(faces.getVertexArray(i)), new Color());
                }
            }

            // zoomExtents comes last so the view fits every piece, whose extent changes with the
            // angles.
            uint str_att = 1 << 10;
            dp_scheme.gdx().imagePt(null, str_att, Point3d.kOrigin, new Color());
            dp_scheme.zoomExtents();
        }

        // Draws an object after a shearing
        private void cpl_dcl_image_shear(DataItem gen, DataItem parm)
        {
            // A null gen returns before the clear and keeps the old image. Otherwise the object is
            // drawn once with its SHEAR settings and, when a real shear exists, a second time
            // without SHEAR and with CMODE 5. How bar or panel data are found depends on TYPE.
            if (gen == null)
            {
                return;
            }

            //Clear the current display:
            dp_img.gdx().clear();

            string type = "";
            gen.get("TYPE", ref type);

            // Shear-Matrix is fixed
            bool mtx_f = false;
            bool is_shear = true;
            Matrix3d sh_mtx = new Matrix3d();

            // A stored MTX alone is enough to make the shear real.
            if (gen.get(new object[] { "SHEAR", "MTX" }, ref sh_mtx))
            {
                mtx_f = true;
            }

            double sh_rot = 0;

            if (!gen.get(new object[] { "SHEAR", "ROT" }, ref sh_rot))
            {
                is_shear = false;
            }

            double sh_tilt = 0;

            if (!gen.get(new object[] { "SHEAR", "TILT" }, ref sh_tilt))
            {
                is_shear = false;
            }

            // An angle shear needs both ROT and TILT present and not both zero. ROT 0.2 with TILT
            // 0 counts; ROT 0.2 with no TILT does not.
            if (sh_rot == 0 && sh_tilt == 0)
            {
                is_shear = false;
            }

            // is_real_shear decides in every branch whether the second, unsheared overlay is
            // drawn.
            bool is_real_shear = mtx_f || is_shear;

            //Einstieg in die Verarbeitung der Stabparameter:
            if (type == "BAR")
            {
                DataItem bar_parm = null;
                DataKey dk_xr = new DataKey();
                dk_xr.set("XR");

                // Bar data come from gen's XR branch when present. Otherwise NAME is tried both as
                // a string key into the ATH_BAR dictionary and as an Ename, and the dictionary
                // lookup wins when that name is listed there.
                if (gen != null && gen.get(dk_xr) != null)
                {
                    bar_parm = gen.get(dk_xr);
                }
                else
                {
                    string type2 = "";
                    string name2 = "";
                    Ename e = new Ename();
                    bool is_name = false;
                    bool is_e = false;

                    gen.get("TYPE", ref type2);

                    if (gen.get("NAME", ref name2))
                    {
                        is_name = true;
                    }

                    if (gen.get("NAME", ref e))
                    {
                        is_e = true;
                    }

                    if (type2 == "BAR" && (is_name || is_e))
                    {
                        Ename e2 = null;

                        if ((is_name && CplArray.Contains(Main.dictDir("ATH_BAR"), name2)))
                        {
                            e2 = Main.dictObj(new string[] { "ATH_BAR", name2 });
                        }
                        else if (is_e)
                        {
                            e2 = e;
                        }

                        // Try to update the bar parameters 
                        DtaFilePointer dfp_lobj2 = new DtaFilePointer();
                        dfp_lobj2 = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e2, null);

                        // When ath.bar_parmp accepts the pointer, the bar data are computed by
                        // Main.barCalc with gen as colour parameters; otherwise the stored item is
                        // used as it is.
                        if (ath.bar_parmp(dfp_lobj2))
                        {
                            DtaFilePointer dfp_parm2 = new DtaFilePointer();
                            dfp_parm2 = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                            dfp_parm2.set(null, gen);
                            bar_parm = Main.barCalc(dfp_lobj2, dfp_parm2).get(null);
                            DtaFilePointer.close(ref dfp_parm2);
                        }
                        else
                        {
                            bar_parm = dfp_lobj2.get(null);
                        }

                        DtaFilePointer.close(ref dfp_lobj2);

                    }
                }

                //Draw the bar to the gdx
                gen.set("VIEW", null);
                // VIEW has just been cleared in gen. Both inputs are handed over through CLR_PARM
                // pointers that are closed once the display list is built.
                DtaFilePointer dfp_lobj = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                dfp_lobj.set(null, bar_parm);

                DtaFilePointer dfp_parm = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                dfp_parm.set(null, gen);

                dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", dfp_lobj, dfp_parm));
                DtaFilePointer.close(ref dfp_lobj);
                DtaFilePointer.close(ref dfp_parm);
                //Now draw the same thing again with the actual selection:

                gen.set("SHEAR", null);
                // gen itself is changed here, whether or not a second drawing follows.
                gen.set("CMODE", 5);

                if (is_real_shear)
                {
                    dfp_lobj = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                    dfp_lobj.set(null, bar_parm);
                    dfp_parm = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                    dfp_parm.set(null, gen);
                    dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("BAR", dfp_lobj, dfp_parm));
                    DtaFilePointer.close(ref dfp_lobj);
                    DtaFilePointer.close(ref dfp_parm);

                }
            }
            else if (type == "PANEL")
            {

                Ename e = new Ename();
                string name = "";
                bool is_name = false;
                bool is_char_name = false;

                // NAME is first tried as an Ename and only read as a string if that fails; is_name
                // marks the Ename case, is_char_name the string case.
                if (!gen.get("NAME", ref e))
                {
                    if (gen.get("NAME", ref name))
                    {
                        is_char_name = true;
                    }
                }
                else
                {
                    is_name = true;
                }

                //The lobj is saved in e var
                Ename e2 = new Ename();

                // A string name is used only when it is listed in the ATH_PANEL dictionary;
                // otherwise e2 is the Ename from NAME or stays a new empty one.
                if ((is_char_name && CplArray.Contains(Main.dictDir("ATH_PANEL"), name)))
                {
                    e2 = Main.dictObj(new string[] { "ATH_PANEL", name });
                }
                else if (is_name)
                {
                    e2 = e;
                }

                DataKey dk_xr = new DataKey();
                dk_xr.set("XR");
                DataItem panel_parm = gen.get(dk_xr);
                DataItem lobj = new DataItem();

                // Panel data come from gen's XR branch when present, otherwise from the BAR_PARM
                // data of the Ename in NAME. With neither, lobj stays an empty item.
                if (panel_parm != null)
                {
                    lobj = new DataItem(panel_parm);

                }
                else if (is_name)
                {
                    DtaFilePointer dfp_lobj2 = new DtaFilePointer();
                    dfp_lobj2 = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e2, null);
                    lobj = dfp_lobj2.get(null);
                    DtaFilePointer.close(ref dfp_lobj2);
                }

                // Without a real shear, SHEAR is removed and COORD set to 1 before the only
                // drawing.
                if (!is_real_shear)
                {
                    gen.set("SHEAR", null);
                    gen.set("COORD", 1);
                }

                DtaFilePointer dfp_lobj = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                dfp_lobj.set(null, lobj);
                DtaFilePointer dfp_parm = DtaFilePointer.open(DtaType.CLR_PARM, DtaFilePointer.kReadWrite);
                dfp_parm.set(null, gen);
                dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", dfp_lobj, dfp_parm));
                //Plot it a second time if there is any shear
                gen.set("SHEAR", null);
                gen.set("CMODE", 5);

                if (is_real_shear)
                {
                    // The open pointers are refilled for the second drawing, and both are closed
                    // once afterwards.
                    dfp_lobj.set(null, lobj);
                    dfp_parm.set(null, gen);
                    dp_img.gdx().AddDisplayList(Main.gdx_image_by_type("PANEL", dfp_lobj, dfp_parm));
                }

                DtaFilePointer.close(ref dfp_lobj);
                DtaFilePointer.close(ref dfp_parm);

            }
            else if (type == "REGION")
            {

                Ename e2 = new Ename();
                gen.get("NAME", ref e2);

                //Set the region coordinates from the sources object:
                if (!Ename.isNullOrEmpty(e2))
                {
                    // REG from the source object's BAR_PARM overrides gen's REG only when the NAME
                    // Ename is not null or empty and the entry exists.
                    DtaFilePointer dfp_lobj2 = DtaFilePointer.open(DtaType.BAR_PARM, DtaFilePointer.kReadWrite, e2, null);
                    DataItem reg = dfp_lobj2.get("REG");

                    if (reg != null)
                    {
                        gen.set("REG", reg);
                    }

                    DtaFilePointer.close(ref dfp_lobj2);
                }

                parm = new DataItem();
                parm.set("CMODE", 0);
                // REGION draws through gdx_image_obj with CMODE 0 and, with a real shear, once
                // more with SHEAR removed and CMODE 5.
                dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, parm));

                if (is_real_shear)
                {
                    gen.set("SHEAR", null);
                    parm = new DataItem();
                    parm.set("CMODE", 5);
                    dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, parm));
                }
            }
            else
            {
                // Any other TYPE, including an empty one, takes the same generic gdx_image_obj
                // path as REGION, without the REG lookup.
                DataItem parm2 = new DataItem();
                parm2.set("CMODE", 0);
                dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, parm2));

                if (is_real_shear)
                {
                    gen.set("SHEAR", null);
                    parm2 = new DataItem();
                    parm2.set("CMODE", 5);
                    dp_img.gdx().AddDisplayList(Main.gdx_image_obj(gen, parm2));
                }
            }

            dp_img.zoomExtents();
        }

        // Get all variables of the text(label) as a list
        private string[] cpl_ldr_txt_var(string e, string[] key)
        {
            // Extracts placeholders that start with a key and run to the next '>'. For each key
            // the first match is cut out of a working copy and passed to CplArray.InsertAt at
            // index 0. Cutting it out keeps a later key from matching the same text. Example:
            // "L=<D:len> m" with key "<D:" gives ptr 2 and '>' at 8, and yields "<D:len>".
            string txt = e;

            string[] l_out = new string[] { };

            if (key.Length > 0)
            {

                foreach (string key_item in key)
                {

                    // Only the first occurrence per key is taken; an IndexOf result of -1 becomes
                    // null, so the later check skips that key.
                    int? ptr = txt.IndexOf(key_item);

                    if (ptr == -1)
                    {
                        ptr = null;

                    }

                    int? end = null;

                    if (ptr != null)
                    {
                        // IndexOf on the substring counts from ptr, so ptr is added back to get an
                        // index into txt.
                        end = txt.Substring((int)ptr).IndexOf(">");

                        if (ptr != null && end != null)
                        {
                            end += ptr;
                        }
                        else
                        {
                            end = null;
                        }

                    }

                    if (ptr != null && end != null && ptr != -1 && end != -1)
                    {
                        l_out = CplArray.InsertAt(l_out, 0, txt.Substring((int)ptr, (int)end - (int)ptr + 1));
                        txt = txt.Remove((int)ptr, (int)end - (int)ptr + 1);
                    }

                }

            }
            else
            {

                // With an empty key array, the same extraction runs over every name from
                // Main.ldrVarAll().
                foreach (string key_item in Main.ldrVarAll())
                {

                    int? ptr = txt.IndexOf(key_item);

                    if (ptr == -1)
                    {
                        ptr = null;
                    }

                    int? end = null;

                    if (ptr != null)
                    {
                        end = txt.Substring((int)ptr).IndexOf(">");

                        if (ptr != null && end != null)
                        {
                            end += ptr;
                        }
                        else
                        {
                            end = null;
                        }

                    }

                    if (ptr != null && end != null && ptr != -1 && end != -1)
                    {
                        l_out = CplArray.InsertAt(l_out, 0, txt.Substring((int)ptr, (int)end - (int)ptr + 1));
                        txt = txt.Remove((int)ptr, (int)end - (int)ptr + 1);
                    }

                }

            }

            return l_out;
        }

        // Same as function above but takes an ename parameter and write its label content in content variable
        private string[] cpl_ldr_txt_var(Ename e, string[] key)
        {
            // Joins the TXT lines of the object's INSUL_PARM data without separators, then
            // extracts placeholders from the joined text with the string overload.
            DtaFilePointer dfp = DtaFilePointer.open(DtaType.INSUL_PARM, DtaFilePointer.kReadWrite, e, null);
            string content = "";
            string[] l_txt = new string[] { };
            dfp.lobjGet("TXT", ref l_txt);


            foreach (string s in l_txt)
            {
                content += s;
            }


            DtaFilePointer.close(ref dfp);
            return cpl_ldr_txt_var(content, key);
        }

        // Updates a content with different keys and returns the new content
        private DataItem ath_obj_txt_upd(Ename e)
        {
            //Update the definition:
            DtaFilePointer dfp_e = DtaFilePointer.open(DtaType.INSUL_PARM, DtaFilePointer.kReadWrite, e, null);

            // Returns the object's parameter item with TXTGEN updated. A stored TXTGEN is the
            // starting bit set; otherwise Main.objTxtBit computes it. The bit set is stored back
            // even when nothing else is added.
            DataItem gen = dfp_e.get(null);

            if (gen == null)
            {
                gen = new DataItem();
            }

            DtaFilePointer.close(ref dfp_e);

            string type = "";
            gen.get("TYPE", ref type);

            int bit = 0;

            if (!gen.get("TXTGEN", ref bit))
            {
                bit = Main.objTxtBit(gen, false);
            }

            gen.set("TXTGEN", bit);
            DtaFilePointer dfp_lobj = DtaFilePointer.open(DtaType.ARRAY, DtaFilePointer.kReadWrite, e, null);
            string[] a_txt = new string[] { };

            // The text lines come from the object's ARRAY data, not from INSUL_PARM, and are
            // joined without separators.
            dfp_lobj.lobjGet("TXT", ref a_txt);

            DtaFilePointer.close(ref dfp_lobj);
            string txt2 = "";

            foreach (string txt_line in a_txt)
            {
                txt2 += txt_line;
            }

            // Type-specific bits are added only when the text has at least one "<D:" placeholder;
            // types not listed keep their starting bits.
            if (cpl_ldr_txt_var(txt2, new string[] { "<D:" }).Length > 0)
            {
                if (type == "DIN")
                {
                    //Berechnete Laenge ist aktuell
                    bool b_len = false;
                    double len = 0;

                    if (gen.get("LEN", ref len) && len > 0)
                    {
                        b_len = true;
                    }

                    bool b_var = false;
                    string var = "";

                    if (gen.get("VAR", ref var))
                    {

                        if (!var.StartsWith("*", StringComparison.Ordinal))
                        {
                            b_var = true;
                        }

                    }

                    // Update the text bit
                    bit = (bit | 4 | (b_len ? 8 : 0) | (b_var ? 256 : 0));

                    // DIN example: starting bits 2, LEN 5 and VAR "A" give 2|4|8|256 = 270. Bit 2
                    // is set, so (270 - 2) | 128 = 396, because subtraction binds tighter than |.
                    // A VAR starting with "*" leaves out 256, and a LEN of 0 leaves out 8.
                    if ((bit & 2) == 2)
                    {
                        bit = bit - 2 | 128;
                    }

                }
                else if (type == "DM")
                {
                    //Abstellung bzw. Mindestachsabstand ist durch das Objekt definiert:
                    bit = bit | 4 | 256 | 512 | 4096;
                }
                else if (type == "HLBZ")
                {

                    string con = "";
                    gen.get("CONS", ref con);

                    // HLBZ chooses bits from CONS, always together with 4: "V" adds 8, "C" adds
                    // 16, "W" adds neither, and any other value, including empty, adds both.
                    if (con == "V")
                    {
                        bit = bit | 4 | 8;
                    }
                    else if (con == "C")
                    {
                        bit = bit | 4 | 16;

                    }
                    else if (con == "W")
                    {
                        bit |= 4;
                    }
                    else
                    {
                        bit = bit | 4 | 8 | 16;
                    }

                }
                else if (type == "BLECH")
                {
                    bit = bit | 4 | 512 | 4096;

                }
                else if (type == "KLOTZ")
                {
                    bit = bit | 4 | 8 | 4096;

                }
                else if (type == "DICHT")
                {
                    bit = bit | 4 | 8 | 4096;

                }
                else if (type == "FOLIE")
                {
                    bit = bit | 4 | 8 | 512 | 4096;

                }
                else if (type == "SILIKON")
                {
                    bit = bit | 4 | 512 | 4096;

                }
                else if (type == "WELD")
                {
                    bit = bit | 4 | 16 | 512 | 4096;

                }
                else if (type == "DRILL")
                {
                    // DRILL ors in a freshly computed objTxtBit instead of fixed bits.
                    bit |= Main.objTxtBit(gen, false);

                }

                gen.set("TXTGEN", bit);

            }

            return gen;
        }

        /// <summary>
        /// Releases the components container only when disposing, then lets CplForm dispose the
        /// rest.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjShearDlg));
            dp_img = new CplDisplayImage();
            gb1 = new System.Windows.Forms.GroupBox();
            lbl_msg = new System.Windows.Forms.Label();
            pb_error = new System.Windows.Forms.PictureBox();
            btn_reset = new System.Windows.Forms.Button();
            dp_scheme = new CplDisplayImage();
            lbl_tilt_txt = new System.Windows.Forms.Label();
            tb_tilt = new cplTextBox();
            lbl_rot_txt = new System.Windows.Forms.Label();
            tb_rot = new cplTextBox();
            panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dp_img).BeginInit();
            gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pb_error).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dp_scheme).BeginInit();
            SuspendLayout();
            // 
            // panel4
            // 
            panel4.Location = new System.Drawing.Point(403, 361);
            panel4.TabIndex = 0;
            // 
            // dp_img
            // 
            dp_img.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dp_img.BackColor = System.Drawing.SystemColors.Control;
            dp_img.Cursor = System.Windows.Forms.Cursors.Default;
            dp_img.Location = new System.Drawing.Point(10, 10);
            dp_img.Name = "dp_img";
            dp_img.Size = new System.Drawing.Size(341, 341);
            dp_img.TabIndex = 1;
            dp_img.TabStop = false;
            // 
            // gb1
            // 
            gb1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            gb1.Controls.Add(lbl_msg);
            gb1.Controls.Add(pb_error);
            gb1.Controls.Add(btn_reset);
            gb1.Controls.Add(dp_scheme);
            gb1.Controls.Add(lbl_tilt_txt);
            gb1.Controls.Add(tb_tilt);
            gb1.Controls.Add(lbl_rot_txt);
            gb1.Controls.Add(tb_rot);
            gb1.Location = new System.Drawing.Point(359, 10);
            gb1.Name = "gb1";
            gb1.Size = new System.Drawing.Size(274, 341);
            gb1.TabIndex = 2;
            gb1.TabStop = false;
            gb1.Text = "Scheren";
            // 
            // lbl_msg
            // 
            lbl_msg.AutoSize = true;
            lbl_msg.Location = new System.Drawing.Point(46, 83);
            lbl_msg.Name = "lbl_msg";
            lbl_msg.Size = new System.Drawing.Size(28, 13);
            lbl_msg.TabIndex = 19;
            lbl_msg.Tag = "";
            lbl_msg.Text = "XXX";
            // 
            // pb_error
            // 
            pb_error.BackColor = System.Drawing.Color.Transparent;
            pb_error.BorderStyle = System.Windows.Forms.BorderStyle.None;
            pb_error.Location = new System.Drawing.Point(23, 83);
            pb_error.Name = "pb_error";
            pb_error.Size = new System.Drawing.Size(14, 14);
            pb_error.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pb_error.TabIndex = 18;
            pb_error.TabStop = false;
            pb_error.Image = QuavaNorSharp.Properties.Resources.Attention;
            // 
            // btn_reset
            // 
            btn_reset.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btn_reset.Location = new System.Drawing.Point(92, 312);
            btn_reset.Name = "btn_reset";
            btn_reset.Size = new System.Drawing.Size(105, 23);
            btn_reset.TabIndex = 9;
            btn_reset.Tag = "";
            btn_reset.Text = "Reset";
            btn_reset.UseVisualStyleBackColor = true;
            btn_reset.Click += new System.EventHandler(btn_reset_Click);
            // 
            // dp_scheme
            // 
            dp_scheme.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dp_scheme.BackColor = System.Drawing.SystemColors.Control;
            dp_scheme.Cursor = System.Windows.Forms.Cursors.Default;
            dp_scheme.Location = new System.Drawing.Point(23, 105);
            dp_scheme.Name = "dp_scheme";
            dp_scheme.Size = new System.Drawing.Size(224, 201);
            dp_scheme.TabIndex = 8;
            dp_scheme.TabStop = false;
            dp_scheme.Click += new System.EventHandler(dp_scheme_Click);
            // 
            // lbl_tilt_txt
            // 
            lbl_tilt_txt.AutoSize = true;
            lbl_tilt_txt.Location = new System.Drawing.Point(20, 55);
            lbl_tilt_txt.Name = "lbl_tilt_txt";
            lbl_tilt_txt.Size = new System.Drawing.Size(82, 13);
            lbl_tilt_txt.TabIndex = 6;
            lbl_tilt_txt.Tag = "";
            lbl_tilt_txt.Text = "Neigungswinkel";
            // 
            // tb_tilt
            // 
            tb_tilt.Location = new System.Drawing.Point(166, 51);
            tb_tilt.Name = "tb_tilt";
            tb_tilt.Size = new System.Drawing.Size(81, 20);
            tb_tilt.TabIndex = 7;
            tb_tilt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_tilt.Validating += tb_tilt_Validating;
            // 
            // lbl_rot_txt
            // 
            lbl_rot_txt.AutoSize = true;
            lbl_rot_txt.Location = new System.Drawing.Point(20, 29);
            lbl_rot_txt.Name = "lbl_rot_txt";
            lbl_rot_txt.Size = new System.Drawing.Size(62, 13);
            lbl_rot_txt.TabIndex = 4;
            lbl_rot_txt.Tag = "";
            lbl_rot_txt.Text = "Sägewinkel";
            // 
            // tb_rot
            // 
            tb_rot.Location = new System.Drawing.Point(166, 26);
            tb_rot.Name = "tb_rot";
            tb_rot.Size = new System.Drawing.Size(81, 20);
            tb_rot.TabIndex = 5;
            tb_rot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            tb_rot.Validating += tb_rot_Validating;
            // 
            // ObjShearDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(640, 393);
            Controls.Add(dp_img);
            Controls.Add(gb1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new System.Drawing.Size(656, 429);
            Name = "AthObjShearDlg";
            Text = "Stabquerschnitt";
            Controls.SetChildIndex(gb1, 0);
            Controls.SetChildIndex(dp_img, 0);
            Controls.SetChildIndex(panel4, 0);
            panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dp_img).EndInit();
            gb1.ResumeLayout(false);
            gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pb_error).EndInit();
            ((System.ComponentModel.ISupportInitialize)dp_scheme).EndInit();
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Main preview, cleared and redrawn by cpl_dcl_image_shear in object mode and by
        /// cpl_dcl_image_bar_shear in cross-section mode.
        /// </summary>
        private CplDisplayImage dp_img;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gb1;
        /// <summary>
        /// Schematic view; its click handler splits its width into thirds to choose the stored
        /// view.
        /// </summary>
        private CplDisplayImage dp_scheme;
        private System.Windows.Forms.Label lbl_tilt_txt;
        /// <summary>
        /// Tilt angle box; its Validating handler feeds the mode's action method with key "tilt".
        /// </summary>
        private cplTextBox tb_tilt;
        private System.Windows.Forms.Label lbl_rot_txt;
        /// <summary>
        /// Saw angle box; its Validating handler feeds the mode's action method with key "rot".
        /// </summary>
        private cplTextBox tb_rot;
        private System.Windows.Forms.Button btn_reset;
        /// <summary>
        /// Shared message label: its text is set directly in object mode, and only its visibility
        /// changes in cross-section mode.
        /// </summary>
        private System.Windows.Forms.Label lbl_msg;
        /// <summary>
        /// Warning icon shown together with lbl_msg when the object is mirrored.
        /// </summary>
        private System.Windows.Forms.PictureBox pb_error;
    }
}
