using System;
using Cpl_Net; 
using System.IO;
using System.Linq;
using System.Drawing;
#pragma warning disable
using System.Windows.Forms;
using QuavaNorSharp; 
using QuavaNorSharp.Dialoge; 
using QuavaNorSharp.Basics; 
using QuavaNorSharp.Controls;
using Path = System.IO.Path;

namespace QuavaNorSharp.Dialoge
{
  public class BuildObjRenameDlg : CplForm
  {
    public BuildObjRenameDlg()
    {
      InitializeComponent();
      m_isInitialized = true;
    }

    /// <summary>
    /// Sets the caption, help topic and resource key and maps the control captions, then fills the
    /// fields from the selected object or from edits already stored in the configuration.
    /// </summary>
    public override void DlgInit()
    {
      setFormText("ATH_BUILD_004", "Umbenennen");
      m_helpTopic = "~_BUILD_ADMIN";
      m_bez = "BUILD_OBJ_RENAME";
      setRscMAP();
      ath_build_obj_rename_defaults();
    }

    private void setRscMAP()
    {
      RSC_MAP.Add(new CtrlResourceItem(lbl5.Name, "ATH_BUILD_024", "Neu"));

      RSC_MAP.Add(new CtrlResourceItem(name_txt_lbl.Name, "ATH_BUILD_023", "Auftrag"));

      RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
      RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

      upd("RSC", Controls);
    }

    private void name_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Only user edits, where Modified is set, start the rename action; leaving the field
      // untouched keeps the stored values.
      if (((cplTextBox)sender).Modified)
        { 
          ath_build_obj_rename_action("name");
        }
    }

    private void offer_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (((cplTextBox)sender).Modified)
      {
        ath_build_obj_rename_action("offer");
      }
    }

    private void ath_build_obj_rename_action(string key)
    {
      // Returns at once while ath_build_obj_rename_defaults is setting the controls. Only the key
      // "name" changes anything; any other key reads the defaults and returns.
      if (m_defaults_is_running) return;

      string name_default = "";
      Main.cfgGet(new object[] { "*BUILD*", "RENAME", "NAME" }, ref name_default);
      string offer_default = "";
      Main.cfgGet(new object[] { "*BUILD*", "RENAME", "OFFER" }, ref offer_default);
      if (key == "name")
      {
        string name = name_tb.Text;
        name = Main.strName(name); 
        // An input that strName reduces to empty falls back to the NAME value already stored, so
        // the name cannot be cleared. Example: with stored NAME "A1" and an input that strName
        // turns into "", the field shows "A1" again.
        name = name == "" ? name_default : name;
        name_tb.Text = name;
        Main.cfgSet(new object[] { "*BUILD*", "RENAME", "NAME" }, name);
        // Reruns the defaults so the label and the OK button are rechecked against the new name.
        ath_build_obj_rename_defaults();
      }
    }

    private void ath_build_obj_rename_defaults()
    {
      // This flag blocks the rename action while the controls are refreshed and is reset at the
      // end.
      m_defaults_is_running = true;
      int tab = 0;
      Main.cfgGet(new object[] { "*BUILD*", "ACT" }, ref tab);
      // Tab 0 counts as new, and then the object file is not opened.
      bool is_new = (tab == 0);
      Ename obj = new Ename();

      DtaFilePointer fpobj = new DtaFilePointer();

      bool objExists = Main.cfgGet(new object[] { "*BUILD*", "OBJ" }, ref obj);
      if (objExists && !is_new)
      {
        fpobj = DtaFilePointer.open(DtaType.DTP_OBJECT, DtaFilePointer.kReadWrite, obj, null);
      }
      string dtType = "";
      fpobj.lobjGet(new object[] { "", "TYPE" }, ref dtType);

      bool  is_top = dtType == "PROJECT";
      
      Ename project_obj = Main.buildObjProject(obj);
      DtaFilePointer fpprojekt = new DtaFilePointer();
      if (project_obj != null)
      {
        fpprojekt = DtaFilePointer.open(DtaType.DTP_OBJECT, DtaFilePointer.kReadWrite, project_obj, null);
      }

      string altname = "";
      // A value already in the configuration wins over the one in the object file, so an edit
      // survives each rerun of this method.
      if (Main.cfgGet(new object[] { "*BUILD*", "RENAME", "NAME" }, ref altname) == false)
      {
        fpobj.lobjGet("NAME", ref altname);
      }
      string altofferte = "";
      if (Main.cfgGet(new object[] { "*BUILD*", "RENAME", "OFFER" }, ref altofferte) == false)
      {
        fpobj.lobjGet("OFFER", ref altofferte);
      }
      string libname = "";
      if (is_top == true)
      {
        libname = BuildAdminDlg.cpl_build_libname(altname, altofferte);
      }

      Main.cfgSet(new object[] { "*BUILD*", "RENAME", "NAME" }, (altname.Length > 0 ? altname : null));
      Main.cfgSet(new object[] { "*BUILD*", "RENAME", "OFFER" }, (altofferte.Length > 0 ? altofferte : null));
      Main.cfgSet(new object[] { "*BUILD*", "RENAME", "OBJ" }, (objExists ? obj : null));
      Main.cfgSet(new object[] { "*BUILD*", "RENAME", "is_top" }, is_top);
      string libnameGetSet = "";
      // LIBNAME is written only on the first run after the node was cleared, so it keeps the
      // library name from before any edit. The menu later renames that entry to the new name.
      if (Main.cfgGet(new object[] { "*BUILD*", "RENAME", "LIBNAME" }, ref libnameGetSet) == false)
      {
        Main.cfgSet(new object[] { "*BUILD*", "RENAME", "LIBNAME" }, (libname.Length > 0 ? libname : null));
      }

      if (is_top == true)
      {
        name_txt_lbl.Text = Main.msgGet("ATH_BUILD_023", "Auftrag");
        name_tb.Text = altname;
        
        // OK stays disabled while the computed library name already exists in the BUILD_PROJECT
        // dictionary.
        btn_OK.Enabled = !CplArray.Contains(Main.dictDir("BUILD_PROJECT"), libname);
      }
      else
      {
        
        if (dtType == "LOT")
        {
          name_txt_lbl.Text = Main.msgGet("ATH_BUILD_033", "Teilauftrag");
        }

        else if (dtType == "GROUP")
        {
          name_txt_lbl.Text = Main.msgGet("ATH_BUILD_052", "Gruppe");
        }
            
        name_tb.Text = altname;
        string[] lotnames = new string[] {};
        if (project_obj != null)
        {
          lotnames = BuildAdminDlg.cpl_build_project_lot_names(project_obj, null);
        }
        // For lots and groups, OK stays disabled while the name matches a lot name of the owning
        // project; with no project the list is empty and OK is enabled.
        btn_OK.Enabled = !CplArray.Contains(lotnames, altname);
      }

      if (objExists)
      {
        DtaFilePointer.close(ref fpobj);
      }
      if (project_obj != null)
      {
        DtaFilePointer.close(ref fpprojekt);
      }
      m_defaults_is_running = false;
    }

/** .CPLHELP BUILD_OBJ_RENAME_MENU
\brief BUILD-Administration: (ATH-Build) Projekt/Objekt-Umbenennung
\details 
\endhelp
*/

    public static bool ath_build_obj_rename_menu()
    {
      BuildObjRenameDlg dlg = new BuildObjRenameDlg();
      dlg.m_helpTopic = "~_build";
      // Preset to 99 so that only a result of 1 set by the dialog applies the rename; any other
      // result leaves the object unchanged.
      dlg.m_ret = 99;

      // Clearing the node makes the defaults read name and offer from the object and not from an
      // earlier rename.
      Main.cfgSet(new object[] { "*BUILD*", "RENAME" }, null);
      dlg.ShowDialog();

      if (dlg.m_ret == 1)
      {
        string libname_prev = "";
        // The library name captured before editing; dictRename uses it as the old key.
        Main.cfgGet(new object[] { "*BUILD*", "RENAME", "LIBNAME" }, ref libname_prev);

        Ename obj = new Ename();
        bool objExists = Main.cfgGet(new object[] { "*BUILD*", "RENAME", "OBJ" }, ref obj);
        DtaFilePointer fpobj = new DtaFilePointer();
        if (objExists)
        {
          fpobj = DtaFilePointer.open(DtaType.DTP_OBJECT, DtaFilePointer.kReadWrite, obj, null);

        }
        string name = "";
        Main.cfgGet(new object[] { "*BUILD*", "RENAME", "NAME" }, ref name);

        string offer = "";
        Main.cfgGet(new object[] { "*BUILD*", "RENAME", "OFFER" }, ref offer);
        bool is_top = false;

        // Written as is_top and read here as is_top; the lookup must match that key for the project
        // branch to run.
        Main.cfgGet(new object[] { "*BUILD*", "RENAME", "is_top" }, ref is_top);

        if (is_top == true)
        {
          // The new library name is built from the edited name and offer, and the dictionary entry
          // moves from libname_prev to it.
          string libname = BuildAdminDlg.cpl_build_libname(name, offer);
          fpobj.lobjSet("NAME", name);
          fpobj.lobjSet("OFFER", offer);
          BuildAdminDlg.ath_build_main_time_set(obj, null, null);
          Main.dictRename(Main.dictObj(new string[] { "BUILD_PROJECT" }), libname_prev, libname);
        }
        else
        {
          // Lots and groups take only the new name; the offer is not written.
          fpobj.lobjSet("NAME", name);
          BuildAdminDlg.ath_build_main_time_set(obj, null, null);
        }

        if (objExists)
        {
          DtaFilePointer.close(ref fpobj);
        }
      }

      // True only when the rename was applied.
      return dlg.m_ret == 1;
    }


		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label name_txt_lbl;
		private System.Windows.Forms.Label lbl5;
		private cplTextBox name_tb;

		/// <summary>
		/// Vorhandene Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildObjRenameDlg));
			this.name_txt_lbl = new System.Windows.Forms.Label();
			this.lbl5 = new System.Windows.Forms.Label();
			this.name_tb = new QuavaNorSharp.Controls.cplTextBox();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(28, 63);
			this.panel4.TabIndex = 0;
			// 
			// name_txt_lbl
			// 
			this.name_txt_lbl.AutoSize = true;
			this.name_txt_lbl.Location = new System.Drawing.Point(15, 35);
			this.name_txt_lbl.Name = "name_txt_lbl";
			this.name_txt_lbl.Size = new System.Drawing.Size(41, 13);
			this.name_txt_lbl.TabIndex = 7;
			this.name_txt_lbl.Text = "Auftrag";
			// 
			// lbl5
			// 
			this.lbl5.AutoSize = true;
			this.lbl5.Location = new System.Drawing.Point(105, 9);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(27, 13);
			this.lbl5.TabIndex = 9;
			this.lbl5.Text = "Neu";
			// 
			// name_tb
			// 
			this.name_tb.Location = new System.Drawing.Point(108, 32);
			this.name_tb.Name = "name_tb";
			this.name_tb.Size = new System.Drawing.Size(150, 20);
			this.name_tb.TabIndex = 10;
			this.name_tb.Validating += new System.ComponentModel.CancelEventHandler(this.name_tb_Validating);
			// 
			// BuildObjRenameDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(289, 99);
			this.Controls.Add(this.name_txt_lbl);
			this.Controls.Add(this.lbl5);
			this.Controls.Add(this.name_tb);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "BuildObjRenameDlg";
			this.Text = "Umbenennen";
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.name_tb, 0);
			this.Controls.SetChildIndex(this.lbl5, 0);
			this.Controls.SetChildIndex(this.name_txt_lbl, 0);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



		#endregion
  }
}
