using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{

public class ESheetUnfoldDimDlg : CplForm
{

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox gb2;
    private System.Windows.Forms.CheckBox isDimChk;
    private System.Windows.Forms.CheckBox dimExtmaxChk;
    private System.Windows.Forms.CheckBox dimEdgeChk;
    private System.Windows.Forms.CheckBox dimHoleChk;
    private System.Windows.Forms.CheckBox labelEdgeChk;
    private System.Windows.Forms.CheckBox labelLegendChk;
    private System.Windows.Forms.CheckBox isTxtChk;
    private System.Windows.Forms.GroupBox gb4;
    private System.Windows.Forms.CheckBox labelExtmaxChk;


    public ESheetUnfoldDimDlg()
    {
        InitializeComponent();
        m_isInitialized = true;
    }


    public override void DlgInit()
    {
        setFormText("ATH_ES_0705", "Abwicklung");

        m_helpTopic = "~_EASY_SHEET";
        m_bez = "ESHEET_UNFOLD_DIM";
        setRscMAP();

        defaults();
    }


    /// <summary>
    /// Two resource keys, ATH_ES_0903 and ATH_ES_0331, are each used twice because the same
    /// captions appear in both groups. The two master check boxes get no entry.
    /// </summary>
    private void setRscMAP()
    {
        RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_ES_0905", "Bemaßung"));
        RSC_MAP.Add(new CtrlResourceItem(dimExtmaxChk.Name, "ATH_ES_0903", "Größtmaß"));
        RSC_MAP.Add(new CtrlResourceItem(dimEdgeChk.Name, "ATH_ES_0331", "Kantungen"));
        RSC_MAP.Add(new CtrlResourceItem(dimHoleChk.Name, "ATH_ES_0904", "Bearbeitungen"));
        RSC_MAP.Add(new CtrlResourceItem(gb4.Name, "ATH_ES_0906", "Beschriftung"));
        RSC_MAP.Add(new CtrlResourceItem(labelLegendChk.Name, "ATH_ES_0907", "Legende"));
        RSC_MAP.Add(new CtrlResourceItem(labelEdgeChk.Name, "ATH_ES_0331", "Kantungen"));
        RSC_MAP.Add(new CtrlResourceItem(labelExtmaxChk.Name, "ATH_ES_0903", "Größtmaß"));
        RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
        RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
        upd("RSC", this.Controls);
    }


    /// <summary>
    /// The three sub-flags are read before IS_DIM is written, and if none is set all three are
    /// switched on, whatever the new master state is. Without this, defaults() would compute isDim
    /// as false and uncheck the box again at once. Example: IS_DIM 0 and all DIM keys 0, the user
    /// ticks the box; IS_DIM becomes 1, the three keys become 1, and defaults() shows all four
    /// checked with the sub-options enabled.
    /// </summary>
    private void isDimChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        bool y1 = false, y2 = false, y3 = false;

        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EXTMAX" }, ref y1);
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EDGE" }, ref y2);
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "HOLE" }, ref y3);

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_DIM" }, isDimChk.Checked ? 1 : 0);
        if (!(y1 || y2 || y3))
        {
            foreach (string k in new string[] { "EXTMAX", "EDGE", "HOLE" })
            {
                Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", k }, 1);
            }
        }

        defaults();
    }


    private void dimExtmaxChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EXTMAX" }, dimExtmaxChk.Checked ? 1 : 0);

        // Rereading after the write lets clearing the last set sub-option turn the whole group
        // off. With IS_DIM 1 and only EXTMAX set, unchecking this box stores EXTMAX 0, and
        // defaults() then unchecks isDimChk, disables the three boxes and stores IS_DIM 0.
        defaults();
    }


    private void dimEdgeChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EDGE" }, dimEdgeChk.Checked ? 1 : 0);

        defaults();
    }


    private void dimHoleChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "HOLE" }, dimHoleChk.Checked ? 1 : 0);

        defaults();
    }


    /// <summary>
    /// Same scheme as isDimChk_CheckedChanged for the label group: if LEGEND, EDGE and EXTMAX are
    /// all off, they are all set to 1 so the master can stay on.
    /// </summary>
    private void isTxtChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        bool y1 = false, y2 = false, y3 = false;

        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "LEGEND" }, ref y1);
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EDGE" }, ref y2);
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EXTMAX" }, ref y3);

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_TXT" }, isTxtChk.Checked ? 1 : 0);
        if (!(y1 || y2 || y3))
        {
            foreach (string k in new string[] { "LEGEND", "EDGE", "EXTMAX" })
            {
                Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", k }, 1);
            }
        }

        defaults();
    }


    private void labelLegendChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "LEGEND" }, labelLegendChk.Checked ? 1 : 0);

        defaults();
    }


    private void labelEdgeChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EDGE" }, labelEdgeChk.Checked ? 1 : 0);

        defaults();
    }


    private void labelExtmaxChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EXTMAX" }, labelExtmaxChk.Checked ? 1 : 0);

        defaults();
    }


    /// <summary>
    /// The effective master state is the stored flag AND at least one stored sub-flag. The
    /// sub-boxes always show their stored values but are enabled only while the master is
    /// effectively on.
    /// </summary>
    private void defaults()
    {
        m_defaults_is_running = true;

        bool isDim = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_DIM" }, ref isDim);
        bool dimA = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EXTMAX" }, ref dimA);
        bool dimK = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "EDGE" }, ref dimK);
        bool dimB = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "DIM", "HOLE" }, ref dimB);
        isDim = isDim && (dimA || dimK || dimB);

        bool isTxt = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_TXT" }, ref isTxt);
        bool txtA = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "LEGEND" }, ref txtA);
        bool txtK = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EDGE" }, ref txtK);
        bool txtB = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "DIMENSION", "LABEL", "EXTMAX" }, ref txtB);
        isTxt = isTxt && (txtA || txtK || txtB);

        isDimChk.Checked = isDim;
        dimExtmaxChk.Checked = dimA;
        dimEdgeChk.Checked = dimK;
        dimHoleChk.Checked = dimB;
        if (isDim)
        {
            dimExtmaxChk.Enabled = true;
            dimEdgeChk.Enabled = true;
            dimHoleChk.Enabled = true;
        }
        else
        {
            dimExtmaxChk.Enabled = false;
            dimEdgeChk.Enabled = false;
            dimHoleChk.Enabled = false;

            // Persists the corrected state: a stored IS_DIM of 1 with all three DIM keys at 0 is
            // rewritten as 0 here, and an IS_DIM already at 0 is written again.
            Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_DIM" }, 0);
        }

        isTxtChk.Checked = isTxt;
        labelLegendChk.Checked = txtA;
        labelEdgeChk.Checked = txtK;
        labelExtmaxChk.Checked = txtB;
        if (isTxt)
        {
            labelLegendChk.Enabled = true;
            labelEdgeChk.Enabled = true;
            labelExtmaxChk.Enabled = true;
        }
        else
        {
            labelLegendChk.Enabled = false;
            labelEdgeChk.Enabled = false;
            labelExtmaxChk.Enabled = false;

            // Same correction for IS_TXT when no label option is set.
            Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "DIMENSION", "IS_TXT" }, 0);
        }

        m_defaults_is_running = false;
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    /// <summary>
    /// panel4, btn_OK and btn_Cancel, used by this class, are inherited from CplForm; here panel4
    /// is only moved. The two master check boxes have no text and sit at the left of their group at
    /// (20, 20), with the three sub-options at x 52.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESheetUnfoldDimDlg));
        this.gb2 = new System.Windows.Forms.GroupBox();
        this.isDimChk = new System.Windows.Forms.CheckBox();
        this.dimExtmaxChk = new System.Windows.Forms.CheckBox();
        this.dimEdgeChk = new System.Windows.Forms.CheckBox();
        this.dimHoleChk = new System.Windows.Forms.CheckBox();
        this.labelEdgeChk = new System.Windows.Forms.CheckBox();
        this.labelLegendChk = new System.Windows.Forms.CheckBox();
        this.isTxtChk = new System.Windows.Forms.CheckBox();
        this.gb4 = new System.Windows.Forms.GroupBox();
        this.labelExtmaxChk = new System.Windows.Forms.CheckBox();
        this.panel4.SuspendLayout();
        this.gb2.SuspendLayout();
        this.gb4.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel4
        // 
        this.panel4.Location = new System.Drawing.Point(98, 125);
        this.panel4.TabIndex = 0;
        // 
        // gb2
        // 
        this.gb2.Controls.Add(this.isDimChk);
        this.gb2.Controls.Add(this.dimExtmaxChk);
        this.gb2.Controls.Add(this.dimEdgeChk);
        this.gb2.Controls.Add(this.dimHoleChk);
        this.gb2.Location = new System.Drawing.Point(12, 12);
        this.gb2.Name = "gb2";
        this.gb2.Size = new System.Drawing.Size(200, 103);
        this.gb2.TabIndex = 38;
        this.gb2.TabStop = false;
        this.gb2.Text = "Bemaßung";
        // 
        // isDimChk
        // 
        this.isDimChk.AutoSize = true;
        this.isDimChk.Location = new System.Drawing.Point(20, 20);
        this.isDimChk.Name = "isDimChk";
        this.isDimChk.Size = new System.Drawing.Size(15, 14);
        this.isDimChk.TabIndex = 0;
        this.isDimChk.UseVisualStyleBackColor = true;
        this.isDimChk.CheckedChanged += new System.EventHandler(this.isDimChk_CheckedChanged);
        // 
        // dimExtmaxChk
        // 
        this.dimExtmaxChk.AutoSize = true;
        this.dimExtmaxChk.Location = new System.Drawing.Point(52, 20);
        this.dimExtmaxChk.Name = "dimExtmaxChk";
        this.dimExtmaxChk.Size = new System.Drawing.Size(81, 17);
        this.dimExtmaxChk.TabIndex = 1;
        this.dimExtmaxChk.Text = "Groestmass";
        this.dimExtmaxChk.UseVisualStyleBackColor = true;
        this.dimExtmaxChk.CheckedChanged += new System.EventHandler(this.dimExtmaxChk_CheckedChanged);
        // 
        // dimEdgeChk
        // 
        this.dimEdgeChk.AutoSize = true;
        this.dimEdgeChk.Location = new System.Drawing.Point(52, 43);
        this.dimEdgeChk.Name = "dimEdgeChk";
        this.dimEdgeChk.Size = new System.Drawing.Size(78, 17);
        this.dimEdgeChk.TabIndex = 2;
        this.dimEdgeChk.Text = "Kantungen";
        this.dimEdgeChk.UseVisualStyleBackColor = true;
        this.dimEdgeChk.CheckedChanged += new System.EventHandler(this.dimEdgeChk_CheckedChanged);
        // 
        // dimHoleChk
        // 
        this.dimHoleChk.AutoSize = true;
        this.dimHoleChk.Location = new System.Drawing.Point(52, 66);
        this.dimHoleChk.Name = "dimHoleChk";
        this.dimHoleChk.Size = new System.Drawing.Size(95, 17);
        this.dimHoleChk.TabIndex = 3;
        this.dimHoleChk.Text = "Bearbeitungen";
        this.dimHoleChk.UseVisualStyleBackColor = true;
        this.dimHoleChk.CheckedChanged += new System.EventHandler(this.dimHoleChk_CheckedChanged);
        // 
        // labelEdgeChk
        // 
        this.labelEdgeChk.AutoSize = true;
        this.labelEdgeChk.Location = new System.Drawing.Point(52, 43);
        this.labelEdgeChk.Name = "labelEdgeChk";
        this.labelEdgeChk.Size = new System.Drawing.Size(78, 17);
        this.labelEdgeChk.TabIndex = 2;
        this.labelEdgeChk.Text = "Kantungen";
        this.labelEdgeChk.UseVisualStyleBackColor = true;
        this.labelEdgeChk.CheckedChanged += new System.EventHandler(this.labelEdgeChk_CheckedChanged);
        // 
        // labelLegendChk
        // 
        this.labelLegendChk.AutoSize = true;
        this.labelLegendChk.Location = new System.Drawing.Point(52, 20);
        this.labelLegendChk.Name = "labelLegendChk";
        this.labelLegendChk.Size = new System.Drawing.Size(68, 17);
        this.labelLegendChk.TabIndex = 1;
        this.labelLegendChk.Text = "Legende";
        this.labelLegendChk.UseVisualStyleBackColor = true;
        this.labelLegendChk.CheckedChanged += new System.EventHandler(this.labelLegendChk_CheckedChanged);
        // 
        // isTxtChk
        // 
        this.isTxtChk.AutoSize = true;
        this.isTxtChk.Location = new System.Drawing.Point(20, 20);
        this.isTxtChk.Name = "isTxtChk";
        this.isTxtChk.Size = new System.Drawing.Size(15, 14);
        this.isTxtChk.TabIndex = 0;
        this.isTxtChk.UseVisualStyleBackColor = true;
        this.isTxtChk.CheckedChanged += new System.EventHandler(this.isTxtChk_CheckedChanged);
        // 
        // gb4
        // 
        this.gb4.Controls.Add(this.isTxtChk);
        this.gb4.Controls.Add(this.labelLegendChk);
        this.gb4.Controls.Add(this.labelEdgeChk);
        this.gb4.Controls.Add(this.labelExtmaxChk);
        this.gb4.Location = new System.Drawing.Point(218, 12);
        this.gb4.Name = "gb4";
        this.gb4.Size = new System.Drawing.Size(200, 103);
        this.gb4.TabIndex = 39;
        this.gb4.TabStop = false;
        this.gb4.Text = "Beschriftung";
        // 
        // labelExtmaxChk
        // 
        this.labelExtmaxChk.AutoSize = true;
        this.labelExtmaxChk.Location = new System.Drawing.Point(52, 66);
        this.labelExtmaxChk.Name = "labelExtmaxChk";
        this.labelExtmaxChk.Size = new System.Drawing.Size(81, 17);
        this.labelExtmaxChk.TabIndex = 3;
        this.labelExtmaxChk.Text = "Groestmass";
        this.labelExtmaxChk.UseVisualStyleBackColor = true;
        this.labelExtmaxChk.CheckedChanged += new System.EventHandler(this.labelExtmaxChk_CheckedChanged);
        // 
        // ESheetUnfoldDimDlg
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(427, 157);
        this.Controls.Add(this.gb2);
        this.Controls.Add(this.gb4);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "ESheetUnfoldDimDlg";
        this.Text = "Abwicklung";
        this.Controls.SetChildIndex(this.panel4, 0);
        this.Controls.SetChildIndex(this.gb4, 0);
        this.Controls.SetChildIndex(this.gb2, 0);
        this.panel4.ResumeLayout(false);
        this.gb2.ResumeLayout(false);
        this.gb2.PerformLayout();
        this.gb4.ResumeLayout(false);
        this.gb4.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
}
