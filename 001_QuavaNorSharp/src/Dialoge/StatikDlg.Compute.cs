/*
 * Runs and shows the statics check for the beam described by m_current_statik, and handles the
 * dialog events that change that beam. ComputeStatik validates and computes it with
 * ATH_INT_Structool, then fills the result grids with value, required value, percentage and an ok
 * or not-ok icon. It has one branch for bending (m_euler == 0) and one for buckling. DoAll is the
 * shared dispatcher: its bit-coded argument selects redraw (8), compute and save (4), support-grid
 * refill (2) and load-grid refill (1). The flags m_compute_statik, m_draw_grafik and m_update_mat
 * stop change handlers from feeding values back while the code itself writes into controls.
 * saveDataItem stores the generated data under the "*STIK*" config entry, and getLastData loads
 * the statik back from the edited STIK object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Models.Static;
using Cpl_Net;
using QuavaNorSharp.Properties;
using Ath_Net;

namespace QuavaNorSharp.Dialoge {
    using Resources = QuavaNorSharp.Properties.Resources;
    public partial class StatikDlg: CplForm {
        /// <summary>
        /// Recomputes the statik and refreshes every result control. An invalid statik or a failed
        /// compute disables OK and returns, leaving the old results in place. Stored stresses are
        /// 10^6 times the value handed to setSigmaUnit, so a stored limit of 95,000,000 becomes 95.
        /// Ix values are multiplied by 10^6·100 = 10^8. Wx values are multiplied by 10^6 for
        /// bending and by 1000·10 = 10^4 for buckling.
        /// </summary>
        private void ComputeStatik() {
            ATH_INT_Structool structool = new ATH_INT_Structool();
            double bucklingStressLimit;
            double percent;
            // When the input fails isStatikvalid, OK stays disabled so the dialog cannot be
            // confirmed with data that was never computed.
            if (!isStatikvalid()) {
                if (btn_OK.Enabled) {
                    btn_OK.Enabled = false;
                }
                return;
            }
            m_current_statik.saveXMLStatik();
            structool.setStatik(m_current_statik);
            if (!structool.compute(m_current_statik)) {
                // Only a failed bending compute shows the error box; a failed buckling compute
                // just disables OK.
                if (m_current_statik.m_euler == 0) {
                    MessageBox.Show("Error in Static", "CAD-PLAN", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                if (btn_OK.Enabled) {
                    btn_OK.Enabled = false;
                }
                return;
            }
            // Reaching this point means compute succeeded, so OK is re-enabled even if the result
            // has no fields.
            if (!btn_OK.Enabled) {
                btn_OK.Enabled = true;
            }
            double scale = 1000.0;
            double bucklingStress;
            double result = 0.0;
            // getResult refills m_result from the tool, and every later read in this method comes
            // from it. saveEditObj runs once per successful compute, before the grids are filled.
            structool.getResult(out m_result);
            saveEditObj();
            // An empty field list leaves all result grids and text boxes showing their previous
            // values.
            if (m_result.m_all_fields.Count >= 1) {
                // Bending branch, which fills two Ix/Wx rows and one stress row.
                if (m_current_statik.m_euler == 0) {
                    addResults();
                    // stressLimit holds the stress limit in display units and stress holds the
                    // actual stress; their ratio is the stress utilisation.
                    result = m_result.m_all_fields[0].m_stress_limit / (scale * scale);
                    setSigmaUnit(ref result);
                    double stressLimit = result;
                    // getResultSigma overwrites result with the actual stress, which gets the same
                    // 10^6 division and unit step as the limit so the two can be compared.
                    m_result.getResultSigma(ref result);
                    result /= scale * scale;
                    setSigmaUnit(ref result);
                    double stress = result;
                    string ixPercentText = "0.00%";
                    m_result.getResultIx(ref result);
                    Image ixIcon = Resources.Ok16x16px;
                    // The entered Ix comes from m_Iy of the first field. For example, m_Iy = 1e-6
                    // gives 1e-6 · 10^8 = 100 before setIxUnit.
                    result = m_result.m_all_fields[0].m_Iy;
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    double ix = result;
                    cplTextBox_Result_Ix_eingabe.setVal(result);
                    // The required Ix from getResultIx gets the same 10^8 factor and unit
                    // conversion as the entered one, so both grid columns share one unit.
                    m_result.getResultIx(ref result);
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    double minIx = result;
                    cplTextBox_Result_Ix_mind.setVal(result);
                    // result is re-read here because it was converted for display above. The
                    // percentage compares the raw required Ix with the raw m_Iy.
                    m_result.getResultIx(ref result);
                    // Required 0.5e-6 against m_Iy 1e-6 gives 50.00% and the Ok icon; any ratio
                    // above 100% gives NichtOk. A non-positive m_Iy keeps "0.00%" and the Ok icon.
                    if (m_result.m_all_fields[0].m_Iy > 0.0) {
                        percent = Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Iy);
                        ixPercentText = percent.ToString("F2") + "%";
                        ixIcon = ((!(Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Iy) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    }
                    // Wx uses only the 10^6 factor, so m_Wx = 5e-5 shows as 50 before setWxUnit.
                    result = m_result.m_all_fields[0].m_Wx * scale * scale;
                    setWxUnit(ref result);
                    double wx = result;
                    cplTextBox_Result_Wx_eingabe.setVal(result);
                    m_result.getResultWx(ref result);
                    result = result * scale * scale;
                    setWxUnit(ref result);
                    double minWx = result;
                    cplTextBox_Result_Wx_mind.setVal(result);
                    // The raw required Wx is fetched again for the percentage, in the same way as
                    // for Ix.
                    m_result.getResultWx(ref result);
                    string percentText = "0.00%";
                    Image icon = Resources.Ok16x16px;
                    if (m_result.m_all_fields[0].m_Wx > 0.0) {
                        percent = Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Wx);
                        percentText = percent.ToString("F2");
                        percentText += "%";
                        icon = ((!(Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Wx) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    }
                    // Row 0 of the Ix/Wx grid holds Ix and row 1 holds Wx. The arguments are
                    // label, entered value, required value, percent text and icon.
                    cplDataGridView_Ix_Wx.UpdateLine(0, label_result_Ix.Text, ix, minIx, ixPercentText, ixIcon);
                    cplDataGridView_Ix_Wx.UpdateLine(1, label_Result_wx.Text, wx, minWx, percentText, icon);
                    // Stress utilisation is actual stress over limit in display units. For
                    // example, 60 against a limit of 95 gives 63.16%.
                    percent = Math.Abs(100.0 * stress / stressLimit);
                    percentText = percent.ToString("F2");
                    percentText += "%";
                    icon = ((!(Math.Abs(100.0 * stress / stressLimit) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    cplDataGridView_Stress.UpdateLine(0, m_label_Sigma, stress, stressLimit, percentText, icon);
                    // Each result row has five columns, and all of them are locked so the user
                    // cannot type into computed values.
                    for (int i = 0; i < 5; i++) {
                        cplDataGridView_Ix_Wx.setReadOnly(0, i);
                        cplDataGridView_Ix_Wx.setReadOnly(1, i);
                        cplDataGridView_Stress.setReadOnly(0, i);
                    }
                    // Clearing the selections leaves no highlighted cell after the refresh.
                    cplDataGridView_Results.ClearSelection();
                    cplDataGridView_Ix_Wx.ClearSelection();
                    cplDataGridView_Stress.ClearSelection();
                } else {
                    // Buckling branch: it fills the same Ix/Wx rows, uses the buckling safety
                    // factor for stress and adds a second stress-grid row for force.
                    addResultsKnickung();
                    // bucklingStressLimit is the stress limit and bucklingStress the actual
                    // stress, both in display units, for the buckling check.
                    result = m_result.m_all_fields[0].m_stress_limit / (scale * scale);
                    setSigmaUnit(ref result);
                    bucklingStressLimit = result;
                    m_result.getResultSigma(ref result);
                    result /= scale * scale;
                    setSigmaUnit(ref result);
                    bucklingStress = result;
                    string ixPercentText = "0.00%";
                    m_result.getResultIx(ref result);
                    Image ixIcon = Resources.Ok16x16px;
                    // Entered and required Ix use the same 10^8 scaling and the same percentage
                    // rule as in the bending branch.
                    result = m_result.m_all_fields[0].m_Iy;
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    double ix = result;
                    cplTextBox_Result_Ix_eingabe.setVal(result);
                    m_result.getResultIx(ref result);
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    double minIx = result;
                    cplTextBox_Result_Ix_mind.setVal(result);
                    m_result.getResultIx(ref result);
                    if (m_result.m_all_fields[0].m_Iy > 0.0) {
                        percent = Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Iy);
                        ixPercentText = percent.ToString("F2") + "%";
                        ixIcon = ((!(Math.Abs(100.0 * result / m_result.m_all_fields[0].m_Iy) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    }
                    // minWx is overwritten by getResultArea, so the required value in the
                    // second row comes from the area result, scaled by 1000·10.
                    double minWx = 0.0;
                    m_result.getResultWx(ref minWx);
                    m_result.getResultArea(ref minWx);
                    double enteredWx = 0.0;
                    // The entered Wx is read from the input text box, so it is already in display
                    // units and is not rescaled here.
                    cplTextBox_Wx.getVal(ref enteredWx);
                    // For example, an area result of 0.002 gives minWx = 20. minWx keeps this
                    // value before setWxUnit for the grid row, while the converted result goes to
                    // the text box and into the percentage.
                    result = minWx * scale * 10.0;
                    minWx = result;
                    setWxUnit(ref result);
                    cplTextBox_Result_Wx_mind.setVal(result);
                    string percentText = "0.00%";
                    Image icon = Resources.Ok16x16px;
                    // The guard checks m_Wx of the field, but the percentage divides by the
                    // entered text-box value: required over entered, with NichtOk above 100%.
                    if (m_result.m_all_fields[0].m_Wx > 0.0) {
                        percent = Math.Abs(100.0 * result / enteredWx);
                        percentText = percent.ToString("F2");
                        percentText += "%";
                        icon = ((!(Math.Abs(100.0 * result / enteredWx) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    }
                    // The Ix row label here is Label_B_Ix with the text of label_ix_einheit
                    // appended, unlike the bending branch, which uses label_result_Ix.
                    string ixLabel = Label_B_Ix.Text;
                    ixLabel += label_ix_einheit.Text;
                    cplDataGridView_Ix_Wx.UpdateLine(0, ixLabel, ix, minIx, ixPercentText, ixIcon);
                    cplDataGridView_Ix_Wx.UpdateLine(1, label_Result_wx.Text, enteredWx, minWx, percentText, icon);
                    // A limit at or below 1e-5 shows "--" rather than a percentage of a near-zero
                    // divisor. The icon below is still computed from the same ratio.
                    if (bucklingStressLimit <= 1E-05) {
                        percentText = "--";
                    } else {
                        // The allowed stress is the limit divided by m_euler_sicherheit. For
                        // example, limit 95 with factor 1.5 allows 63.33, and a stress of 40 then
                        // gives 63.16%.
                        percent = Math.Abs(100.0 * bucklingStress / (bucklingStressLimit / m_current_statik.m_euler_sicherheit));
                        percentText = percent.ToString("F2");
                        percentText += "%";
                    }
                    icon = ((!(Math.Abs(100.0 * bucklingStress / (bucklingStressLimit / m_current_statik.m_euler_sicherheit)) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    string forceLabel = "";
                    // The force row label is the message for ATH_FS_STATIK_026, which
                    // getUnitString combines with the unit "N" into forceLabelWithUnit.
                    forceLabel = Main.msgGet("ATH_FS_STATIK_026", "Kraft");
                    string strUnit = "N";
                    string forceLabelWithUnit = "";
                    getUnitString(forceLabel, strUnit, ref forceLabelWithUnit, false);
                    // Stress row 0 shows the reduced allowed stress, not the raw limit, as its
                    // required value.
                    cplDataGridView_Stress.UpdateLine(0, m_label_Sigma, bucklingStress, bucklingStressLimit / m_current_statik.m_euler_sicherheit, percentText, icon);
                    // Force utilisation is m_force over m_max_force with no unit scaling. For
                    // example, 3000 against 5000 gives 60.00% and the Ok icon.
                    percent = Math.Abs(100.0 * m_result.m_all_fields[0].m_force / m_result.m_all_fields[0].m_max_force);
                    percentText = percent.ToString("F2");
                    percentText += "%";
                    icon = ((!(Math.Abs(100.0 * m_result.m_all_fields[0].m_force / m_result.m_all_fields[0].m_max_force) <= 100.0)) ? Resources.NichtOk16x16px : Resources.Ok16x16px);
                    cplDataGridView_Stress.UpdateLine(1, forceLabelWithUnit, m_result.m_all_fields[0].m_force, m_result.m_all_fields[0].m_max_force, percentText, icon);
                    // The buckling stress grid has two rows, so both are locked, five columns
                    // each.
                    for (int i = 0; i < 5; i++) {
                        cplDataGridView_Ix_Wx.setReadOnly(0, i);
                        cplDataGridView_Ix_Wx.setReadOnly(1, i);
                        cplDataGridView_Stress.setReadOnly(0, i);
                        cplDataGridView_Stress.setReadOnly(1, i);
                    }
                    result = m_result.m_all_fields[0].m_stress_limit / (scale * scale);
                    setSigmaUnit(ref result);
                    m_result.getResultSigma(ref result);
                    result /= scale * scale;
                    setSigmaUnit(ref result);
                    if (m_result.m_all_fields[0].m_stress_limit != 0.0) {
                        m_result.getResultSigma(ref result);
                    }
                    // The result text boxes end up holding m_Iy, m_minIy, m_Wx and m_minWx
                    // straight from the first field. This replaces the required Wx written to the
                    // text box a few lines above.
                    result = m_result.m_all_fields[0].m_Iy;
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    cplTextBox_Result_Ix_eingabe.setVal(result);
                    result = m_result.m_all_fields[0].m_minIy;
                    result = result * scale * scale * 100.0;
                    setIxUnit(ref result);
                    cplTextBox_Result_Ix_mind.setVal(result);
                    // Both buckling Wx text boxes use the factor 1000·10 = 10^4, matching the
                    // buckling grid row.
                    result = m_result.m_all_fields[0].m_Wx * scale * 10.0;
                    setWxUnit(ref result);
                    cplTextBox_Result_Wx_eingabe.setVal(result);
                    result = m_result.m_all_fields[0].m_minWx * scale * 10.0;
                    setWxUnit(ref result);
                    cplTextBox_Result_Wx_mind.setVal(result);
                    cplDataGridView_Results.ClearSelection();
                    cplDataGridView_Ix_Wx.ClearSelection();
                    cplDataGridView_Stress.ClearSelection();
                }
            }
        }

        /// <summary>
        /// Lets the user pick a material from the material tree and applies it to the statik. It
        /// accepts the first entry that provides both E-MODUL and STRECK. If no entry does, it
        /// builds a fallback material with default values and reports what was missing. Only a
        /// fully accepted material triggers DoAll(4) to recompute.
        /// </summary>
        private void btn_mat_tree_Click_1(object sender, EventArgs e) {
            DlgEnvMatTree dlgEnvMatTree = new DlgEnvMatTree();
            // The tree only offers entries with physical data, and the two required properties are
            // listed in phys.
            dlgEnvMatTree.filter = new string[1]
            {
                "PHYS"
            };
            dlgEnvMatTree.phys = new string[2]
            {
                "E-MODUL",
                "STRECK"
            };
            dlgEnvMatTree.bFull = false;
            dlgEnvMatTree.bAll = false;
            string helpFile = "";
            Dlg.helpFind("ATH", out helpFile);
            dlgEnvMatTree.helpFile = helpFile;
            dlgEnvMatTree.helpTopic = "~_mat_select";
            bool applied = false;
            string pathCur = lbl_mat.Text;
            // Nothing happens unless the tree returns 1 and the chosen path differs from the label
            // currently shown, so picking the same material again is ignored.
            if (Dlg.MatTree(dlgEnvMatTree, ref pathCur) == 1 && !(pathCur == lbl_mat.Text)) {
                lbl_mat.Text = pathCur;
                // matPath turns the path into entry names. A null or empty result leaves only the
                // new label text and changes no material.
                string[] matNames = m_matMgr.matPath(pathCur);
                if (matNames != null && matNames.Length != 0) {
                    // The first entry supplies the display label. When its bezGet text is empty,
                    // matLabel falls back to the path just shown.
                    m_matMgr.propGet(matNames[0], ref m_matProp);
                    string matLabel = Main.bezGet(m_matProp.label);
                    if (matLabel.Length > 0) {
                        lbl_mat.Text = matLabel;
                    } else {
                        matLabel = lbl_mat.Text;
                    }
                    double density = 0.0;
                    double eModul = 0.0;
                    double poisson = 0.0;
                    double yieldStrength = 0.0;
                    int foundMask = 0;
                    // foundMask is a bit mask: 1 means E-MODUL was found, 2 means STRECK was
                    // found. Only 3 (both present) is accepted; 0, 1 and 2 select the matching
                    // message below. foundMask is reset for each entry that has physical data.
                    for (int i = 0; i < matNames.Length; i++) {
                        m_matMgr.propGet(matNames[i], ref m_matProp);
                        if (m_matProp.phys != null) {
                            object[] keyList = null;
                            m_matProp.phys.getKeyList(out keyList);
                            if (keyList.Length >= 1) {
                                DataKey dataKey = new DataKey();
                                foundMask = 0;
                                dataKey.set("DICHTE");
                                m_matProp.phys.get(dataKey, out density);
                                dataKey.set("E-MODUL");
                                if (m_matProp.phys.get(dataKey, out eModul)) {
                                    foundMask |= 1;
                                }
                                dataKey.set("POISSON");
                                m_matProp.phys.get(dataKey, out poisson);
                                dataKey.set("STRECK");
                                if (m_matProp.phys.get(dataKey, out yieldStrength)) {
                                    foundMask |= 2;
                                }
                                if (foundMask >= 3) {
                                    double lambda0 = 0.0;
                                    // computeLambda gets E-MODUL multiplied by 10^6 and writes the
                                    // limit slenderness lambda0. E-MODUL is then multiplied by
                                    // 1000 before it goes into the material.
                                    computeLambda(m_matProp.label, eModul * 1000000.0, ref lambda0);
                                    cplTextBox_lambda0.setVal(lambda0);
                                    eModul *= 1000.0;
                                    ATH_STD_Material material = new ATH_STD_Material();
                                    material.set(matLabel, eModul, poisson, yieldStrength, density, 1000.0, lambda0);
                                    m_current_statik.setMaterial(material);
                                    // m_update_mat stays false while the boxes are written, so the
                                    // TextChanged handlers do not push the display values back
                                    // into the statik.
                                    m_update_mat = false;
                                    material.get(ref matLabel, ref eModul, ref poisson, ref yieldStrength, ref density, ref lambda0);
                                    // The values read back from the material are divided by 10^6
                                    // and passed through setSigmaUnit for display, in the same way
                                    // as setMaterial does it.
                                    eModul /= 1000000.0;
                                    setSigmaUnit(ref eModul);
                                    TextBoxMat_emodul.setVal(eModul);
                                    yieldStrength /= 1000000.0;
                                    setSigmaUnit(ref yieldStrength);
                                    TextBoxMatSigma.setVal(yieldStrength);
                                    m_update_mat = true;
                                    // Setting i to the array length ends the loop after the first
                                    // accepted entry.
                                    i = matNames.Length;
                                    applied = true;
                                    cplTextBox_lambda0.setVal(lambda0);
                                    // A lambda0 of 0 asks the user to enter it and moves focus to
                                    // its box, unless the *STIKMESSAGE* config value is non-zero.
                                    if (lambda0 == 0.0) {
                                        int stikMessage = 0;
                                        Main.cfgGet("*STIKMESSAGE*", out stikMessage);
                                        if (stikMessage == 0) {
                                            MessageBox.Show(Main.msgGet("ATH_FS_STATIK_216", "Grenzschlankheit (Lambda0) eingeben."), "CAD-PLAN", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            ActiveControl = cplTextBox_lambda0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Reached when no entry was accepted. foundMask reflects the last entry that
                    // had physical data, or 0 if none had any.
                    if (foundMask < 3) {
                        string message = "";
                        switch (foundMask) {
                        case 0:
                            message = Main.msgGet("ATH_FS_STATIK_135", "E-Modul und Sigma zul.(Streckgrenze) nicht vorhanden.");
                            break;
                        case 1:
                            message = Main.msgGet("ATH_FS_STATIK_136", "Sigma zul. (Streckgrenze) nicht vorhanden.");
                            break;
                        case 2:
                            message = Main.msgGet("ATH_FS_STATIK_137", "E-Modul nicht vorhanden.");
                            break;
                        default:
                            message = Main.msgGet("ATH_FS_STATIK_138", "Materialfehler");
                            break;
                        }
                        MessageBox.Show(message, "CAD-PLAN", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Missing values become 70000 for E-MODUL and 95 for STRECK, and focus
                        // moves to the box to correct. Focus goes to the STRECK box only when
                        // E-MODUL was found.
                        if (eModul == 0.0) {
                            eModul = 70000.0;
                            ActiveControl = TextBoxMat_emodul;
                        }
                        if (yieldStrength == 0.0) {
                            yieldStrength = 95.0;
                            if (foundMask == 1) {
                                ActiveControl = TextBoxMatSigma;
                            }
                        }
                        string defaultLabel = "";
                        double defaultEModul = 0.0;
                        double defaultYieldStrength = 0.0;
                        double defaultLambda0 = 0.0;
                        ATH_STD_Material fallbackMaterial = new ATH_STD_Material();
                        // Reading from a fresh material overwrites poisson and density with that
                        // material's values, since both are passed by ref. Of the other outputs
                        // only defaultLambda0 is used.
                        fallbackMaterial.get(ref defaultLabel, ref defaultEModul, ref poisson, ref defaultYieldStrength, ref density, ref defaultLambda0);
                        // An empty label is replaced by the message for ATH_FS_STATIK_213.
                        if (matLabel.Length < 1) {
                            matLabel = Main.msgGet("ATH_FS_STATIK_213", "User");
                        }
                        // The fallback material goes into the statik in the same way as an
                        // accepted one, but applied stays false, so no recompute follows.
                        fallbackMaterial.set(matLabel, eModul, poisson, yieldStrength, density, 1000.0, defaultLambda0);
                        m_current_statik.setMaterial(fallbackMaterial);
                        fallbackMaterial.get(ref matLabel, ref eModul, ref poisson, ref yieldStrength, ref density, ref defaultLambda0);
                        m_update_mat = false;
                        eModul /= 1000000.0;
                        setSigmaUnit(ref eModul);
                        TextBoxMat_emodul.setVal(eModul);
                        yieldStrength /= 1000000.0;
                        setSigmaUnit(ref yieldStrength);
                        TextBoxMatSigma.setVal(yieldStrength);
                        m_update_mat = true;
                    }
                }
            }
            // Only a material accepted in the loop triggers a compute and save through the 4 bit
            // of DoAll.
            if (applied) {
                DoAll(4);
            }
        }

        private void button1_Click(object sender, EventArgs e) {
          FolderBrowserDialog m_File_d = new FolderBrowserDialog();
          m_File_d.SelectedPath = m_dwg_folder;
            m_File_d.ShowDialog();
        }

        private void btn_OK_Click_1(object sender, EventArgs e) {
            saveDataItem();
        }

        /// <summary>
        /// Builds and stores the output data for the current statik, both when OK is clicked and
        /// after every compute in DoAll. The statik is computed again here, so the stored data
        /// matches m_current_statik even if ComputeStatik was not run.
        /// </summary>
        private void saveDataItem() {
            // createOutputList runs first, before the output lists and counts are passed to
            // makeGenOutputData below.
            createOutputList();
            ATH_INT_Structool structool = new ATH_INT_Structool();
            DataItem data = new DataItem();
            structool.compute(m_current_statik);
            structool.makeGenData(m_current_statik, ref data, 1);
            structool.setStatik(m_current_statik);
            // Bending uses m_ausgabeListe and m_anzahl, and every other m_euler value uses the
            // buckling list and count.
            if (m_current_statik.m_euler == 0) {
                structool.makeGenOutputData(m_ausgabeListe, m_anzahl, ref data);
            } else {
                structool.makeGenOutputData(m_ausgabeListe_knickung, m_anzahl_knickung, ref data);
            }
            // The assembled item replaces the "*STIK*" config entry that getLastData reads.
            Main.cfgSet("*STIK*", data);
        }

        /// <summary>
        /// Fills the material boxes from the initial statik on the first call (m_first) and from
        /// the current statik afterwards.
        /// </summary>
        private void setMaterial() {
            ATH_STD_Material material = new ATH_STD_Material();
            if (m_first) {
                m_statik.getMaterial(ref material);
            } else {
                m_current_statik.getMaterial(ref material);
            }
            string label = "";
            double eModul = 0.0;
            double density = 0.0;
            double yieldStrength = 0.0;
            double poisson = 0.0;
            double lambda0 = 0.0;
            material.get(ref label, ref eModul, ref poisson, ref yieldStrength, ref density, ref lambda0);
            // E-MODUL and yield strength are divided by 10^6 before the unit step. For example, a
            // stored 70,000,000,000 shows as 70000 before setSigmaUnit.
            double val = eModul / 1000000.0;
            setSigmaUnit(ref val);
            TextBoxMat_emodul.setVal(val);
            val = yieldStrength / 1000000.0;
            setSigmaUnit(ref val);
            TextBoxMatSigma.setVal(val);
            lbl_mat.Text = label;
            // The lambda0 box always reads m_current_statik, even while m_first selects m_statik
            // for the other values.
            cplTextBox_lambda0.setVal(m_current_statik.m_material.m_lambda0);
        }

        /// <summary>
        /// Fills the Ix and Wx input boxes from the cross-section, choosing the source in the same
        /// way as setMaterial.
        /// </summary>
        private void setCrossSection() {
            ATH_STD_CrossSection crossSection = new ATH_STD_CrossSection();
            if (m_first) {
                m_statik.getCrossSection(ref crossSection);
            } else {
                m_current_statik.getCrossSection(ref crossSection);
            }
            string text = "";
            double result = 0.0;
            double result2 = 0.0;
            double result3 = 0.0;
            double result4 = 0.0;
            double result5 = 0.0;
            section_rotation rot = section_rotation.rotation_0;
            int nr = 0;
            crossSection.get(ref text, ref result, ref result2, ref result3, ref result4, ref result5, ref rot, ref nr);
            // The third value from crossSection.get is multiplied by 10^8 for Ix. For example,
            // 1e-6 becomes 100 before setIxUnit.
            double val = result3 * 100000000.0;
            setIxUnit(ref val);
            cplTextBox_Ix.setVal(val);
            // With m_euler == 1 the Wx box takes the first value times 10^4. Any other mode takes
            // the fourth value times 10^6.
            val = ((m_current_statik.m_euler != 1) ? (result4 * 1000.0 * 1000.0) : (result * 100.0 * 100.0));
            setWxUnit(ref val);
            cplTextBox_Wx.setVal(val);
        }

        /// <summary>
        /// The inverse of the display conversion: getIxUnit turns the box value back before setIx
        /// stores it. Unlike the other handlers, this one has no guard flag.
        /// </summary>
        private void cplTextBox_Ix_TextChanged(object sender, EventArgs e) {
            double result = 0.0;
            cplTextBox_Ix.getVal(ref result);
            getIxUnit(ref result);
            setIx(result);
        }

        /// <summary>
        /// Ignored while m_compute_statik is false, which DoAll sets while it refills the grids.
        /// </summary>
        private void cplTextBox_Wx_TextChanged(object sender, EventArgs e) {
            double result = 0.0;
            if (m_compute_statik) {
                cplTextBox_Wx.getVal(ref result);
                getWxUnit(ref result);
                setWx(result);
            }
        }

        /// <summary>
        /// Ignored while m_update_mat is false, so material writes done by the code do not loop
        /// back into setEModul.
        /// </summary>
        private void TextBoxMat_emodul_TextChanged(object sender, EventArgs e) {
            double result = 0.0;
            if (m_update_mat) {
                TextBoxMat_emodul.getVal(ref result);
                getSigmaUnit(ref result);
                setEModul(result);
            }
        }

        private void TextBoxMatSigma_TextChanged(object sender, EventArgs e) {
            double result = 0.0;
            if (m_update_mat) {
                TextBoxMatSigma.getVal(ref result);
                getSigmaUnit(ref result);
                setSigma(result);
            }
        }

        /// <summary>
        /// m_create is true when no earlier statik could be loaded from the edited object.
        /// </summary>
        public void getLastStatik() {
            if (getLastData()) {
                m_create = false;
            } else {
                m_create = true;
            }
        }

        /// <summary>
        /// Loads the statik of the STIK object being edited into both m_statik and
        /// m_current_statik. It returns true only on that path; any other LASTTYPE value resets
        /// LASTTYPE to -1 and returns false.
        /// </summary>
        private bool getLastData() {
            int nelem = 0;
            int lastType = -1;
            bool result = false;
            Ename obj = new Ename();
            DtaFilePointer fp = new DtaFilePointer();
            // A missing "*STIK*" config entry returns false without touching anything.
            DataItem stikCfg = Main.cfgGet("*STIK*");
            if (stikCfg != null) {
                stikCfg.get("LASTTYPE", out lastType);
                if (lastType == -1) {
                    if (Main.editObj(out obj, "STIK")) {
                        // The GEN item is taken from the file data and the file pointer is closed
                        // before GEN is checked. A missing GEN returns false.
                        fp = DtaFilePointer.open(DtaType.STIK, DtaFilePointer.kRead, obj);
                        DataItem stikData = fp.get(null);
                        DataKey key = new DataKey("GEN");
                        DataItem gen = stikData.get(key);
                        DtaFilePointer.close(ref fp);
                        if (gen != null) {
                            ATH_INT_Structool structool = new ATH_INT_Structool();
                            ATH_STD_Statik statik = new ATH_STD_Statik();
                            structool.makeObject(gen, ref statik);
                            // The saved mode decides whether the bending or the buckling output
                            // list is filled.
                            if (statik.m_euler == 0) {
                                nelem = structool.getGenOutputDataVorgaben(gen, ref m_ausgabeListe, ref m_anzahl);
                                if (nelem == 0) {
                                    m_output_is_set = false;
                                } else {
                                    m_output_is_set = false;
                                    // m_output_is_set becomes true if any returned entry is
                                    // positive. A count of 0 leaves it false.
                                    for (int i = 0; i < nelem; i++) {
                                        if (m_ausgabeListe[i] > 0) {
                                            m_output_is_set = true;
                                        }
                                    }
                                }
                            } else {
                                nelem = structool.getGenOutputDataVorgaben(gen, ref m_ausgabeListe_knickung, ref m_anzahl_knickung);
                                if (nelem == 0) {
                                    m_output_is_set = false;
                                } else {
                                    m_output_is_set = false;
                                    for (int i = 0; i < nelem; i++) {
                                        if (m_ausgabeListe_knickung[i] > 0) {
                                            m_output_is_set = true;
                                        }
                                    }
                                }
                            }
                            // A non-empty _COUNTRY1 config value becomes the loaded statik's
                            // m_country_gen before it is copied into both statik fields.
                            string country1 = "";
                            Main.cfgGet("_COUNTRY1", out country1);
                            if (((country1 != null) ? country1.Length : 0) < 1) {
                                int countryGenLength = ((m_statik.m_country1_gen != null) ? m_statik.m_country1_gen.Length : 0);
                                if (countryGenLength < 0) {
                                    Main.cfgGet("_COUNTRY", out country1);
                                    statik.m_country_gen = country1;
                                }
                            } else {
                                statik.m_country_gen = country1;
                            }
                            m_current_statik.set(statik);
                            m_statik.set(statik);
                            result = true;
                        }
                    }
                } else {
                    // The reset makes a later call take the loading path.
                    Main.cfgSet(new object[] { "*STIK*", "LASTTYPE" }, -1);
                }
            }
            return result;
        }

        /// <summary>
        /// Restores the saved statik and rebuilds the whole dialog for its mode. m_fav is true only
        /// around the init and updateStatik calls.
        /// </summary>
        private void athFavoritCtrl1_RestoreBtn_Click(object sender, EventArgs e) {
            getLastData();
            m_fav = true;
            // The two modal popups are enabled only for bending and disabled for buckling.
            if (m_current_statik.m_euler == 0) {
                InitBiegung();
                cplModalPopup3.Enabled = true;
                cplModalPopup6.Enabled = true;
            } else {
                InitKnickung();
                cplModalPopup3.Enabled = false;
                cplModalPopup6.Enabled = false;
            }
            updateStatik();
            m_fav = false;
            // -1 becomes 15 in DoAll: redraw, compute and save, and refill both grids.
            DoAll(-1);
            peldetroFavoritCtrl1.SaveBtn.Enabled = true;
        }

        /// <summary>
        /// Applies one edited load cell to the statik. It acts only after a CellClick on the load
        /// grid set m_edit_mode_load, and clears that flag afterwards, so grid refills do not
        /// re-enter.
        /// </summary>
        private void cplDataGridView1_Load_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (!(m_edit_mode_load)) {
                return;
            }
            double result = 0.0;
            string loadName = "";
            // Column 0 is the name, 2 the position, 3 the force and 4 the load-duration combo.
            // Other columns change nothing but still cause a redraw and compute.
            switch (e.ColumnIndex) {
            case 0:
                cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref loadName);
                m_current_statik.modifyLoadName(loadName, e.RowIndex, 0);
                break;
            case 2:
                cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref result);
                m_last_force_data = result;
                // A position beyond m_laenge is not stored; m_point_load_cancel is set instead.
                if (result <= m_current_statik.m_laenge) {
                    m_current_statik.modifyLoad2(result, 0, e.RowIndex, 0);
                } else {
                    m_point_load_cancel = true;
                }
                break;
            case 3:
                cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref result);
                m_last_force_data = result;
                // getForce converts the typed value before it is stored as parameter 2 of the
                // load.
                getForce(ref result);
                m_current_statik.modifyLoad2(result, 2, e.RowIndex, 0);
                break;
            case 4:
                cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref result);
                // The combo text is compared with m_loaddauer: a match stores 1.0, anything else
                // 0.0, in parameter 4.
                result = ((!((string)cplDataGridView1_Load.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == m_loaddauer)) ? 0.0 : 1.0);
                m_current_statik.modifyLoad2(result, 4, e.RowIndex, 0);
                break;
            }
            // 12 = 8 + 4, so DoAll redraws and then recomputes and saves.
            DoAll(12);
            m_edit_mode_load = false;
        }

        /// <summary>
        /// Makes the clicked load row the active one and switches edit mode to loads, clearing the
        /// support, distributed and trapezoid modes.
        /// </summary>
        private void cplDataGridView1_Load_CellClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index is the header row and is ignored.
            if (e.RowIndex < 0) {
                return;
            }
            m_edit_mode_load = true;
            m_edit_mode_support = false;
            m_edit_mode_distributed = false;
            m_edit_mode_trapez = false;
            // The duration column opens its combo list at once instead of waiting for a second
            // click.
            if (e.ColumnIndex == 4) {
                cplDataGridView1_Load.BeginEdit(selectAll: false);
                if (cplDataGridView1_Load.EditingControl is DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl) {
                    dataGridViewComboBoxEditingControl.DroppedDown = true;
                }
            } else {
                // The old position is kept in m_last_old_data when the position cell is clicked,
                // before any edit replaces it.
                if (e.ColumnIndex == 2) {
                    cplDataGridView1_Load.getVal(e.RowIndex, e.ColumnIndex, ref m_last_old_data);
                }
                m_last_load = e.RowIndex;
                // setAktiv with kind 2 marks the load, and the redraw shows it as active.
                mygdx.setAktiv(2, e.RowIndex);
                DrawCurrentStatik();
            }
        }

        /// <summary>
        /// Same pattern for supports: support edit mode, the row kept in m_support_row and
        /// m_last_support, setAktiv kind 1, a redraw, and the combo opened for column 2.
        /// </summary>
        private void cplDataGridView1_Support_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0) {
                m_edit_mode_support = true;
                m_edit_mode_distributed = false;
                m_edit_mode_load = false;
                m_edit_mode_trapez = false;
                if (e.RowIndex >= 0) {
                    m_support_row = cplDataGridView1_Support.Rows[e.RowIndex];
                    m_last_support = e.RowIndex;
                    mygdx.setAktiv(1, e.RowIndex);
                    DrawCurrentStatik();
                }
                if (e.ColumnIndex == 2) {
                    cplDataGridView1_Support.BeginEdit(selectAll: false);
                    if (cplDataGridView1_Support.EditingControl is DataGridViewComboBoxEditingControl dataGridViewComboBoxEditingControl) {
                        dataGridViewComboBoxEditingControl.DroppedDown = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies an edited support cell. Column 1 only records the position in
        /// m_last_support_data and flags m_support_cancel when it exceeds m_laenge; it does not
        /// change the statik here.
        /// </summary>
        private void cplDataGridView1_Support_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex >= 0) {
                double result = 0.0;
                if (e.ColumnIndex == 1) {
                    cplDataGridView1_Support.getVal(e.RowIndex, e.ColumnIndex, ref result);
                    m_last_support_data = result;
                    if (!(result <= m_current_statik.m_laenge)) {
                        m_support_cancel = true;
                    }
                } else if (e.ColumnIndex == 2) {
                    // The combo text equal to the message for ATH_FS_STATIK_030 gives type 1 with
                    // the fixed icon. Any other text gives type 0 with the pinned icon, stored as
                    // parameter 4 of the support.
                    string text = (string)cplDataGridView1_Support.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    int nr = 0;
                    if (text == Main.msgGet("ATH_FS_STATIK_030", "eingespannt")) {
                        nr = 1;
                        ResizeMe(Resources.STIK_Support_fix, 17.0);
                    } else {
                        ResizeMe(Resources.STIK_Support_pinned, 17.0);
                    }
                    m_current_statik.modifySupport(nr, 4, e.RowIndex);
                }
                // m_compute_statik is false while DoAll refills the support grid, so those cell
                // changes do not trigger another DoAll.
                if (m_compute_statik) {
                    DoAll(12);
                }
            }
        }

        /// <summary>
        /// Adds a support, makes support 0 active and runs DoAll(14): redraw, compute and save, and
        /// refill the support grid, which with the current bit handling also refills the load grid.
        /// </summary>
        private void button_stuetze_dazu_Click(object sender, EventArgs e) {
            m_current_statik.addSupport();
            m_last_support = 0;
            mygdx.setAktiv(1, 0);
            DoAll(14);
            // In buckling mode the add button is disabled once the statik reports 2 supports.
            if (m_current_statik.m_euler == 1 && m_current_statik.getSupport() == 2) {
                button_stuetze_dazu.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the steps selected by iwas_tun. Each high bit is subtracted after its step, and a
        /// negative value means 15. For example, 12 runs the redraw and then the compute, leaving
        /// 0.
        /// </summary>
        private void DoAll(int iwas_tun) {
            // While m_first is set no step runs, but the flags at the end are still set to true.
            if (!m_first) {
                if (iwas_tun < 0) {
                    iwas_tun = 15;
                }
                if (iwas_tun > 0) {
                    // The redraw is skipped while m_draw_grafik is false, though the 8 is still
                    // subtracted.
                    if (iwas_tun >= 8) {
                        if (m_draw_grafik) {
                            DrawCurrentStatik();
                        }
                        iwas_tun -= 8;
                    }
                    // An unstable statik disables OK without computing. A stable one is computed
                    // and saved only when m_compute_statik allows it.
                    if (iwas_tun >= 4) {
                        if (m_current_statik.isStable()) {
                            if (m_compute_statik) {
                                ComputeStatik();
                                saveDataItem();
                            }
                        } else {
                            btn_OK.Enabled = false;
                        }
                        iwas_tun -= 4;
                    }
                    // Value 2 is not subtracted, so a remainder of 2 or 3 also passes the next
                    // test and refills the load grid. Both refills clear m_compute_statik and
                    // m_draw_grafik first.
                    if (iwas_tun >= 2) {
                        m_compute_statik = false;
                        m_draw_grafik = false;
                        StatikDlg_AddSupportToDatagridview();
                    }
                    // The load-grid refill runs with the same flags cleared, so cell events raised
                    // while repopulating do not recompute or redraw.
                    if (iwas_tun >= 1) {
                        m_compute_statik = false;
                        m_draw_grafik = false;
                        StatikDlg_AddLoadToDatagridview();
                    }
                }
            }
            // The flags are restored after every call, so they are false only during the grid
            // refills above.
            m_compute_statik = true;
            m_draw_grafik = true;
        }
    }
}
