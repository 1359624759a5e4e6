/*
 * Edits the leader annotation scales stored under the "*LDR_ANNO*" configuration keys. The right
 * list shows the drawing's scales from Main.acadScaleList. The left list shows the chosen scales:
 * the LDR array in scalable mode, or the single DIMSCALE otherwise. Each event handler writes
 * configuration first and then calls defaults, which rereads every key and rebuilds the controls.
 * defaults0 rebuilds the right list and settles ACT_IDX; it runs before defaults when the dialog
 * opens and when the mode changes. Both refresh methods set m_defaults_is_running while they
 * change controls, and every handler returns early while it is set, so those changes are never
 * written back as user input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Relies on CplForm for RSC_MAP, btn_OK, btn_Cancel, panel4, setFormText and getFormat, which
    /// this dialog uses.
    /// </summary>
    public class LdrAnnoSetDlg : CplForm
    {
        private IContainer components;
        /// <summary>
        /// Right-hand list with one line per Main.acadScaleList entry in the same order, so its
        /// indices are the values stored as ACT_IDX.
        /// </summary>
        private ListBox scalesLb;
        private Label scaleLbl;
        /// <summary>
        /// Factor of the selected scale, configured in DlgInit as a float field with two decimals.
        /// </summary>
        private cplTextBox scaleTb;
        private Button remBtn;
        private Button addBtn;
        private Label scalesLbl;
        private Label ldrLbl;
        /// <summary>
        /// Left-hand list filled in the order of LDR in scalable mode, so a row number indexes the
        /// LDR array; otherwise it holds one DIMSCALE row.
        /// </summary>
        private ListBox ldrLb;
        private GroupBox gb1;
        private CheckBox ignScaleChk;
        private CheckBox dimannoChk;
        /// <summary>
        /// Shown only while scalable mode (ANNOSCALE 1) is on.
        /// </summary>
        private PictureBox annoImg;

        public LdrAnnoSetDlg()
        {
            this.InitializeComponent();
            this.m_isInitialized = true;
        }

        /// <summary>
        /// defaults0 must run before defaults, because defaults reads the ACT_IDX that defaults0
        /// stores and relies on the right list it fills.
        /// </summary>
        public override void DlgInit()
        {
            this.setFormText("ATH_DCL_DIM_109", "Massstäbe Beschriftung");
            this.m_helpTopic = "~_LDR_SCALES";
            this.m_bez = "LDR_ANNO_SET";
            this.setRscMAP();
            cplEditProp cplEditProp = new cplEditProp();
            cplEditProp.type = cplTextBox.type.kFloat;
            cplEditProp.prec = 2;
            cplEditProp.baseUnits = (lUnit)4;
            this.scaleTb.setEditFlags(cplEditProp);
            this.defaults0();
            this.defaults();
        }

        /// <summary>
        /// Each entry pairs a control name with a message key and a German fallback text; the whole
        /// map is applied in one pass at the end.
        /// </summary>
        private void setRscMAP()
        {
            this.RSC_MAP.Add(new CtrlResourceItem(this.dimannoChk.Name, "ATH_DCL_DIM_101", "skalierbar"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.ldrLbl.Name, "ATH_DCL_TYPE_004", "Beschriftung"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.scalesLbl.Name, "CPL_DCL_155", "Maßstab"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.scaleLbl.Name, "CPL_DCL_096", "Faktor"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_DIM_267", "Anwenden"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.ignScaleChk.Name, "ATH_DIM_445", "Ignoriere Skalierbarkeit"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
            this.RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));
            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Switching mode changes which list and marker drive the dialog, so both refresh passes
        /// run again.
        /// </summary>
        private void dimannoChk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ANNOSCALE"
            }, this.dimannoChk.Checked ? 1 : 0);
            // ACT_IDX is cleared so that defaults0 derives the index again from the new mode's
            // marker instead of keeping the old mode's index.
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, null);
            this.defaults0();
            this.defaults();
        }

        /// <summary>
        /// The selected row is read as an index into the stored LDR array, and that value becomes
        /// ACT_LDR.
        /// </summary>
        private void ldrLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            double[] ldrScales = new double[0];
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "LDR"
            }, ref ldrScales);
            int row = this.ldrLb.SelectedIndex;
            double value = ldrScales[row];
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, value);
            this.defaults();
        }

        /// <summary>
        /// Copies the scale picked in the right list into the left list. In scalable mode it joins
        /// LDR and becomes active; otherwise it replaces DIMSCALE.
        /// </summary>
        private void addBtn_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            int annoScale = 0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ANNOSCALE"
            }, ref annoScale);
            double[] ldrScales = new double[0];
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "LDR"
            }, ref ldrScales);
            double activeLdr = -1.0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, ref activeLdr);
            // A stale ACT_LDR falls back to the first LDR entry, the same rule defaults applies.
            if (!CplArray.Contains<double>(ldrScales, activeLdr) && ldrScales.Length != 0)
            {
                activeLdr = ldrScales[0];
            }
            int activeIdx = -1;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, ref activeIdx);
            // Nothing is added when ACT_IDX is -1 or out of range, since no scale is picked then.
            if (activeIdx < 0 || activeIdx >= (Main.acadScaleList() ?? new ScaleDefinition[0]).Length)
            {
                return;
            }
            // Only reached when ACT_IDX is inside the scale list, so the element read here exists.
            double scale = (Main.acadScaleList() ?? new ScaleDefinition[0]).ElementAtOrDefault(activeIdx).m_scale;
            if (annoScale == 1)
            {
                // The list is sorted ascending after the merge, so the left list keeps increasing
                // order, for example 50, 100, 200 after adding 100 to 50, 200.
                ldrScales = cpl.lst_cons_uniq(scale, ldrScales, 0.01);
                Array.Sort<double>(ldrScales);
                Main.cfgSet(new object[]
                {
                    "*LDR_ANNO*",
                    "ACT_LDR"
                }, scale);
                Main.cfgSet(new object[]
                {
                    "*LDR_ANNO*",
                    "LDR"
                }, ldrScales);
            }
            else
            {
                // Outside scalable mode only one scale is kept, so adding overwrites DIMSCALE and
                // leaves LDR untouched.
                Main.cfgSet(new object[]
                {
                    "*LDR_ANNO*",
                    "DIMSCALE"
                }, scale);
            }
            this.defaults();
        }

        /// <summary>
        /// Removes the active LDR scale and makes a neighbour active. The next larger entry is
        /// preferred; failing that, the new last entry is used.
        /// </summary>
        private void remBtn_Click(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            double[] ldrScales = new double[0];
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "LDR"
            }, ref ldrScales);
            double activeLdr = -1.0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, ref activeLdr);
            if (!CplArray.Contains<double>(ldrScales, activeLdr) && ldrScales.Length != 0)
            {
                activeLdr = ldrScales[0];
            }
            double nextLdr = -1.0;
            // Takes the entry after the active one when one exists, e.g. LDR 50, 100, 200 with 100
            // active gives 200.
            if (CplArray.Contains<double>(ldrScales, activeLdr) && ldrScales.Length > CplArray.IndexOf<double>(ldrScales, activeLdr) + 1)
            {
                nextLdr = ldrScales[CplArray.IndexOf<double>(ldrScales, activeLdr) + 1];
            }
            // With no successor, the active entry is removed first so the new last entry can take
            // over, e.g. 200 active in 50, 100, 200 gives 50, 100 with 100 active.
            if (nextLdr == -1.0)
            {
                if (CplArray.Contains<double>(ldrScales, activeLdr))
                {
                    ldrScales = CplArray.Remove<double>(ldrScales, activeLdr);
                }
                if (ldrScales.Length != 0)
                {
                    nextLdr = ldrScales[ldrScales.Length - 1];
                }
            }
            // Removes the active entry in the case where a successor was found, since the branch
            // above only removes it when there is none.
            if (CplArray.Contains<double>(ldrScales, activeLdr))
            {
                ldrScales = CplArray.Remove<double>(ldrScales, activeLdr);
            }
            // Writing null when nothing remains, e.g. after removing the only entry, clears the
            // keys rather than storing -1 or an empty array.
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, (nextLdr == -1.0) ? null : ((object)nextLdr));
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "LDR"
            }, (ldrScales.Length == 0) ? null : ldrScales);
            this.defaults();
        }

        private void scalesLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            // Any SelectedIndex outside 0 to count minus 1, such as -1 when nothing is selected,
            // is stored as -1.
            int[] scaleIndices = Enumerable.Range(0, (Main.acadScaleList() ?? new ScaleDefinition[0]).Length).ToArray();
            int idx = Enumerable.Contains<int>(scaleIndices, scalesLb.SelectedIndex) ? scalesLb.SelectedIndex : -1;
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, idx);
            this.defaults();
        }

        /// <summary>
        /// Accepts a typed factor only if it equals a listed scale exactly; the first matching
        /// index becomes ACT_IDX.
        /// </summary>
        private void scaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            ScaleDefinition[] source = Main.acadScaleList();
            double[] scaleValues;
            if (source != null)
            {
                scaleValues = (from scaleDef in source
                           select scaleDef.m_scale).ToArray<double>();
            }
            else
            {
                ScaleDefinition[] noScales = new ScaleDefinition[0];
                scaleValues = (from scaleDef in noScales
                           select scaleDef.m_scale).ToArray<double>();
            }
            int activeIdx = -1;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, ref activeIdx);
            // storedScale is the value of the currently stored scale and serves as the fallback shown
            // again when the typed factor matches no listed scale.
            double storedScale = scaleValues.ElementAtOrDefault(activeIdx);
            double typedScale = storedScale;
            // getVal writes into typedScale, which already holds storedScale, so storedScale is
            // what gets compared when getVal does not change it.
            this.scaleTb.getVal(ref typedScale);
            if (!CplArray.Contains<double>(scaleValues, typedScale))
            {
                typedScale = -1.0;
            }
            if (typedScale != -1.0)
            {
                activeIdx = CplArray.IndexOf<double>(scaleValues, typedScale);
                Main.cfgSet(new object[]
                {
                    "*LDR_ANNO*",
                    "ACT_IDX"
                }, activeIdx);
                this.defaults();
                return;
            }
            // e.Cancel is not set, so focus may leave the box once the message is closed and the
            // old value is shown again.
            MessageBox.Show(Main.msgGet("ATH_DIM_451", "Kein Maßstab gefunden"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            // Format 2 shows at most two decimals as plain text, e.g. 12.5 becomes "12.5" and 1.0
            // becomes "1"; other formats go through setVal.
            if (this.getFormat() == 2)
            {
                this.scaleTb.Text = string.Format("{0:0.##}", storedScale);
                return;
            }
            this.scaleTb.setVal(storedScale);
        }

        /// <summary>
        /// Only stores the flag; nothing else in the dialog depends on it, so no refresh follows.
        /// </summary>
        private void ignScaleChk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_defaults_is_running)
            {
                return;
            }
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "IGN_SCALE"
            }, this.ignScaleChk.Checked ? 1 : 0);
        }

        /// <summary>
        /// Rebuilds the right list and picks an initial ACT_IDX if none is stored. An entry is
        /// marked with "*" when its name equals cannoscale in scalable mode, or when its value
        /// equals dimscale otherwise.
        /// </summary>
        private void defaults0()
        {
            this.m_defaults_is_running = true;
            int annoScale = 0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ANNOSCALE"
            }, ref annoScale);
            ScaleDefinition[] scales = Main.acadScaleList() ?? new ScaleDefinition[0];
            int activeIdx = -1;
            string cannoScale = (string)Main.acadGetVar("cannoscale");
            double dimScale = (double)Main.acadGetVar("dimscale");
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, ref activeIdx);
            this.scalesLb.Items.Clear();
            for (int i = 0; i < scales.Length; i++)
            {
                string entry;
                if (annoScale == 1)
                {
                    entry = ((scales[i].m_name == cannoScale) ? "*" : " ");
                }
                else
                {
                    entry = ((scales[i].m_scale == dimScale) ? "*" : " ");
                }
                entry = entry + "\t" + scales[i].m_name;
                this.scalesLb.Items.Insert(i, entry);
                // Only the first matching entry is chosen, and only when ACT_IDX is -1, so a
                // stored index is kept.
                if (annoScale == 1 && activeIdx == -1 && scales[i].m_name == cannoScale)
                {
                    activeIdx = i;
                }
                if (annoScale != 1 && activeIdx == -1 && scales[i].m_scale == dimScale)
                {
                    activeIdx = i;
                }
            }
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, activeIdx);
            // The factor box shows the m_scale of the entry that ACT_IDX now selects.
            double val = scales.ElementAtOrDefault(activeIdx).m_scale;
            this.scaleTb.setVal(val);
            this.m_defaults_is_running = false;
        }

        /// <summary>
        /// Reloads every "*LDR_ANNO*" key, repairs ACT_LDR, and sets the checkboxes, the factor
        /// box, both list selections, the left list's contents and the enabled state of both
        /// buttons.
        /// </summary>
        private void defaults()
        {
            this.m_defaults_is_running = true;
            int annoScale = 0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ANNOSCALE"
            }, ref annoScale);
            int ignScale = 0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "IGN_SCALE"
            }, ref ignScale);
            double dimScale = 0.0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "DIMSCALE"
            }, ref dimScale);
            int initFlags = 0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "INIT"
            }, ref initFlags);
            double[] ldrScales = new double[0];
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "LDR"
            }, ref ldrScales);
            double activeLdr = -1.0;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, ref activeLdr);
            // In scalable mode a stale ACT_LDR falls back to the first LDR entry; otherwise the
            // active scale is always DIMSCALE.
            if (annoScale == 1)
            {
                if (!CplArray.Contains<double>(ldrScales, activeLdr) && ldrScales.Length != 0)
                {
                    activeLdr = ldrScales[0];
                }
            }
            else
            {
                activeLdr = dimScale;
            }
            int activeIdx = -1;
            Main.cfgGet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_IDX"
            }, ref activeIdx);
            ScaleDefinition[] scales = Main.acadScaleList() ?? new ScaleDefinition[0];
            // Reciprocal of cannoscalevalue, compared with ACT_LDR below; e.g. 0.01 gives 100.
            double cannoFactor = 1.0 / (double)Main.acadGetVar("cannoscalevalue");
            double val = scales.ElementAtOrDefault(activeIdx).m_scale;
            // The repaired value is written back, so the add and remove handlers read a consistent
            // ACT_LDR; -1 is stored as null.
            Main.cfgSet(new object[]
            {
                "*LDR_ANNO*",
                "ACT_LDR"
            }, (activeLdr == -1.0) ? null : ((object)activeLdr));
            if (annoScale == 1)
            {
                this.dimannoChk.Checked = true;
                this.annoImg.Visible = true;
            }
            else
            {
                this.dimannoChk.Checked = false;
                this.annoImg.Visible = false;
            }
            this.ignScaleChk.Checked = (ignScale == 1);
            if (this.getFormat() == 2)
            {
                this.scaleTb.Text = string.Format("{0:0.##}", val);
            }
            else
            {
                this.scaleTb.setVal(val);
            }
            if (activeIdx != -1)
            {
                this.scalesLb.SelectedIndex = activeIdx;
            }
            this.ldrLb.Items.Clear();
            // Outside scalable mode the left list holds exactly one row, the DIMSCALE value.
            foreach (double ldrScale in (annoScale == 1) ? ldrScales : new double[]
            {
                dimScale
            })
            {
                // A scale that has no named drawing scale is shown using cpl.str_fromscale
                // instead.
                string name = Main.acad_scale_search(ldrScale);
                if (name.Length == 0)
                {
                    name = cpl.str_fromscale(ldrScale);
                }
                if (annoScale == 1)
                {
                    string entry = (name == (string)Main.acadGetVar("cannoscale")) ? "*" : " ";
                    entry = entry + "\t" + name;
                    this.ldrLb.Items.Add(entry);
                }
                else
                {
                    string entry = (ldrScale == (double)Main.acadGetVar("dimscale")) ? "*" : " ";
                    entry = entry + "\t" + name;
                    this.ldrLb.Items.Add(entry);
                }
            }
            // The left list is disabled whenever there is no active scale, e.g. in scalable mode
            // with an empty LDR.
            if (activeLdr != -1.0)
            {
                if (annoScale == 1)
                {
                    if (CplArray.IndexOf<double>(ldrScales, activeLdr) != -1)
                    {
                        this.ldrLb.SelectedIndex = CplArray.IndexOf<double>(ldrScales, activeLdr);
                    }
                }
                else
                {
                    this.ldrLb.SelectedIndex = 0;
                }
                this.ldrLb.Enabled = true;
            }
            else
            {
                this.ldrLb.Enabled = false;
            }
            // Removal is blocked outside scalable mode and when LDR is empty.
            if (annoScale == 0)
            {
                this.remBtn.Enabled = false;
            }
            else if (ldrScales.Length == 0)
            {
                this.remBtn.Enabled = false;
            }
            else if (ldrScales.Length == 1 && 2 == (2 & initFlags))
            {
                this.remBtn.Enabled = false;
            }
            else if (1 == (1 & initFlags) && activeLdr == cannoFactor)
            {
                this.remBtn.Enabled = false;
            }
            else
            {
                this.remBtn.Enabled = true;
            }
            // Adding is offered only when the selected scale would change the stored state: it
            // must be missing from LDR, or differ from DIMSCALE.
            if (annoScale == 1)
            {
                this.addBtn.Enabled = !CplArray.Contains<double>(ldrScales, val);
            }
            else
            {
                this.addBtn.Enabled = (val != dimScale);
            }
            this.m_defaults_is_running = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The "&lt;" button (addBtn) moves a scale from the right list into the left list, and
        /// "&gt;" (remBtn) removes one. annoImg starts hidden until defaults shows it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuavaNorSharp.Dialoge.LdrAnnoSetDlg));
            this.scalesLb = new System.Windows.Forms.ListBox();
            this.scaleLbl = new System.Windows.Forms.Label();
            this.scaleTb = new QuavaNorSharp.Controls.cplTextBox();
            this.remBtn = new System.Windows.Forms.Button();
            this.addBtn = new System.Windows.Forms.Button();
            this.scalesLbl = new System.Windows.Forms.Label();
            this.ldrLbl = new System.Windows.Forms.Label();
            this.ldrLb = new System.Windows.Forms.ListBox();
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.ignScaleChk = new System.Windows.Forms.CheckBox();
            this.dimannoChk = new System.Windows.Forms.CheckBox();
            this.annoImg = new System.Windows.Forms.PictureBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).BeginInit();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(135, 408);
            this.panel4.TabIndex = 0;
            // 
            // scalesLb
            // 
            this.scalesLb.FormattingEnabled = true;
            this.scalesLb.Location = new System.Drawing.Point(214, 64);
            this.scalesLb.Name = "scalesLb";
            this.scalesLb.Size = new System.Drawing.Size(150, 251);
            this.scalesLb.TabIndex = 18;
            this.scalesLb.SelectedIndexChanged += new System.EventHandler(this.scalesLb_SelectedIndexChanged);
            // 
            // scaleLbl
            // 
            this.scaleLbl.AutoSize = true;
            this.scaleLbl.Location = new System.Drawing.Point(211, 324);
            this.scaleLbl.Name = "scaleLbl";
            this.scaleLbl.Size = new System.Drawing.Size(37, 13);
            this.scaleLbl.TabIndex = 20;
            this.scaleLbl.Tag = "";
            this.scaleLbl.Text = "Faktor";
            // 
            // scaleTb
            // 
            this.scaleTb.Location = new System.Drawing.Point(283, 321);
            this.scaleTb.Name = "scaleTb";
            this.scaleTb.Size = new System.Drawing.Size(81, 20);
            this.scaleTb.TabIndex = 19;
            this.scaleTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.scaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.scaleTb_Validating);
            // 
            // remBtn
            // 
            this.remBtn.Location = new System.Drawing.Point(168, 93);
            this.remBtn.Name = "remBtn";
            this.remBtn.Size = new System.Drawing.Size(40, 23);
            this.remBtn.TabIndex = 16;
            this.remBtn.Text = ">";
            this.remBtn.UseVisualStyleBackColor = true;
            this.remBtn.Click += new System.EventHandler(this.remBtn_Click);
            // 
            // addBtn
            // 
            this.addBtn.Location = new System.Drawing.Point(168, 64);
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size(40, 23);
            this.addBtn.TabIndex = 15;
            this.addBtn.Text = "<";
            this.addBtn.UseVisualStyleBackColor = true;
            this.addBtn.Click += new System.EventHandler(this.addBtn_Click);
            // 
            // scalesLbl
            // 
            this.scalesLbl.AutoSize = true;
            this.scalesLbl.Location = new System.Drawing.Point(211, 41);
            this.scalesLbl.Name = "scalesLbl";
            this.scalesLbl.Size = new System.Drawing.Size(48, 13);
            this.scalesLbl.TabIndex = 17;
            this.scalesLbl.Text = "Maßstab";
            // 
            // ldrLbl
            // 
            this.ldrLbl.AutoSize = true;
            this.ldrLbl.Location = new System.Drawing.Point(9, 40);
            this.ldrLbl.Name = "ldrLbl";
            this.ldrLbl.Size = new System.Drawing.Size(66, 13);
            this.ldrLbl.TabIndex = 13;
            this.ldrLbl.Text = "Beschriftung";
            // 
            // ldrLb
            // 
            this.ldrLb.FormattingEnabled = true;
            this.ldrLb.Location = new System.Drawing.Point(12, 64);
            this.ldrLb.Name = "ldrLb";
            this.ldrLb.Size = new System.Drawing.Size(150, 251);
            this.ldrLb.TabIndex = 21;
            this.ldrLb.SelectedIndexChanged += new System.EventHandler(this.ldrLb_SelectedIndexChanged);
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.ignScaleChk);
            this.gb1.Location = new System.Drawing.Point(12, 347);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(353, 52);
            this.gb1.TabIndex = 38;
            this.gb1.TabStop = false;
            this.gb1.Text = "Anwenden";
            // 
            // ignScaleChk
            // 
            this.ignScaleChk.AutoSize = true;
            this.ignScaleChk.Location = new System.Drawing.Point(20, 20);
            this.ignScaleChk.Name = "ignScaleChk";
            this.ignScaleChk.Size = new System.Drawing.Size(134, 17);
            this.ignScaleChk.TabIndex = 0;
            this.ignScaleChk.Text = "Ignoriere Skalierbarkeit";
            this.ignScaleChk.UseVisualStyleBackColor = true;
            this.ignScaleChk.CheckedChanged += new System.EventHandler(this.ignScaleChk_CheckedChanged);
            // 
            // dimannoChk
            // 
            this.dimannoChk.AutoSize = true;
            this.dimannoChk.Location = new System.Drawing.Point(12, 12);
            this.dimannoChk.Name = "dimannoChk";
            this.dimannoChk.Size = new System.Drawing.Size(71, 17);
            this.dimannoChk.TabIndex = 39;
            this.dimannoChk.Text = "skalierbar";
            this.dimannoChk.UseVisualStyleBackColor = true;
            this.dimannoChk.CheckedChanged += new System.EventHandler(this.dimannoChk_CheckedChanged);
            // 
            // annoImg
            // 
            this.annoImg.BackColor = System.Drawing.Color.Transparent;
            this.annoImg.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Annoscale;
            this.annoImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.annoImg.Location = new System.Drawing.Point(135, 12);
            this.annoImg.Name = "annoImg";
            this.annoImg.Size = new System.Drawing.Size(17, 17);
            this.annoImg.TabIndex = 40;
            this.annoImg.TabStop = false;
            this.annoImg.Visible = false;
            // 
            // LdrAnnoSetDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 440);
            this.Controls.Add(this.annoImg);
            this.Controls.Add(this.dimannoChk);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.ldrLb);
            this.Controls.Add(this.scalesLb);
            this.Controls.Add(this.scaleLbl);
            this.Controls.Add(this.scaleTb);
            this.Controls.Add(this.remBtn);
            this.Controls.Add(this.addBtn);
            this.Controls.Add(this.scalesLbl);
            this.Controls.Add(this.ldrLbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(388, 478);
            this.Name = "LdrAnnoSetDlg";
            this.Text = "Beschriftungsmaßstäbe";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.ldrLbl, 0);
            this.Controls.SetChildIndex(this.scalesLbl, 0);
            this.Controls.SetChildIndex(this.addBtn, 0);
            this.Controls.SetChildIndex(this.remBtn, 0);
            this.Controls.SetChildIndex(this.scaleTb, 0);
            this.Controls.SetChildIndex(this.scaleLbl, 0);
            this.Controls.SetChildIndex(this.scalesLb, 0);
            this.Controls.SetChildIndex(this.ldrLb, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.dimannoChk, 0);
            this.Controls.SetChildIndex(this.annoImg, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.annoImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
