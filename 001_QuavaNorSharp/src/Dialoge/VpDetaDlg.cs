/*
 * A WinForms dialog that edits viewport-detail settings kept in an AttributeMgr under the keys
 * LAYOUT, DIST, LINE, MARK, IS_VAR, SYNC and SCALE. Each control's event handler writes its value
 * into _vpDetaData. Handlers whose change affects other controls then call defaults(), which reads
 * every attribute back and rebuilds the list boxes and control states. While defaults() runs it
 * sets m_defaults_is_running, and every handler returns at once while that flag is set, so the
 * control changes it makes are not written back as user input. DlgInit sets up texts and the two
 * numeric boxes before the first defaults() call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
    public class VpDetaDlg : CplForm
    {

        private IContainer components = null;
        private GroupBox gb1;
        private ListBox layoutLb;
        private Label distLbl;
        private Label lineLbl;
        private cplTextBox distTb;
        private CheckBox lineChk;
        private GroupBox gb2;
        private CheckBox markChk;
        private CheckBox syncChk;
        private CheckBox isVarChk;
        private ListBox scalesLb;
        private Label scaleLbl;
        private cplTextBox scaleTb;
        private GroupBox gb3;
        private Label layoutLbl;
        private Button presetSaveBtn;
        private Button presetRemBtn;
        private Button resetBtn;

        /// <summary>
        /// Shared state for the whole dialog: handlers write into it and defaults() reads from it,
        /// so it is the only source the controls are rebuilt from.
        /// </summary>
        public AttributeMgr _vpDetaData = new AttributeMgr("VPDETA");

        public VpDetaDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }


        public override void DlgInit()
        {
            setFormText("ATH_DCL_DRAW_111", "Detail kopieren Ansichtsfenster");
            m_helpTopic = "~_VP_DETA";
            m_bez = "VP_DETA";
            setRscMAP();
            //################################################################################
            #region cplTextBox setup

            cplEditProp _editProp = new cplEditProp();
            // Both text boxes are configured from this one object. distTb gets float type, one
            // decimal and the expression and alignment flags; scaleTb then gets the same settings
            // with three decimals and unitless base units.
            _editProp.type = cplTextBox.type.kFloat;
            _editProp.prec = 1;
            // The trailing 0 lets every flag line end with the same "|".
            _editProp.flag =
                cplTextBox.EditFlags.kExpression |
                cplTextBox.EditFlags.kAngleIsAlignment |
            0;
            distTb.setEditFlags(_editProp);

            _editProp.prec = 3;
            _editProp.baseUnits = lUnit.kUnitless;
            scaleTb.setEditFlags(_editProp);

            cplTextBox[] _tbList = { distTb, scaleTb };
            // Both boxes get the format from getFormat(), the same value defaults() checks to
            // choose how scaleTb is filled.
            lFormat _format = (lFormat)getFormat();
            foreach (var item in _tbList)
            {
                item.setFormat(_format);
            }
            #endregion
            //################################################################################

            defaults();

        }

        /// <summary>
        /// Pairs each control's Name with a resource key and a fallback text, then passes the
        /// form's controls to upd with "RSC". It reads Name at run time, so it uses whatever
        /// InitializeComponent assigned.
        /// </summary>
        private void setRscMAP()
        {
            RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_DRAW_110", "Einstellungen"));
            RSC_MAP.Add(new CtrlResourceItem(layoutLbl.Name, "ATH_DCL_DRAW_112", "Layout"));
            RSC_MAP.Add(new CtrlResourceItem(distLbl.Name, "ATH_DCL_DRAW_113", "Abstand"));
            RSC_MAP.Add(new CtrlResourceItem(lineLbl.Name, "ATH_DCL_DRAW_114", "Trennlinien"));
            RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_DCL_DRAW_175", "Modellbereich"));
            RSC_MAP.Add(new CtrlResourceItem(markChk.Name, "ATH_DCL_DRAW_173", "Markieren"));
            RSC_MAP.Add(new CtrlResourceItem(isVarChk.Name, "ATH_DRAW_047", "Groesse variabel"));
            RSC_MAP.Add(new CtrlResourceItem(syncChk.Name, "ATH_DRAW_043", "Ansichtsfenster synchronisieren"));
            RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "CPL_DCL_155", "Maßstab"));
            RSC_MAP.Add(new CtrlResourceItem(scaleLbl.Name, "CPL_DCL_096", "Faktor"));
            RSC_MAP.Add(new CtrlResourceItem(presetSaveBtn.Name, "ATH_DIM_254", "Als Vorgabe"));
            RSC_MAP.Add(new CtrlResourceItem(presetRemBtn.Name, "ATH_DIM_442", "Vorgabe entfernen"));
            RSC_MAP.Add(new CtrlResourceItem(resetBtn.Name, "ATH_DIM_255", "Reset"));
            //Standard Buttons
            RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
            RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

            upd("RSC", this.Controls);
        }

        /// <summary>
        /// Maps the clicked row back to a layout name and stores it in LAYOUT.
        /// </summary>
        private void layoutLb_SelectedIndexChanged(object sender, EventArgs e)
        {
           

            if (m_defaults_is_running) return;

            string[] layouts = new string[0];
            Main.acad_layouts(ref layouts);
            // The first entry is dropped here exactly as in defaults(), so that row indexes line
            // up. For example, {Model, A, B} becomes {A, B}, and row 1 stores "B".
            if (layouts.Length > 0) layouts = CplArray.RemoveAt(layouts, 0); //'Model' per Konvention entfernen!

            int index = layoutLb.SelectedIndex;

            string layout = "";
                
            // This relies on layoutLb listing the same trimmed array, in the same order that
            // defaults() fills it.
            layout = layouts[index];

            _vpDetaData.att_set("LAYOUT", layout);
        }

        private void distTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            // The stored DIST seeds _dist before getVal reads the box.
            double dist = 0.0;
            _vpDetaData.att_get("DIST", ref dist);
            double _dist = dist;
            distTb.getVal(ref _dist);
            _vpDetaData.att_set("DIST", _dist);

            // The refresh is needed so that lineChk follows the new distance: a distance of 0
            // clears and disables it.
            defaults();

        }

        private void lineChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _vpDetaData.att_set("LINE", lineChk.Checked);

        }
        private void markChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _vpDetaData.att_set("MARK", markChk.Checked);

        }
        private void isVarChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
            _vpDetaData.att_set("IS_VAR", isVarChk.Checked);
        }
        private void syncChk_CheckedChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            // Turning SYNC on also forces MARK on, and defaults() then shows markChk checked and
            // disabled. Turning SYNC off leaves MARK as it was.
            if (syncChk.Checked)
            {
                _vpDetaData.att_set("SYNC", true);
                _vpDetaData.att_set("MARK", true);
            }
            else
            {
                _vpDetaData.att_set("SYNC", false);
            }
            defaults();

        }

        private void scalesLb_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;

            ScaleDefinition[] scales = Main.acadScaleList();
            int listIndex = 0;
            // Any SelectedIndex outside 0..Length-1, including -1 for no selection, becomes -1
            // before the ElementAtOrDefault lookup.
            if (Enumerable.Range(0, scales.Length).Contains(scalesLb.SelectedIndex))
                listIndex = scalesLb.SelectedIndex;
            else listIndex = -1;

            double scale = scales.ElementAtOrDefault(listIndex).m_scale;
            _vpDetaData.att_set("SCALE", scale);

            // defaults() clears the scale list and sets its selection back to none. The chosen
            // value then shows only in scaleTb.
            defaults();
        }
        private void scaleTb_Validating(object sender, CancelEventArgs e)
        {
            if (m_defaults_is_running) return;

            ScaleDefinition[] scales = Main.acadScaleList();

            double scale = 0.0;
            _vpDetaData.att_get("SCALE", ref scale);
            double _scale = scale;
            scaleTb.getVal(ref _scale);
            // The typed factor is stored even when it matches no named scale.
            _vpDetaData.att_set("SCALE", _scale);

            string name = Main.acad_scale_search(_scale);
            if (name.Length > 0)
            {
                for (int i = 0; i < scales.Length; i++)
                {
                    if (scales[i].m_name == name)
                    {
                        _vpDetaData.att_set("SCALE", _scale);
                        break;
                    }
                }
            }
            defaults();
        }

        private void presetSaveBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
        }

        private void presetRemBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
        }

        private void resetBtn_Click(object sender, EventArgs e)
        {
            if (m_defaults_is_running) return;
           
        }


        //Refresh function maintains LayoutList, ensures that the correct
        //layout is active in Layout ListBox
        //activates everything depending on the choice

        private void defaults()
        {
            // The flag stays set until the end of this method, so every Checked, SelectedIndex and
            // text change made below is ignored by the handlers.
            m_defaults_is_running = true;

            string[] layouts = new string[0];
            Main.acad_layouts(ref layouts);
            if (layouts.Length > 0) layouts = CplArray.RemoveAt(layouts, 0); //'Model' per Konvention entfernen!

            string layout = "";
            _vpDetaData.att_get("LAYOUT", ref layout);

            // A stored name that is not in the list falls back to the first remaining layout. For
            // example, stored "C" with {A, B} becomes "A". With no layouts the stored string is
            // kept.
            if (layouts.Length > 0 && Array.IndexOf(layouts, layout) == -1)
            {
                layout = layouts[0]; // top paperspace layout name
            }

            double dist = 0.0;
            _vpDetaData.att_get("DIST", ref dist);

            double scale = 1.0;
            _vpDetaData.att_get("SCALE", ref scale);

            bool mark = false;
            _vpDetaData.att_get("MARK", ref mark);

            bool line = false;
            _vpDetaData.att_get("LINE", ref line);

            bool sync = false;
            _vpDetaData.att_get("SYNC", ref sync);

            bool is_var = false;
            _vpDetaData.att_get("IS_VAR", ref is_var);

            ScaleDefinition[] scales = Main.acadScaleList();
            // The scale list never shows a selection after a refresh. The current factor is shown
            // only in scaleTb.
            int list_index = -1; // no selection as default

            scalesLb.Items.Clear();
            for (int i = 0; i < scales.Length; i++)
            {
                scalesLb.Items.Add(scales[i].m_name ?? "");

            }
            scalesLb.SelectedIndex = list_index;



            // The corrected name is written back so that later reads of LAYOUT agree with the
            // list.
            _vpDetaData.att_set("LAYOUT", layout);
            layoutLb.Items.Clear();
            foreach (var item in layouts)
            {
                layoutLb.Items.Add(item);
            }
            // An empty name leaves the layout list without a selection.
            if (layout.Length > 0) layoutLb.SelectedIndex = CplArray.IndexOf(layouts, layout);

            distTb.setVal(dist);
            // At distance 0 the box is cleared only on screen. The stored LINE value is untouched
            // because its handler is suppressed here, and it comes back once the distance is
            // non-zero again.
            if (dist == 0.0)
            {
                lineChk.Checked = false;
                lineChk.Enabled = false;
            }
            else
            {
                lineChk.Checked = line;
                lineChk.Enabled = true;
            }

            markChk.Checked = mark;
            isVarChk.Checked = is_var;
            // While SYNC is on, markChk cannot be changed. This matches the handler forcing MARK
            // on.
            if (sync)
            {
                syncChk.Checked = true;
                markChk.Enabled = false;
            }
            else
            {
                syncChk.Checked = false;
                markChk.Enabled = true;
            }

            // Decimal format shows at most three decimals without trailing zeros: 0.5 gives "0.5"
            // and 0.33333 gives "0.333". Other formats go through setVal.
            if ((lFormat)getFormat() == lFormat.kDECIMAL)
            {
                scaleTb.Text = $"{scale:0.###}";
            }
            else
            {
                scaleTb.setVal(scale);
            }
            // scaleTb is editable unless the drawing variable dimanno reads back equal to the
            // integer 1.
            scaleTb.Enabled = Main.acadGetVar("dimanno").Equals(1) == false;


            m_defaults_is_running = false;

        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// presetSaveBtn is given the Name "presetBtn". setRscMAP reads that Name, so its resource
        /// entry is keyed by it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VpDetaDlg));
            gb1 = new System.Windows.Forms.GroupBox();
            layoutLb = new System.Windows.Forms.ListBox();
            distLbl = new System.Windows.Forms.Label();
            lineLbl = new System.Windows.Forms.Label();
            distTb = new QuavaNorSharp.Controls.cplTextBox();
            lineChk = new System.Windows.Forms.CheckBox();
            gb2 = new System.Windows.Forms.GroupBox();
            markChk = new System.Windows.Forms.CheckBox();
            syncChk = new System.Windows.Forms.CheckBox();
            isVarChk = new System.Windows.Forms.CheckBox();
            scalesLb = new System.Windows.Forms.ListBox();
            scaleLbl = new System.Windows.Forms.Label();
            scaleTb = new QuavaNorSharp.Controls.cplTextBox();
            gb3 = new System.Windows.Forms.GroupBox();
            layoutLbl = new System.Windows.Forms.Label();
            presetSaveBtn = new System.Windows.Forms.Button();
            presetRemBtn = new System.Windows.Forms.Button();
            resetBtn = new System.Windows.Forms.Button();
            panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.gb3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(383, 371);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.layoutLbl);
            this.gb1.Controls.Add(this.layoutLb);
            this.gb1.Controls.Add(this.distLbl);
            this.gb1.Controls.Add(this.lineLbl);
            this.gb1.Controls.Add(this.distTb);
            this.gb1.Controls.Add(this.lineChk);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(246, 220);
            this.gb1.TabIndex = 38;
            this.gb1.TabStop = false;
            this.gb1.Text = "Einstellungen";
            // 
            // layoutLb
            // 
            this.layoutLb.Location = new System.Drawing.Point(14, 45);
            this.layoutLb.Name = "layoutLb";
            this.layoutLb.Size = new System.Drawing.Size(220, 108);
            this.layoutLb.TabIndex = 0;
            this.layoutLb.SelectedIndexChanged += new System.EventHandler(this.layoutLb_SelectedIndexChanged);
            // 
            // distLbl
            // 
            this.distLbl.AutoSize = true;
            this.distLbl.Location = new System.Drawing.Point(11, 168);
            this.distLbl.Name = "distLbl";
            this.distLbl.Size = new System.Drawing.Size(46, 13);
            this.distLbl.TabIndex = 1;
            this.distLbl.Text = "Abstand";
            // 
            // lineLbl
            // 
            this.lineLbl.AutoSize = true;
            this.lineLbl.Location = new System.Drawing.Point(11, 194);
            this.lineLbl.Name = "lineLbl";
            this.lineLbl.Size = new System.Drawing.Size(59, 13);
            this.lineLbl.TabIndex = 2;
            this.lineLbl.Text = "Trennlinien";
            // 
            // distTb
            // 
            this.distTb.Location = new System.Drawing.Point(134, 165);
            this.distTb.Name = "distTb";
            this.distTb.Size = new System.Drawing.Size(100, 20);
            this.distTb.TabIndex = 3;
            this.distTb.Validating += new System.ComponentModel.CancelEventHandler(this.distTb_Validating);
            // 
            // lineChk
            // 
            this.lineChk.AutoSize = true;
            this.lineChk.Location = new System.Drawing.Point(134, 193);
            this.lineChk.Name = "lineChk";
            this.lineChk.Size = new System.Drawing.Size(15, 14);
            this.lineChk.TabIndex = 4;
            this.lineChk.UseVisualStyleBackColor = true;
            this.lineChk.CheckedChanged += new System.EventHandler(this.lineChk_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.markChk);
            this.gb2.Controls.Add(this.syncChk);
            this.gb2.Controls.Add(this.isVarChk);
            this.gb2.Location = new System.Drawing.Point(12, 238);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(246, 114);
            this.gb2.TabIndex = 39;
            this.gb2.TabStop = false;
            this.gb2.Text = "Modellbereich";
            // 
            // markChk
            // 
            this.markChk.AutoSize = true;
            this.markChk.Location = new System.Drawing.Point(14, 19);
            this.markChk.Name = "markChk";
            this.markChk.Size = new System.Drawing.Size(73, 17);
            this.markChk.TabIndex = 0;
            this.markChk.Text = "Markieren";
            this.markChk.UseVisualStyleBackColor = true;
            this.markChk.CheckedChanged += new System.EventHandler(this.markChk_CheckedChanged);
            // 
            // syncChk
            // 
            this.syncChk.AutoSize = true;
            this.syncChk.Location = new System.Drawing.Point(14, 80);
            this.syncChk.Name = "syncChk";
            this.syncChk.Size = new System.Drawing.Size(174, 17);
            this.syncChk.TabIndex = 1;
            this.syncChk.Text = "Ansichtsfenster synchronisieren";
            this.syncChk.UseVisualStyleBackColor = true;
            this.syncChk.CheckedChanged += new System.EventHandler(this.syncChk_CheckedChanged);
            // 
            // isVarChk
            // 
            this.isVarChk.AutoSize = true;
            this.isVarChk.Location = new System.Drawing.Point(14, 42);
            this.isVarChk.Name = "isVarChk";
            this.isVarChk.Size = new System.Drawing.Size(99, 17);
            this.isVarChk.TabIndex = 2;
            this.isVarChk.Text = "Grösse variabel";
            this.isVarChk.UseVisualStyleBackColor = true;
            this.isVarChk.CheckedChanged += new System.EventHandler(this.isVarChk_CheckedChanged);
            // 
            // scalesLb
            // 
            this.scalesLb.FormattingEnabled = true;
            this.scalesLb.Location = new System.Drawing.Point(12, 21);
            this.scalesLb.Name = "scalesLb";
            this.scalesLb.Size = new System.Drawing.Size(157, 264);
            this.scalesLb.TabIndex = 41;
            this.scalesLb.SelectedIndexChanged += new System.EventHandler(this.scalesLb_SelectedIndexChanged);
            // 
            // scaleLbl
            // 
            this.scaleLbl.AutoSize = true;
            this.scaleLbl.Location = new System.Drawing.Point(10, 309);
            this.scaleLbl.Name = "scaleLbl";
            this.scaleLbl.Size = new System.Drawing.Size(37, 13);
            this.scaleLbl.TabIndex = 43;
            this.scaleLbl.Tag = "";
            this.scaleLbl.Text = "Faktor";
            // 
            // scaleTb
            // 
            this.scaleTb.Location = new System.Drawing.Point(89, 303);
            this.scaleTb.Name = "scaleTb";
            this.scaleTb.Size = new System.Drawing.Size(81, 20);
            this.scaleTb.TabIndex = 42;
            this.scaleTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.scaleTb.Validating += new System.ComponentModel.CancelEventHandler(this.scaleTb_Validating);
            // 
            // gb3
            // 
            this.gb3.Controls.Add(this.scalesLb);
            this.gb3.Controls.Add(this.scaleTb);
            this.gb3.Controls.Add(this.scaleLbl);
            this.gb3.Location = new System.Drawing.Point(266, 12);
            this.gb3.Name = "gb3";
            this.gb3.Size = new System.Drawing.Size(181, 340);
            this.gb3.TabIndex = 44;
            this.gb3.TabStop = false;
            this.gb3.Text = "Maßstab";
            // 
            // layoutLbl
            // 
            this.layoutLbl.AutoSize = true;
            this.layoutLbl.Location = new System.Drawing.Point(11, 23);
            this.layoutLbl.Name = "layoutLbl";
            this.layoutLbl.Size = new System.Drawing.Size(39, 13);
            this.layoutLbl.TabIndex = 5;
            this.layoutLbl.Text = "Layout";
            // 
            // presetSaveBtn
            // 
            this.presetSaveBtn.Location = new System.Drawing.Point(455, 251);
            this.presetSaveBtn.Margin = new System.Windows.Forms.Padding(4);
            this.presetSaveBtn.Name = "presetBtn";
            this.presetSaveBtn.Size = new System.Drawing.Size(160, 28);
            this.presetSaveBtn.TabIndex = 45;
            this.presetSaveBtn.Text = "Als Vorgabe";
            this.presetSaveBtn.Click += new System.EventHandler(this.presetSaveBtn_Click);
            // 
            // presetRemBtn
            // 
            this.presetRemBtn.Location = new System.Drawing.Point(455, 287);
            this.presetRemBtn.Margin = new System.Windows.Forms.Padding(4);
            this.presetRemBtn.Name = "presetRemBtn";
            this.presetRemBtn.Size = new System.Drawing.Size(160, 28);
            this.presetRemBtn.TabIndex = 46;
            this.presetRemBtn.Text = "Vorgabe entfernen";
            this.presetRemBtn.Click += new System.EventHandler(this.presetRemBtn_Click);
            // 
            // resetBtn
            // 
            this.resetBtn.Location = new System.Drawing.Point(455, 323);
            this.resetBtn.Margin = new System.Windows.Forms.Padding(4);
            this.resetBtn.Name = "resetBtn";
            this.resetBtn.Size = new System.Drawing.Size(160, 28);
            this.resetBtn.TabIndex = 47;
            this.resetBtn.Text = "Reset";
            this.resetBtn.Click += new System.EventHandler(this.resetBtn_Click);
            // 
            // VpDetaDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(625, 403);
            this.Controls.Add(this.presetSaveBtn);
            this.Controls.Add(this.presetRemBtn);
            this.Controls.Add(this.resetBtn);
            this.Controls.Add(this.gb3);
            this.Controls.Add(this.gb1);
            this.Controls.Add(this.gb2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VpDetaDlg";
            this.Text = "Detail - Kopieren Ansichtsfenster";
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.gb3, 0);
            this.Controls.SetChildIndex(this.resetBtn, 0);
            this.Controls.SetChildIndex(this.presetRemBtn, 0);
            this.Controls.SetChildIndex(this.presetSaveBtn, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.gb3.ResumeLayout(false);
            this.gb3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
