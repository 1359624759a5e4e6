/*
 * Runs the settings, profile and admin tabs of the elevation element dialog through paired
 * methods. Each *_action method gets a key naming the control that changed, writes the new value
 * into the shared _elemData, _dimensionData or _profileData stores, and then calls its *_defaults
 * partner. That partner reads the stores back into the controls and redraws the dp_img preview.
 * While the *_defaults methods fill controls they set m_defaults_is_running, and every action
 * returns at once while it is set, so values pushed into controls are not treated as user edits.
 * Two static helpers draw an octant picker and collect field names recursively from _treeData.
 */
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class ElemDlg_Elevation : Basics.CplForm
    {
        /// <summary>
        /// Handles the settings tab. key selects the branch, and unknown keys do nothing. Only some
        /// branches call setting_defaults afterwards, so branches that just open a dialog or set a
        /// flag leave the controls and preview as they were.
        /// </summary>
        private void setting_action(string key)
        {
            if (m_defaults_is_running) return;

            // Only the panel_ldr branch uses this generated setting, as input to objTxtGen. An
            // empty DataItem stands in when generation returns null, so that call always gets an
            // object.
            Cpl_Net.DataItem setting = _elemData.gen_from_cfg(true);
            if (setting == null) setting = new Cpl_Net.DataItem();

            if (key == "is_symbol")
            {
                // Stored as 1 or 0; setting_defaults reads SYMBOL back and shows it on
                // chk_is_symbol2 when PR_MODE is DRAW.
                _elemData.att_set("SYMBOL", chk_is_symbol2.Checked ? 1 : 0);
                setting_defaults();
            }
            else if (key == "layer")
            {
                // The preview is refreshed only when the layer dialog returns true.
                if (btn_layer.openDlg("ELEM")) setting_defaults();
            }
            else if (key == "is_elem")
            {
                // Turning the element label on only stores the flag and pushes DIMENSION to the
                // element. There is no refresh in this case, unlike turning it off.
                if (chk_is_elem.Checked)
                {
                    _dimensionData.set(new object[] { "LABEL", "ELEM", "IS_LABEL" }, 1);
                    _elemData.att_set("DIMENSION", _dimensionData);
                }
                else
                {
                    _dimensionData.set(new object[] { "LABEL", "ELEM", "IS_LABEL" }, 0);
                    _elemData.att_set("DIMENSION", _dimensionData);
                    {
                        // Adds up IS_LABEL over every child of LABEL, which covers both ELEM and
                        // PANEL. Example: ELEM just set to 0 and PANEL at 1 gives n = 1, so
                        // labelling stays on.
                        int n = 0;
                        object[] keylist = new object[] { };
                        _dimensionData.getKeyList(ref keylist, "LABEL");
                        foreach (object key_i in keylist)
                        {
                            int n_i = 0;
                            _dimensionData.get(new object[] { "LABEL", key_i, "IS_LABEL" }, ref n_i);
                            n += n_i;
                        }
                        // When no label kind is switched on, the element's IS_LABEL is cleared and
                        // PR_MODE removed before the refresh. setting_defaults then finds no LABEL
                        // mode and leaves the label checkboxes alone.
                        if (n == 0)
                        {
                            _elemData.att_set("IS_LABEL", 0);
                            _elemData.att_remove("PR_MODE");
                            setting_defaults();
                        }
                    }
                }
            }
            else if (key == "is_panel")
            {
                // Mirrors the is_elem branch for the panel label. The same sum over all LABEL
                // children decides whether labelling as a whole is switched off.
                if (chk_is_panel.Checked)
                {
                    _dimensionData.set(new object[] { "LABEL", "PANEL", "IS_LABEL" }, 1);
                    _elemData.att_set("DIMENSION", _dimensionData);
                }
                else
                {
                    _dimensionData.set(new object[] { "LABEL", "PANEL", "IS_LABEL" }, 0);
                    _elemData.att_set("DIMENSION", _dimensionData);
                    {
                        int n = 0;
                        object[] keylist = new object[] { };
                        _dimensionData.getKeyList(ref keylist, "LABEL");
                        foreach (object key_i in keylist)
                        {
                            int n_i = 0;
                            _dimensionData.get(new object[] { "LABEL", key_i, "IS_LABEL" }, ref n_i);
                            n += n_i;
                        }

                        if (n == 0)
                        {
                            _elemData.att_set("IS_LABEL", 0);
                            _elemData.att_remove("PR_MODE");
                            setting_defaults();
                        }
                    }
                }
            }
            else if (key == "txtgen")
            {
                // Opens the text generator dialog for ELEM; nothing is refreshed afterwards.
                btn_txtgen.openDlg("ELEM");
            }
            else if (key == "panel_ldr")
            {
                // Existing leader data for the panel label, or null if none has been stored yet.
                Cpl_Net.DataItem ldr = _dimensionData.get(new object[] { "LABEL", "PANEL", "LDR" });

                string[] txt = new string[0];
                // When objTxtGen produces text from the current setting, it is stored under TXT. A
                // new leader container is created first if none existed.
                if (Cpl_Net.Main.objTxtGen(ref txt, setting))
                {
                    if (ldr == null)
                    {
                        ldr = new Cpl_Net.DataItem();
                    }

                    ldr.set("TXT", txt);
                }

                // The leader is staged under the config key read from the FRONT_PANEL SOURCE entry
                // of ldrSubtypes, together with the APPL, SUBTYPE and RELEASE entries. This
                // staging must come before LspDlg.Ldr, because the result is read back from the
                // same key.
                Cpl_Net.DataItem stp = Cpl_Net.Main.ldrSubtypes();
                string stpkey = "";
                stp.get(new object[] { "FRONT_PANEL", "SOURCE" }, ref stpkey);
                Cpl_Net.Main.cfgSet(stpkey, ldr);
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "APPL" }, "ATH");
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "SUBTYPE" }, "FRONT_PANEL");
                Cpl_Net.Main.cfgSet(new object[] { "*LDR*", "RELEASE" }, new[] { 2, 3 });

                // Only when the leader dialog returns true is the config value under stpkey copied
                // back into LABEL/PANEL/LDR and the preview refreshed. On false the dimension data
                // keeps its previous leader.
                if (Ath_Net.LspDlg.Ldr(true, Handle.ToInt64()))
                {
                    _dimensionData.set(new object[] { "LABEL", "PANEL", "LDR" }, Cpl_Net.Main.cfgGet(stpkey));
                    _elemData.att_set("DIMENSION", _dimensionData);
                    setting_defaults();
                }
            }
            else if (key == "dim_outl")
            {
                // Stores the outline dimension flag as 1 or 0 and refreshes, so chk_dim_outl is
                // re-read when PR_MODE is DIM.
                _dimensionData.set(new object[] { "DIM", "OUTL", "IS_DIM" }, chk_dim_outl.Checked ? 1 : 0);
                _elemData.att_set("DIMENSION", _dimensionData);
                setting_defaults();
            }
            else if (key == "dim_outl_a")
            {
                // Opens the outline dimension settings dialog with the dialog's help topic, with
                // no refresh afterwards.
                DlDimsetOutlADlg.cpl_dl_dimset_outl_a(true, "ATH", m_helpTopic);
            }
        }

        /// <summary>
        /// Syncs the settings tab controls with the element data for the current PR_MODE and
        /// redraws the preview. m_defaults_is_running is held true for the whole run so that
        /// checkbox changes made here do not re-enter setting_action.
        /// </summary>
        private void setting_defaults()
        {
            m_defaults_is_running = true;

            string pr_mode = "";
            _elemData.att_get("PR_MODE", ref pr_mode);

            // SYMBOL starts at 1 before the lookup, so the symbol checkbox is on unless the
            // element stores a zero.
            int is_symbol = 1;
            _elemData.att_get("SYMBOL", ref is_symbol);
            bool is_symbol_t = is_symbol != 0;

            int is_label = 1;
            _elemData.att_get("IS_LABEL", ref is_label);

            int is_dim = 1;
            _elemData.att_get("IS_DIM", ref is_dim);

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            Cpl_Net.Ename orig = new Cpl_Net.Ename();
            _elemData.att_get("ORIG", ref orig);

            // With an ORIG reference, the elevation flag comes from that object's elevation type
            // or model. Without one, it comes from the ELEVATIONTYPE config value, where only 1
            // counts as true.
            bool is_elevationtype = false;
            if (!Cpl_Net.Ename.isNullOrEmpty(orig))
            {
                is_elevationtype = cpl.elevationType(orig) || cpl.elevationModel(orig);
            }
            else
            {
                int val = 0;
                Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref val);
                is_elevationtype = val == 1;
            }

            // VIEW must be set, because view.Value is read here. For elevation types the view is
            // flipped between 0 and 1. Example: VIEW 0 on an elevation type gives ival 1, and VIEW
            // 0 otherwise gives ival 0.
            int ival = is_elevationtype ? 1 - view.Value : view.Value;

            // Only the checkboxes of the mode named by PR_MODE are synced. Any other PR_MODE
            // value, including an empty one, leaves every checkbox as it is.
            if (pr_mode == "DRAW")
            {
                chk_is_symbol2.Checked = is_symbol_t;
            }
            else if (pr_mode == "LABEL")
            {
                int isElem = 0;
                // A label checkbox is ticked only when the entry exists and equals exactly 1. A
                // missing entry or any other value unticks it.
                bool IsElem = _dimensionData.get(new object[] { "LABEL", "ELEM", "IS_LABEL" }, ref isElem) && isElem == 1;
                int isPanel = 0;
                bool IsPanel = _dimensionData.get(new object[] { "LABEL", "PANEL", "IS_LABEL" }, ref isPanel) && isPanel == 1;
                _dimensionData.get(new object[] { "LABEL", "PANEL", "LDR" });

                chk_is_elem.Checked = IsElem;
                chk_is_panel.Checked = IsPanel;
            }
            else if (pr_mode == "DIM")
            {
                int isOutl = 0;
                // Same rule for the outline dimension: it is ticked only when DIM/OUTL/IS_DIM
                // exists and is 1.
                bool IsOutl = _dimensionData.get(new object[] { "DIM", "OUTL", "IS_DIM" }, ref isOutl) && isOutl == 1;

                chk_dim_outl.Checked = IsOutl;
            }
            // Writes the dimension data back to the element before the setting is regenerated, so
            // the preview is built from the current dimension flags.
            _elemData.att_set("DIMENSION", _dimensionData);

            // The regenerated setting gets the flipped view ival in place of the stored VIEW
            // before it is drawn, so the preview matches the elevation orientation.
            Cpl_Net.DataItem setting = _elemData.gen_from_cfg(true);
            setting.set("VIEW", ival);
            cpl_dcl_image_elem(dp_img, setting);
            m_defaults_is_running = false;
        }

        /// <summary>
        /// Fills the frame profile tab from _profileData and redraws the preview with the FRAME
        /// profiles. It runs under m_defaults_is_running so that setVal and the checkbox changes do
        /// not re-enter profile_frame_action.
        /// </summary>
        private void profile_frame_defaults()
        {
            m_defaults_is_running = true;

            // Each rebate and fixing value starts at 0 before its lookup.
            double frame_sash = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "SASH" }, ref frame_sash);
            double frame_bottom = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "BOTTOM" }, ref frame_bottom);
            double frame_door = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "DOOR" }, ref frame_door);
            double frame_fix = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "FIX" }, ref frame_fix);
            double frame_bar = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "BAR" }, ref frame_bar);

            int isfixing = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "IS_FIXING" }, ref isfixing);
            // Only a stored 1 counts as on. A null stored by profile_frame_action when a box is
            // unticked therefore reads as off.
            bool is_fixing = isfixing == 1;
            isfixing = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "SILL_FIXING" }, ref isfixing);
            bool is_sill_fixing = isfixing == 1;
            double frame_thick = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "THICK" }, ref frame_thick);
            double frame_width = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "WIDTH" }, ref frame_width);
            double frame_vt = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "VT" }, ref frame_vt);

            tb_frame_sash.setVal(frame_sash);
            tb_frame_bottom.setVal(frame_bottom);
            tb_frame_door.setVal(frame_door);
            tb_frame_fix.setVal(frame_fix);
            tb_frame_bar.setVal(frame_bar);
            tb_frame_thick.setVal(frame_thick);
            tb_frame_width.setVal(frame_width);
            tb_frame_vt.setVal(frame_vt);

            // The sill fixing checkbox and the thickness, width and VT boxes are editable only
            // while fixing is on. When fixing is off, the sill box is shown unticked, but the
            // stored SILL_FIXING value is not changed.
            if (is_fixing)
            {
                chk_is_fixing.Checked = true;
                chk_sill_fixing.Checked = is_sill_fixing;
                chk_sill_fixing.Enabled = true;

                tb_frame_thick.Enabled = true;
                tb_frame_width.Enabled = true;
                tb_frame_vt.Enabled = true;
            }
            else
            {
                chk_is_fixing.Checked = false;
                chk_sill_fixing.Checked = false;
                chk_sill_fixing.Enabled = false;

                tb_frame_thick.Enabled = false;
                tb_frame_width.Enabled = false;
                tb_frame_vt.Enabled = false;
            }

            // The frame data is attached to the element only when _frameData is a directory node.
            if (_frameData.isDir())
            {
                _elemData.att_set("FRAME", _frameData);
            }

            // The drawing is cleared before the FRAME profiles are drawn and the view is zoomed to
            // fit, so earlier tab images do not remain.
            dp_img.gdx().clear();
            cpl_gdx_image_elem_profiles(dp_img.gdx(), "FRAME");
            dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one edited frame profile control, chosen by key. The profile is written and the
        /// tab refreshed only when the value actually differs from what is stored.
        /// </summary>
        private void profile_frame_action(string key)
        {
            if (m_defaults_is_running) return;

            // Reads the stored values first as the baseline for the comparisons below. Every
            // branch rereads its own value, so this block must stay before the branch chain.
            double frame_sash = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "SASH" }, ref frame_sash);
            double frame_bottom = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "BOTTOM" }, ref frame_bottom);
            double frame_door = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "DOOR" }, ref frame_door);
            double frame_fix = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "FIX" }, ref frame_fix);
            double frame_bar = 0;
            _profileData.get(new object[] { "FRAME", "REBATE", "BAR" }, ref frame_bar);

            int isfixing = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "IS_FIXING" }, ref isfixing);
            bool is_fixing = isfixing == 1;
            isfixing = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "SILL_FIXING" }, ref isfixing);
            bool is_sill_fixing = isfixing == 1;
            double frame_thick = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "THICK" }, ref frame_thick);
            double frame_width = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "WIDTH" }, ref frame_width);
            double frame_vt = 0;
            _profileData.get(new object[] { "FRAME", "FIXING", "VT" }, ref frame_vt);

            if (key == "sash")
            {
                // val starts at the stored value and getVal reads the edited text into it. setVal
                // then writes the result back so the box shows it. Example: stored 20 and typed 25
                // gives val 25, which differs, so SASH becomes 25, PROFILE is pushed and the tab
                // refreshes. Typing 20 again changes nothing.
                double val = frame_sash;
                tb_frame_sash.getVal(ref val);
                tb_frame_sash.setVal(val);

                // The exact comparison skips the profile write and the redraw when the value has
                // not changed.
                if (val != frame_sash)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "SASH" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "bottom")
            {
                double val = frame_bottom;
                tb_frame_bottom.getVal(ref val);
                tb_frame_bottom.setVal(val);

                if (val != frame_bottom)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "BOTTOM" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "door")
            {
                double val = frame_door;
                tb_frame_door.getVal(ref val);
                tb_frame_door.setVal(val);

                if (val != frame_door)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "DOOR" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "fix")
            {
                double val = frame_fix;
                tb_frame_fix.getVal(ref val);
                tb_frame_fix.setVal(val);

                if (val != frame_fix)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "FIX" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "bar")
            {
                double val = frame_bar;
                tb_frame_bar.getVal(ref val);
                tb_frame_bar.setVal(val);

                if (val != frame_bar)
                {
                    _profileData.set(new object[] { "FRAME", "REBATE", "BAR" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "is_fixing")
            {
                // Unticking stores null instead of 0. profile_frame_defaults reads that back with
                // a default of 0, so it counts as off.
                _profileData.set(new object[] { "FRAME", "FIXING", "IS_FIXING" }, chk_is_fixing.Checked ? (object)1 : null);
                _elemData.att_set("PROFILE", _profileData);
                profile_frame_defaults();
            }
            else if (key == "sill_fixing")
            {
                // Same 1-or-null storage for sill fixing, followed by a full refresh, which also
                // re-applies the enabling rules.
                _profileData.set(new object[] { "FRAME", "FIXING", "SILL_FIXING" }, chk_sill_fixing.Checked ? (object)1 : null);
                _elemData.att_set("PROFILE", _profileData);
                profile_frame_defaults();
            }
            else if (key == "thick")
            {
                double val = frame_thick;
                tb_frame_thick.getVal(ref val);
                tb_frame_thick.setVal(val);

                if (val != frame_thick)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "THICK" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "width")
            {
                double val = frame_width;
                tb_frame_width.getVal(ref val);
                tb_frame_width.setVal(val);

                if (val != frame_width)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "WIDTH" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
            else if (key == "vt")
            {
                double val = frame_vt;
                tb_frame_vt.getVal(ref val);
                tb_frame_vt.setVal(val);

                if (val != frame_vt)
                {
                    _profileData.set(new object[] { "FRAME", "FIXING", "VT" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_frame_defaults();
                }
            }
        }

        /// <summary>
        /// Fills the sash rebate boxes from _profileData and redraws the preview with the SASH
        /// profiles, under m_defaults_is_running. Values default to 0 when absent.
        /// </summary>
        private void profile_sash_defaults()
        {
            m_defaults_is_running = true;

            double sash_frame = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "FRAME" }, ref sash_frame);
            double sash_bottom = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "BOTTOM" }, ref sash_bottom);
            double sash_door = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "DOOR" }, ref sash_door);
            double sash_fix = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "FIX" }, ref sash_fix);
            double sash_bar = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "BAR" }, ref sash_bar);

            tb_sash_frame.setVal(sash_frame);
            tb_sash_bottom.setVal(sash_bottom);
            tb_sash_door.setVal(sash_door);
            tb_sash_fix.setVal(sash_fix);
            tb_sash_bar.setVal(sash_bar);

            if (_frameData.isDir())
            {
                _elemData.att_set("FRAME", _frameData);
            }

            dp_img.gdx().clear();
            cpl_gdx_image_elem_profiles(dp_img.gdx(), "SASH");
            dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one edited sash rebate box, chosen by key. It follows the frame pattern: read
        /// the stored baseline, read and re-show the box value, then write PROFILE and refresh only
        /// on change.
        /// </summary>
        private void profile_sash_action(string key)
        {
            if (m_defaults_is_running) return;

            double sash_frame = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "FRAME" }, ref sash_frame);
            double sash_bottom = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "BOTTOM" }, ref sash_bottom);
            double sash_door = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "DOOR" }, ref sash_door);
            double sash_fix = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "FIX" }, ref sash_fix);
            double sash_bar = 0;
            _profileData.get(new object[] { "SASH", "REBATE", "BAR" }, ref sash_bar);

            if (key == "frame")
            {
                // Example: a stored FRAME rebate of 12 with 12 typed again gives equal values, so
                // nothing is written and nothing is redrawn.
                double val = sash_frame;
                tb_sash_frame.getVal(ref val);
                tb_sash_frame.setVal(val);

                if (val != sash_frame)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "FRAME" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "bottom")
            {
                double val = sash_bottom;
                tb_sash_bottom.getVal(ref val);
                tb_sash_bottom.setVal(val);

                if (val != sash_bottom)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "BOTTOM" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "door")
            {
                double val = sash_door;
                tb_sash_door.getVal(ref val);
                tb_sash_door.setVal(val);

                if (val != sash_door)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "DOOR" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "fix")
            {
                double val = sash_fix;
                tb_sash_fix.getVal(ref val);
                tb_sash_fix.setVal(val);

                if (val != sash_fix)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "FIX" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
            else if (key == "bar")
            {
                double val = sash_bar;
                tb_sash_bar.getVal(ref val);
                tb_sash_bar.setVal(val);

                if (val != sash_bar)
                {
                    _profileData.set(new object[] { "SASH", "REBATE", "BAR" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_sash_defaults();
                }
            }
        }

        /// <summary>
        /// Fills the infill panel boxes for thickness, inset and VT from _profileData and redraws
        /// the preview with the INFILL profiles, under m_defaults_is_running.
        /// </summary>
        private void profile_infill_defaults()
        {
            m_defaults_is_running = true;

            double infill_thick = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "THICK" }, ref infill_thick);
            double infill_inset = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "INSET" }, ref infill_inset);
            double infill_vt = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "VT" }, ref infill_vt);

            tb_infill_thick.setVal(infill_thick);
            tb_infill_inset.setVal(infill_inset);
            tb_infill_vt.setVal(infill_vt);

            if (_frameData.isDir())
            {
                _elemData.att_set("FRAME", _frameData);
            }

            dp_img.gdx().clear();
            cpl_gdx_image_elem_profiles(dp_img.gdx(), "INFILL");
            dp_img.zoomExtents();

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Applies one edited infill box, chosen by key, with the same compare-then-store pattern
        /// as the frame and sash tabs.
        /// </summary>
        private void profile_infill_action(string key)
        {
            if (m_defaults_is_running) return;

            double infill_thick = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "THICK" }, ref infill_thick);
            double infill_inset = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "INSET" }, ref infill_inset);
            double infill_vt = 0;
            _profileData.get(new object[] { "INFILL", "PANEL", "VT" }, ref infill_vt);

            if (key == "thick")
            {
                // val keeps the stored thickness unless getVal replaces it, so only a real change
                // reaches the profile and the refresh.
                double val = infill_thick;
                tb_infill_thick.getVal(ref val);
                tb_infill_thick.setVal(val);

                if (val != infill_thick)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "THICK" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
            else if (key == "inset")
            {
                double val = infill_inset;
                tb_infill_inset.getVal(ref val);
                tb_infill_inset.setVal(val);

                if (val != infill_inset)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "INSET" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
            else if (key == "vt")
            {
                double val = infill_vt;
                tb_infill_vt.getVal(ref val);
                tb_infill_vt.setVal(val);

                if (val != infill_vt)
                {
                    _profileData.set(new object[] { "INFILL", "PANEL", "VT" }, val);
                    _elemData.att_set("PROFILE", _profileData);
                    profile_infill_defaults();
                }
            }
        }

        /// <summary>
        /// Handles the admin tab. It works on the element's ODS data, which is opened read-write
        /// when editObj reports an element under edit, and fp is closed at the end for every key.
        /// </summary>
        private void admin_action(string key)
        {
            if (m_defaults_is_running) return;

            // fp stays a default-constructed pointer when editObj returns false.
            Cpl_Net.Ename objid = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref objid, "ELEM"))
            {
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_TYPE_ODS, Cpl_Net.DtaFilePointer.kReadWrite, objid);
            }

            // The element's own COUNTRY attribute takes priority; the _COUNTRY config value is the
            // fallback.
            string country = "";
            if (!_elemData.att_get("COUNTRY", ref country))
            {
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
            }

            // The stored label is read once here and shared by the country, label and label_edit
            // branches.
            string name = "";
            fp.lobjGet(new object[] { "", "LABEL" }, ref name);

            if (key == "country")
            {
                // The country code comes from the selected combo entry. The label text is rebuilt
                // for that new country before the code is stored as the element's COUNTRY.
                string c = cb_country.getCountryCode(cb_country.SelectedIndex);

                tb_label.Text = Cpl_Net.Main.bezGet(name, c);

                _elemData.att_set("COUNTRY", c);
            }
            else if (key == "label")
            {
                // Validate may change name through ref, and the resulting name is written back as
                // the label.
                tb_label.Validate(ref name, country);
                fp.lobjSet(new object[] { "", "LABEL" }, name);
            }
            else if (key == "label_edit")
            {
                // An empty result from the edit button means nothing is stored and the label box
                // is left as it was.
                string name_i = btn_label_edit.Clicked(name, country);
                if (name_i.Length > 0)
                {
                    fp.lobjSet(new object[] { "", "LABEL" }, name_i);
                    tb_label.Text = Cpl_Net.Main.bezGet(name_i, country);
                }
            }
            else if (key == "order")
            {
                // The chosen order goes to three places, the ODS data, the element attribute and
                // the order label, so the places stay in step.
                string ord_new = Ath_Net.Ath.objOrderMenu(_elemData.gen_from_cfg(false));
                fp.set(new object[] { "", "ORDER" }, ord_new);
                _elemData.att_set("ORDER", ord_new);
                lbl_order.Text = ord_new;
            }
            else if (key == "restore")
            {
                // Only a return of 1 from the restore dialog triggers re-initialising the element
                // and refreshing the tab.
                if (Ath_Net.LspDlg.ObjRestore("ELEM", 1, Handle.ToInt64()) == 1)
                {
                    // VL is read and set straight back on the element, and MODE is set to ADMIN,
                    // before elemInit runs.
                    Cpl_Net.VertexArray vl = new Cpl_Net.VertexArray();
                    _elemData.att_get("VL", ref vl);
                    _elemData.att_set("VL", vl);
                    _elemData.att_set("MODE", "ADMIN");
                    Cpl_Net.Main.elemInit();

                    readDataItems();
                    admin_defaults();
                }
            }
            else if (key == "save")
            {
                // The generated data is written whole into a temporary GDC store, and
                // _elemData.gen over that store produces the GEN entry.
                Cpl_Net.DataItem data = _elemData.gen_from_cfg(true);
                Cpl_Net.DtaFilePointer gdp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_TYPE_GDC, Cpl_Net.DtaFilePointer.kReadWrite);
                gdp.set(null, data);
                fp.set("GEN", _elemData.gen(gdp));

                // The GDC pointer is closed right after generation; the remaining entries are
                // copied from data, not from the GDC store.
                Cpl_Net.DtaFilePointer.close(ref gdp);

                // TREE, FIELD, PROFILE and DIMENSION are copied from the generated data into the
                // ODS data before ObjSave runs.
                fp.set("TREE", data.get("TREE"));
                fp.set("FIELD", data.get("FIELD"));
                fp.set("PROFILE", data.get("PROFILE"));
                fp.set("DIMENSION", data.get("DIMENSION"));

                Cpl_Net.VertexArray vl = new Cpl_Net.VertexArray();
                // VL is copied only when the generated data contains it, so an existing VL in the
                // file is not overwritten by an empty array.
                if (data.get("VL", ref vl))
                {
                    fp.set("VL", vl);
                }

                // The tab is refreshed only when ObjSave reports success.
                if (Ath_Net.LspDlg.ObjSave("ELEM", Handle.ToInt64()))
                {
                    readDataItems();
                    admin_defaults();
                }
            }
            else if (key == "object")
            {
                // Sets dialog result code 3 and closes the dialog. fp is still closed after this
                // branch.
                m_ret = 3;

                Close();
            }
            else if (key == "preset")
            {
                Ath_Net.LspFcn.elemPresetSave();

                readDataItems();
                admin_defaults();
            }
            else if (key == "preset_rem")
            {
                // The warning message appears only when ObjPresetRem returns 1, but the data is
                // reread and the tab refreshed in every case.
                if (Ath_Net.Ath.ObjPresetRem("ELEM") == 1)
                {
                    System.Windows.Forms.MessageBox.Show(Cpl_Net.Main.msgGet("ATH_CS_ELEM_034", "Element") + "\n" + Cpl_Net.Main.msgGet("ATH_ELEM_049", "Voreinstellungen entfernt"),
                                                          Cpl_Net.Main.MsgBoxTitle(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }

                readDataItems();
                admin_defaults();
            }
            else if (key == "reset")
            {
                // After the reset, defaults0 runs as well as admin_defaults, so controls outside
                // the admin tab are refilled too.
                ElemDlg.ath_elem_reset();

                readDataItems();
                admin_defaults();
                defaults0();
            }

            // Runs for every key, including the unknown ones and the object branch.
            Cpl_Net.DtaFilePointer.close(ref fp);
        }

        /// <summary>
        /// Fills the admin tab from the element's ODS data and _elemData, enables preset removal
        /// and redraws the preview. It runs under m_defaults_is_running and closes its own file
        /// pointer at the end.
        /// </summary>
        private void admin_defaults()
        {
            m_defaults_is_running = true;

            Cpl_Net.Ename objid = new Cpl_Net.Ename();
            Cpl_Net.DtaFilePointer fp = new Cpl_Net.DtaFilePointer();
            if (Cpl_Net.Main.editObj(ref objid, "ELEM"))
            {
                fp = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DTA_TYPE_ODS, Cpl_Net.DtaFilePointer.kReadWrite, objid);
            }

            string name = "";
            fp.lobjGet(new object[] { "", "NAME" }, ref name);

            string order = "";
            Cpl_Net.DataItem dat = _elemData.gen_from_cfg(false);
            // When the objKey results for 3 and 4 match, the order stored in the ODS data is
            // shown. Otherwise it is computed by Ath.objOrderGet from the generated data.
            if (Cpl_Net.Main.objKey(dat, 3) == Cpl_Net.Main.objKey(dat, 4))
            {
                fp.get(new object[] { "", "ORDER" }, ref order);
            }
            else
            {
                Ath_Net.Ath.objOrderGet(ref order, dat);
            }
            lbl_order.Text = order;

            // Same country choice as admin_action: the element attribute first, then _COUNTRY
            // config.
            string country = "";
            if (!_elemData.att_get("COUNTRY", ref country))
            {
                Cpl_Net.Main.cfgGet("_COUNTRY", ref country);
            }

            string label = "";
            fp.lobjGet(new object[] { "", "LABEL" }, ref label);

            int? view = null;
            _elemData.att_get("VIEW", ref view);

            Cpl_Net.Ename orig = new Cpl_Net.Ename();
            _elemData.att_get("ORIG", ref orig);

            bool is_elevationtype = false;
            if (!Cpl_Net.Ename.isNullOrEmpty(orig))
            {
                is_elevationtype = cpl.elevationType(orig) || cpl.elevationModel(orig);
            }
            else
            {
                int val = 0;
                Cpl_Net.Main.cfgGet("ELEVATIONTYPE", ref val);
                is_elevationtype = val == 1;
            }

            // Same view flip as setting_defaults and the same need for VIEW to be set. Example:
            // VIEW 1 on an elevation type gives ival 0.
            int ival = is_elevationtype ? 1 - view.Value : view.Value;

            // The resolved country is written back to the element, so a config fallback becomes
            // the element's own COUNTRY for later admin actions.
            _elemData.att_set("COUNTRY", country);
            cb_country.selectCountry(country);

            lbl_name.setTxt(fp);
            tb_label.Text = Cpl_Net.Main.bezGet(label, country);
            lbl_prodsys.setTxt(fp);

            lbl_msg.Text = "";

            // Preset removal is enabled only when the ELEM preset entry exists and has at least
            // one key. A missing entry leaves presetKeys empty and the button disabled.
            Cpl_Net.DataItem preset = Cpl_Net.Main.cfgGet(new object[] { "*ATH_OBJ_PROP*", "*ELEM*" });
            object[] presetKeys = new object[] { };
            if (preset != null) preset.getKeyList(ref presetKeys);
            btn_preset_rem.Enabled = presetKeys.Length != 0;

            // The preview uses the regenerated setting with the flipped view, as in
            // setting_defaults.
            Cpl_Net.DataItem setting = _elemData.gen_from_cfg(true);
            setting.set("VIEW", ival);

            cpl_dcl_image_elem(dp_img, setting);
            
            Cpl_Net.DtaFilePointer.close(ref fp);

            m_defaults_is_running = false;
        }

        /// <summary>
        /// Draws an octagon of eight separately coloured segments on img and highlights the segment
        /// whose octant equals act_okt. act_okt is parsed with Convert.ToInt32, so non-numeric text
        /// throws and null gives 0.
        /// </summary>
        public static void imageElemOktant(CplDisplayImage img, string act_okt)
        {
            // image -------------------------------------------
            img.gdx().clear();
            Cpl_Net.Color clr = new Cpl_Net.Color();
            // The background is set to the system control colour so the picture blends into the
            // dialog.
            clr.setOleColor(System.Drawing.SystemColors.Control.ToArgb());
            img.gdx().backColorSet(clr);

            // Nine points on a radius of 100 are built at 22.5 degrees and then every 45 degrees.
            // The ninth point lands on the starting direction again, which closes the eighth side.
            double ang = Cpl_Net.Main.gRad(22.5);
            Cpl_Net.Point3dArray pl = new Cpl_Net.Point3dArray();
            for (int i = 0; i < 9; i++)
            {
                pl = pl.append(Cpl_Net.Main.polar(Cpl_Net.Point3d.kOrigin, ang, 100));
                ang = Cpl_Net.Main.gAng(ang + Cpl_Net.Main.gRad(45));
            }
            Cpl_Net.VertexArray vl = new Cpl_Net.VertexArray();
            vl.fromPoints(pl, true);

            // Each vertex is drawn on its own. Its octant, from gVxOktant, picks the kCoord colour
            // when it matches act_okt and the kItem colour otherwise.
            int act_okt_i = System.Convert.ToInt32(act_okt);
            for (int i = 0; i < vl.len(); i++)
            {
                Cpl_Net.Vertex vx = vl.getVertex(i);
                int oktant = Cpl_Net.Main.gVxOktant(vx);

                uint flags = VMs.GdxFolder.AthGdxBasics.flag_make(0, oktant == act_okt_i ? Cpl_Net.Gdx.color.kCoord : Cpl_Net.Gdx.color.kItem);

                // The Color object is reset on every pass, so the flags chosen above decide how
                // each segment is coloured.
                clr.setColor(1);
                img.gdx().imageVl(null, flags, new Cpl_Net.VertexArray(vx), clr, null, null, null, 2);
            }
            img.zoomExtents();
        }

        /// <summary>
        /// Collects field names depth-first from _treeData, starting at the node path in stack. It
        /// reads the static _elemData and _treeData and works even when _treeData is null,
        /// returning just the node's own field in that case.
        /// </summary>
        public static string[] cpl_elem_dlg_fields(string[] stack)
        {
            // VIEW supplies the 0 or 1 suffix used to pair the two view variants of a field.
            int? view = null;
            _elemData.att_get("VIEW", ref view);

            // An empty stack starts from the first top-level key of the tree. If the tree has no
            // keys, the stack stays empty.
            if (stack.Length == 0)
            {
                object[] keys = new object[] { };
                if (_treeData != null)
                    _treeData.getKeyList(ref keys);
                if (keys.Length != 0)
                {
                    stack = new[] { (string)keys[0] };
                }
            }

            // The node's own field name is stored under the empty key below the stack path.
            string fld = "";
            if (_treeData != null)
                _treeData.get(Basics.CplArray.Append(stack, ""), ref fld);

            string[] fieldnames = new[] { fld };
            // When the field is the stack key plus the current view digit, the name with the other
            // digit is added too, and the reverse case adds the current one. Example: key A\B,
            // view 0 and field A\B0 gives A\B0 and A\B1.
            if (fld == cpl.lst_key(stack, "\\") + view) fieldnames = Basics.CplArray.Append(fieldnames, cpl.lst_key(stack, "\\") + (1 - view));
            if (fld == cpl.lst_key(stack, "\\") + (1 - view)) fieldnames = Basics.CplArray.Append(fieldnames, cpl.lst_key(stack, "\\") + view);

            Cpl_Net.DataKey dk = new Cpl_Net.DataKey();
            if (stack != null && stack.Length != 0)
            {
                dk.set(stack);
            }
            // The child nodes are read from the node at the stack path.
            Cpl_Net.DataItem list = null;
            if (_treeData != null) list = _treeData.get(dk);

            if (list != null)
            {
                object[] keys = null;
                if (list != null) list.getKeyList(ref keys);
                // The empty key holds the node's own field, not a child, so it is removed before
                // recursing.
                keys = Basics.CplArray.Remove(keys, "");

                // Each child's names are gathered by a recursive call on the extended path and
                // appended after the parent's, which gives a pre-order list.
                foreach (string key_i in keys)
                {
                    string[] fld_i = cpl_elem_dlg_fields(Basics.CplArray.Append(stack, key_i));
                    fieldnames = Basics.CplArray.Append(fieldnames, fld_i);
                }
            }

            return fieldnames;
        }
    }
}
