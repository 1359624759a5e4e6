/*
 * Asks which kind of reset to perform and reports the choice in m_ret: 1 for resetting everything,
 * 2 for resetting only the assembly assignments.
 */
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{

public class FrontResetDlg : CplForm
{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.RadioButton mode1;
    private System.Windows.Forms.RadioButton mode2;


    public FrontResetDlg()
    {
        InitializeComponent();
        m_isInitialized = true;
    }


    /// <summary>
    /// Unlike the two other dialogs, captions are fetched one by one with msgGet, given a key and a
    /// fallback text. mode1 is preselected, so an option is selected from the start.
    /// </summary>
    public override void DlgInit()
    {
        setFormText("ATH_FRONT_CS_034", "Fassadenelement");

        mode1.Text =
            Cpl_Net.Main.msgGet("ATH_FRONT_CS_32",
                                "Alles zurücksetzen");
        mode2.Text =
            Cpl_Net.Main.msgGet("ATH_FRONT_CS_33",
                                "Baugruppenzuweisungen zurücksetzen");
        btn_OK.Text =
            Cpl_Net.Main.msgGet("DLG_001",
                                "Ok");
        btn_Cancel.Text =
            Cpl_Net.Main.msgGet("DLG_002",
                                "Abbrechen");

        mode1.Checked = true;
    }


    /// <summary>
    /// If neither button were checked, m_ret would keep whatever value it had.
    /// </summary>
    private void btn_OK_Click(object sender, System.EventArgs e)
    {
        if (mode1.Checked)
        {
            m_ret = 1;
        }
        else if (mode2.Checked)
        {
            m_ret = 2;
        }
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrontResetDlg));
        this.mode1 = new System.Windows.Forms.RadioButton();
        this.mode2 = new System.Windows.Forms.RadioButton();
        this.panel4.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel4
        // 
        this.panel4.AutoSize = true;
        this.panel4.Location = new System.Drawing.Point(7, 67);
        this.panel4.Size = new System.Drawing.Size(231, 25);
        this.panel4.TabIndex = 0;
        // 
        // btn_OK
        // 
        this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
        // 
        // btn_Help
        // 
        this.btn_Help.Visible = false;
        // 
        // mode1
        // 
        this.mode1.AutoSize = true;
        this.mode1.Location = new System.Drawing.Point(12, 12);
        this.mode1.Name = "mode1";
        this.mode1.Size = new System.Drawing.Size(113, 17);
        this.mode1.TabIndex = 1;
        this.mode1.TabStop = true;
        this.mode1.Text = "Alles zurücksetzen";
        this.mode1.UseVisualStyleBackColor = true;
        // 
        // mode2
        // 
        this.mode2.AutoSize = true;
        this.mode2.Location = new System.Drawing.Point(12, 35);
        this.mode2.Name = "mode2";
        this.mode2.Size = new System.Drawing.Size(211, 17);
        this.mode2.TabIndex = 2;
        this.mode2.TabStop = true;
        this.mode2.Text = "Baugruppenzuweisungen zurücksetzen";
        this.mode2.UseVisualStyleBackColor = true;
        // 
        // FrontResetDlg
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(245, 100);
        this.Controls.Add(this.mode2);
        this.Controls.Add(this.mode1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "FrontResetDlg";
        this.Text = "Fassadenelement";
        this.Controls.SetChildIndex(this.panel4, 0);
        this.Controls.SetChildIndex(this.mode1, 0);
        this.Controls.SetChildIndex(this.mode2, 0);
        this.panel4.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
}
