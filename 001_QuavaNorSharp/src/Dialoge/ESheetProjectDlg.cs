using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{

public class ESheetProjectDlg : CplForm
{

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox gb2;
    private System.Windows.Forms.RadioButton blkRadio;
    private System.Windows.Forms.RadioButton matRadio;
    private System.Windows.Forms.RadioButton solidRadio;
    private System.Windows.Forms.GroupBox gb3;
    private System.Windows.Forms.CheckBox hiddenChk;


    public ESheetProjectDlg()
    {
        InitializeComponent();
        m_isInitialized = true;
    }


    public override void DlgInit()
    {
        setFormText("ATH_ES_0714", "Projektion");

        m_helpTopic = "~_EASY_SHEET";
        m_bez = "ESHEET_PROJECT";
        setRscMAP();

        defaults();
    }


    /// <summary>
    /// Pairs each control name with a resource key and a fallback caption, then hands the collected
    /// map and the form's controls to upd.
    /// </summary>
    private void setRscMAP()
    {
        RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "ATH_ES_0909", "Sichtbare Kanten"));
        RSC_MAP.Add(new CtrlResourceItem(blkRadio.Name, "ATH_ES_0911", "vonBlock"));
        RSC_MAP.Add(new CtrlResourceItem(matRadio.Name, "ATH_ES_0912", "Ausgezogen"));
        RSC_MAP.Add(new CtrlResourceItem(solidRadio.Name, "ATH_ES_0913", "Volumenkoerper"));
        RSC_MAP.Add(new CtrlResourceItem(gb3.Name, "ATH_ES_0910", "Verdeckte Kanten"));
        RSC_MAP.Add(new CtrlResourceItem(hiddenChk.Name, "ATH_ES_0914", "Darstellen"));
        RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
        RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));
        upd("RSC", this.Controls);
    }


    /// <summary>
    /// EDGE selects at most one radio button by exact, case-sensitive string match, and any value
    /// other than SOLID, MAT or BLK leaves all three unchecked. In Windows Forms, setting Checked
    /// raises CheckedChanged, which is why the flag is raised around the assignments.
    /// </summary>
    private void defaults()
    {
        m_defaults_is_running = true;

        string s = "";
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "PROJECT", "EDGE" }, ref s);
        bool b = false;
        Cpl_Net.Main.cfgGet(new object[] { "*EASY_SHEET*", "PROJECT", "HIDDEN" }, ref b);

        hiddenChk.Checked = b;
        solidRadio.Checked = "SOLID" == s;
        matRadio.Checked = "MAT" == s;
        blkRadio.Checked = "BLK" == s;

        m_defaults_is_running = false;
    }


    private void blkRadio_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "EDGE" }, "BLK");
    }


    private void matRadio_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "EDGE" }, "MAT");
    }


    private void solidRadio_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "EDGE" }, "SOLID");
    }


    private void hiddenChk_CheckedChanged(object sender, System.EventArgs e)
    {
        if (m_defaults_is_running) return;

        // Stored as 1 or 0, while defaults() reads the same key back into a bool.
        Cpl_Net.Main.cfgSet(new object[] { "*EASY_SHEET*", "PROJECT", "HIDDEN" }, hiddenChk.Checked ? 1 : 0);
    }


    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }


    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESheetProjectDlg));
        this.gb2 = new System.Windows.Forms.GroupBox();
        this.blkRadio = new System.Windows.Forms.RadioButton();
        this.matRadio = new System.Windows.Forms.RadioButton();
        this.solidRadio = new System.Windows.Forms.RadioButton();
        this.gb3 = new System.Windows.Forms.GroupBox();
        this.hiddenChk = new System.Windows.Forms.CheckBox();
        this.panel4.SuspendLayout();
        this.gb2.SuspendLayout();
        this.gb3.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel4
        // 
        this.panel4.Location = new System.Drawing.Point(71, 123);
        this.panel4.TabIndex = 0;
        // 
        // gb2
        // 
        this.gb2.Controls.Add(this.blkRadio);
        this.gb2.Controls.Add(this.matRadio);
        this.gb2.Controls.Add(this.solidRadio);
        this.gb2.Location = new System.Drawing.Point(12, 12);
        this.gb2.Name = "gb2";
        this.gb2.Size = new System.Drawing.Size(170, 103);
        this.gb2.TabIndex = 38;
        this.gb2.TabStop = false;
        this.gb2.Text = "Sichtbare Kanten";
        // 
        // blkRadio
        // 
        this.blkRadio.Location = new System.Drawing.Point(20, 20);
        this.blkRadio.Name = "blkRadio";
        this.blkRadio.Size = new System.Drawing.Size(144, 17);
        this.blkRadio.TabIndex = 0;
        this.blkRadio.Text = "vonBlock";
        this.blkRadio.CheckedChanged += new System.EventHandler(this.blkRadio_CheckedChanged);
        // 
        // matRadio
        // 
        this.matRadio.Location = new System.Drawing.Point(20, 43);
        this.matRadio.Name = "matRadio";
        this.matRadio.Size = new System.Drawing.Size(144, 17);
        this.matRadio.TabIndex = 1;
        this.matRadio.Text = "Ausgezogen";
        this.matRadio.CheckedChanged += new System.EventHandler(this.matRadio_CheckedChanged);
        // 
        // solidRadio
        // 
        this.solidRadio.Location = new System.Drawing.Point(20, 66);
        this.solidRadio.Name = "solidRadio";
        this.solidRadio.Size = new System.Drawing.Size(144, 17);
        this.solidRadio.TabIndex = 2;
        this.solidRadio.Text = "Volumenkoerper";
        this.solidRadio.CheckedChanged += new System.EventHandler(this.solidRadio_CheckedChanged);
        // 
        // gb3
        // 
        this.gb3.Controls.Add(this.hiddenChk);
        this.gb3.Location = new System.Drawing.Point(188, 14);
        this.gb3.Name = "gb3";
        this.gb3.Size = new System.Drawing.Size(170, 103);
        this.gb3.TabIndex = 39;
        this.gb3.TabStop = false;
        this.gb3.Text = "Verdeckte Kanten";
        // 
        // hiddenChk
        // 
        this.hiddenChk.AutoSize = true;
        this.hiddenChk.Location = new System.Drawing.Point(20, 20);
        this.hiddenChk.Name = "hiddenChk";
        this.hiddenChk.Size = new System.Drawing.Size(73, 17);
        this.hiddenChk.TabIndex = 0;
        this.hiddenChk.Text = "Darstellen";
        this.hiddenChk.UseVisualStyleBackColor = true;
        this.hiddenChk.CheckedChanged += new System.EventHandler(this.hiddenChk_CheckedChanged);
        // 
        // ESheetProjectDlg
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(366, 155);
        this.Controls.Add(this.gb2);
        this.Controls.Add(this.gb3);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "ESheetProjectDlg";
        this.Text = "Projektion";
        this.Controls.SetChildIndex(this.panel4, 0);
        this.Controls.SetChildIndex(this.gb3, 0);
        this.Controls.SetChildIndex(this.gb2, 0);
        this.panel4.ResumeLayout(false);
        this.gb2.ResumeLayout(false);
        this.gb3.ResumeLayout(false);
        this.gb3.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
}
