/*
 * Shows a modal dialog of checkboxes that choose which kinds of outline dimensions to create,
 * keeping the choices in the Main config store. The static entry point first moves older DIM_MODE
 * config entries into the current layout, copies DIM_MODE/OUTL into the scratch entry
 * *DL_DIM_DATA* and then shows the form. DlgInit sets each checkbox from that scratch entry, and
 * each later checkbox change writes 1 or null for its key back into it. The scratch entry is
 * copied back to DIM_MODE/OUTL only when the dialog returns OK, and it is cleared afterwards in
 * every case.
 */
#region USING ====================================================================================
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



using Cpl_Net;
using QuavaNorSharp.Basics;
#endregion =======================================================================================

namespace QuavaNorSharp.Dialoge
{
	/// <summary>
	/// DlDimsetOutlADlg
	/// </summary>
	public class DlDimsetOutlADlg: CplForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.GroupBox gb2;
		private System.Windows.Forms.CheckBox chk_RE;
		private System.Windows.Forms.CheckBox chk_WI;
		private System.Windows.Forms.CheckBox chk_RA;
		private System.Windows.Forms.CheckBox chk_BU;
		private System.Windows.Forms.CheckBox chk_LE;
		private System.Windows.Forms.CheckBox chk_CP;
		private System.Windows.Forms.CheckBox chk_KM;
		private System.Windows.Forms.CheckBox chk_GM;
		private System.Windows.Forms.CheckBox chk_MO;
	
		#region PUBLIC methods
		//----------------------------------------------------------------------------------
		public static void cpl_dl_dimset_outl_a(bool auto, string _appl, string _hlp)
		//----------------------------------------------------------------------------------
		{
			//----------------------------------------------------------------------------------
			// choose a option to create a dimension for the outline
			// auto == true|false
			// _appl ATH|BCA
			// _hlp helpfile tag
			//----------------------------------------------------------------------------------

			cpl_dim_mode_init();

			// ini keeps the stored RE value so it can be restored at the end after the non-auto
			// branch forces RE to 1.
			int ini = 0;
			Main.cfgGet(new object[] {"DIM_MODE","OUTL","RE"}, ref ini);
			// The override is made before the copy into *DL_DIM_DATA*, so in non-auto mode the
			// dialog opens with the rectangle box checked.
			if (auto == false) Main.cfgSet(new object[] {"DIM_MODE","OUTL","RE"}, 1);

			// copy DIM_MODE/OUTL to *DL_DIM_DATA*
			Main.cfgSet("*DL_DIM_DATA*", Main.cfgGet(new object[] {"DIM_MODE","OUTL"}));

			// The scratch entry must already be filled at this point, because loading the defaults
			// reads the checkbox states from it.
			DlDimsetOutlADlg dlgDIM = new DlDimsetOutlADlg();

			     // The help topic depends on the application code; any other code, including null,
			     // falls back to the caller's _hlp tag.
			     if (_appl == "ATH") dlgDIM.m_helpTopic = "~_DIMSET_OUTL"; 
			else if (_appl == "BCA") dlgDIM.m_helpTopic = "BCA_DIMSET_OUTL";
			else                     dlgDIM.m_helpTopic = _hlp;


			// In non-auto mode the rectangle box is disabled, so the forced RE = 1 cannot be
			// unchecked.
			dlgDIM.chk_RE.Enabled = auto? true: false;

			// After Cancel nothing is written back, so the edits held in the scratch entry are
			// discarded.
			if(dlgDIM.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				DataItem  item_tmp = Main.cfgGet("*DL_DIM_DATA*");
				// The whole OUTL subtree is replaced. In non-auto mode this briefly stores RE = 1,
				// which the restore below undoes.
				Main.cfgSet(new object[] {"DIM_MODE","OUTL"}, item_tmp);
			}

			// This runs after the copy-back, so the forced RE value never stays in the config. For
			// example, a stored RE of 0 is still 0 after OK.
			if (auto == false) Main.cfgSet(new object[] {"DIM_MODE","OUTL","RE"}, ini);
			// The scratch entry is cleared whether the dialog was confirmed or cancelled.
			Main.cfgSet("*DL_DIM_DATA*", null); 

			return;
		}
		//----------------------------------------------------------------------------------
		public DlDimsetOutlADlg()
	    //----------------------------------------------------------------------------------
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_isInitialized = true;


		}
		//----------------------------------------------------------------------------------
		public override void DlgInit()
		//----------------------------------------------------------------------------------
		{
			// The second argument is the same text the designer sets as the form title.
			setFormText("ATH_DCL_BGLA_033", "Bemaßungsoptionen");

			m_bez = "DIMSET_OUTL";

			
			// The resource texts are applied before the defaults load the checkbox states.
			setRscMAP();
			cpl_dl_dimset_outl_defaults();
		}
		#endregion // PUBLIC methods

		#region PRIVATE methods
		//----------------------------------------------------------------------------------
		private void setRscMAP()
		//----------------------------------------------------------------------------------
		{
			// Each entry pairs a control name with a resource key and a German default text. All
			// entries are applied together by upd at the end.
			RSC_MAP.Add(new CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));

			RSC_MAP.Add(new CtrlResourceItem(gb1.Name, "ATH_DCL_BGLA_034", "Erzeugen"));

			RSC_MAP.Add(new CtrlResourceItem(chk_GM.Name, "ATH_DCL_BGLA_035", "Größtmaß"));
			RSC_MAP.Add(new CtrlResourceItem(chk_KM.Name, "ATH_DCL_BGLA_036", "Kettenmaß"));
			RSC_MAP.Add(new CtrlResourceItem(chk_WI.Name, "ATH_DCL_BGLA_037", "Winkel"));
			RSC_MAP.Add(new CtrlResourceItem(chk_RA.Name, "ATH_DCL_BGLA_038", "Radius"));
			RSC_MAP.Add(new CtrlResourceItem(chk_BU.Name, "ATH_DCL_BGLA_039", "Ausbuchtung"));
			RSC_MAP.Add(new CtrlResourceItem(chk_CP.Name, "ATH_DCL_BGLA_040", "Zentrumspunkt"));
			RSC_MAP.Add(new CtrlResourceItem(chk_LE.Name, "ATH_DCL_BGLA_041", "Kantenlänge"));
			RSC_MAP.Add(new CtrlResourceItem(chk_RE.Name, "ATH_DCL_BGLA_042", "Rechteck"));
			
			RSC_MAP.Add(new CtrlResourceItem(gb2.Name, "CPL_DCL_078", "Optional"));

			RSC_MAP.Add(new CtrlResourceItem(chk_MO.Name, "CPL_DCL_079", "Modellbemaßung"));

			upd("RSC", this.Controls);
		}
		//----------------------------------------------------------------------------------
		private void chk_GM_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			// Each handler passes a two-letter key that must appear in the bez array of
			// cpl_dl_dimset_outl_action, or the change is ignored.
			cpl_dl_dimset_outl_action("GM");
			return;
		}
		//----------------------------------------------------------------------------------
		private void chk_KM_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("KM");
			return;

		}

		//----------------------------------------------------------------------------------
		private void chk_WI_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("WI");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_RA_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("RA");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_BU_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("BU");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_CP_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("CP");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_LE_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("LE");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_RE_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("RE");
			return;

		}
		//----------------------------------------------------------------------------------
		private void chk_MO_CheckedChanged(object sender, System.EventArgs e)
		//----------------------------------------------------------------------------------
		{
			cpl_dl_dimset_outl_action("MO");
			return;

		}
		//----------------------------------------------------------------------------------
		private void cpl_dl_dimset_outl_action(string key)
		//----------------------------------------------------------------------------------
		{
			// Setting Checked from code also raises CheckedChanged. This guard stops the default
			// loading from writing back into the scratch entry.
			if (m_defaults_is_running) return;
			CheckBox[] ctrls;
			DataItem  item_data = Main.cfgGet("*DL_DIM_DATA*");

			// bez and ctrls are parallel arrays and must keep the same order here and in
			// cpl_dl_dimset_outl_defaults. For example, "RA" is at index 3, which is chk_RA.
			string[]	bez = new string[] {"GM","KM","WI","RA","BU","CP","LE","RE","MO"};
			ctrls = new CheckBox[]{chk_GM, chk_KM, chk_WI, chk_RA, chk_BU, chk_CP, chk_LE, chk_RE, chk_MO};
			if (CplArray.Contains<string>(bez, key))
			{
				int posi = CplArray.IndexOf<string>(bez, key);
				Main.cfgSet(new object[] {"*DL_DIM_DATA*", key},  (ctrls[posi].Checked? (object)1: null));
			}

			return;
		}
		//----------------------------------------------------------------------------------
		private void cpl_dl_dimset_outl_defaults()
		//----------------------------------------------------------------------------------
		{
			// The flag stays set until the end of this method, so the CheckedChanged events raised
			// here make no writes.
			m_defaults_is_running = true;

			int val = 0;
			CheckBox[] ctrls;
			DataItem  item_data = Main.cfgGet("*DL_DIM_DATA*");

			string[]	bez  = new string[] {"GM","KM","WI","RA","BU","CP","LE","RE","MO"};
			ctrls = new CheckBox[]{chk_GM, chk_KM, chk_WI, chk_RA, chk_BU, chk_CP, chk_LE, chk_RE, chk_MO};
			for (int i = 0; i < bez.Length; i++)
			{
				// val is reset on every pass, so a missing key or a missing scratch entry leaves
				// the box unchecked. Only the exact value 1 checks it.
				val = 0;
				if (item_data != null)
				{
					item_data.get(bez[i], ref val);
				}
				ctrls[i].Checked = (val == 1? true: false);
			}


			// Model dimensioning is offered only when *CPL_MODEL* exists and its key list is not
			// empty. Otherwise bla stays empty and chk_MO is disabled.
			DataItem item_app = Main.cfgGet("*CPL_MODEL*");
			object[] bla = new object[] {};
			if(item_app != null)
			{
				item_app.getKeyList(ref bla);
			}
			chk_MO.Enabled = (bla.Length == 0)? false: true;
				

			// From here on, user clicks write through to the scratch entry.
			m_defaults_is_running = false;
		}
		//----------------------------------------------------------------------------------
		private static void cpl_dim_mode_init()
		//----------------------------------------------------------------------------------
		{
			// A value under DIM_MODE/SHEET/OUTL is moved to DIM_MODE/""/SHEET and then removed
			// from its old place.
			if (Main.cfgGet(new object[] {"DIM_MODE","SHEET","OUTL"}) != null)
			{
				Main.cfgSet(new object[] {"DIM_MODE","","SHEET"}, Main.cfgGet(new object[] {"DIM_MODE","SHEET","OUTL"}));
				Main.cfgSet(new object[] {"DIM_MODE","SHEET","OUTL"}, null);
			}

			object[] pp = new object[] {};
			// This step must follow the one above. When cfgDir reports DIM_MODE/"" as a directory,
			// its content, including the SHEET value just moved there, is copied up to DIM_MODE
			// itself.
			if (Main.cfgDir(new object[] {"DIM_MODE",""}, ref pp) == true)
			{
				Main.cfgSet("DIM_MODE", Main.cfgGet(new object[] {"DIM_MODE",""}));
			}

			// A separate PANEL_CS_DIM entry is moved to DIM_MODE/PANEL and then removed.
			if (Main.cfgDir("PANEL_CS_DIM", ref pp) == true)
			{
				Main.cfgSet(new object[] {"DIM_MODE","PANEL"}, Main.cfgGet("PANEL_CS_DIM"));
				Main.cfgSet("PANEL_CS_DIM", null);
			}
			return;
		}
		#endregion // PRIVATE methods

		#region WINDOWS Form
		/// <summary>
		/// RESOURCES used by this FORM
		/// </summary>
		protected override
			void Dispose( bool disposing )
		{
			// Disposing the designer components container is done only on an explicit Dispose, not
			// from finalization. The base class is always disposed.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlDimsetOutlADlg));
            this.gb1 = new System.Windows.Forms.GroupBox();
            this.chk_RE = new System.Windows.Forms.CheckBox();
            this.chk_WI = new System.Windows.Forms.CheckBox();
            this.chk_RA = new System.Windows.Forms.CheckBox();
            this.chk_BU = new System.Windows.Forms.CheckBox();
            this.chk_LE = new System.Windows.Forms.CheckBox();
            this.chk_CP = new System.Windows.Forms.CheckBox();
            this.chk_KM = new System.Windows.Forms.CheckBox();
            this.chk_GM = new System.Windows.Forms.CheckBox();
            this.gb2 = new System.Windows.Forms.GroupBox();
            this.chk_MO = new System.Windows.Forms.CheckBox();
            this.panel4.SuspendLayout();
            this.gb1.SuspendLayout();
            this.gb2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point(130, 266);
            this.panel4.TabIndex = 0;
            // 
            // gb1
            // 
            this.gb1.Controls.Add(this.chk_RE);
            this.gb1.Controls.Add(this.chk_WI);
            this.gb1.Controls.Add(this.chk_RA);
            this.gb1.Controls.Add(this.chk_BU);
            this.gb1.Controls.Add(this.chk_LE);
            this.gb1.Controls.Add(this.chk_CP);
            this.gb1.Controls.Add(this.chk_KM);
            this.gb1.Controls.Add(this.chk_GM);
            this.gb1.Location = new System.Drawing.Point(12, 12);
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size(171, 248);
            this.gb1.TabIndex = 1;
            this.gb1.TabStop = false;
            this.gb1.Text = "Erzeugen";
            // 
            // chk_RE
            // 
            this.chk_RE.AutoSize = true;
            this.chk_RE.Location = new System.Drawing.Point(15, 213);
            this.chk_RE.Name = "chk_RE";
            this.chk_RE.Size = new System.Drawing.Size(73, 17);
            this.chk_RE.TabIndex = 7;
            this.chk_RE.Text = "Rechteck";
            this.chk_RE.UseVisualStyleBackColor = true;
            this.chk_RE.CheckedChanged += new System.EventHandler(this.chk_RE_CheckedChanged);
            // 
            // chk_WI
            // 
            this.chk_WI.AutoSize = true;
            this.chk_WI.Location = new System.Drawing.Point(15, 75);
            this.chk_WI.Name = "chk_WI";
            this.chk_WI.Size = new System.Drawing.Size(59, 17);
            this.chk_WI.TabIndex = 2;
            this.chk_WI.Text = "Winkel";
            this.chk_WI.UseVisualStyleBackColor = true;
            this.chk_WI.CheckedChanged += new System.EventHandler(this.chk_WI_CheckedChanged);
            // 
            // chk_RA
            // 
            this.chk_RA.AutoSize = true;
            this.chk_RA.Location = new System.Drawing.Point(15, 98);
            this.chk_RA.Name = "chk_RA";
            this.chk_RA.Size = new System.Drawing.Size(59, 17);
            this.chk_RA.TabIndex = 3;
            this.chk_RA.Text = "Radius";
            this.chk_RA.UseVisualStyleBackColor = true;
            this.chk_RA.CheckedChanged += new System.EventHandler(this.chk_RA_CheckedChanged);
            // 
            // chk_BU
            // 
            this.chk_BU.AutoSize = true;
            this.chk_BU.Location = new System.Drawing.Point(15, 121);
            this.chk_BU.Name = "chk_BU";
            this.chk_BU.Size = new System.Drawing.Size(89, 17);
            this.chk_BU.TabIndex = 4;
            this.chk_BU.Text = "Ausbuchtung";
            this.chk_BU.UseVisualStyleBackColor = true;
            this.chk_BU.CheckedChanged += new System.EventHandler(this.chk_BU_CheckedChanged);
            // 
            // chk_LE
            // 
            this.chk_LE.AutoSize = true;
            this.chk_LE.Location = new System.Drawing.Point(15, 167);
            this.chk_LE.Name = "chk_LE";
            this.chk_LE.Size = new System.Drawing.Size(86, 17);
            this.chk_LE.TabIndex = 6;
            this.chk_LE.Text = "Kantenlänge";
            this.chk_LE.UseVisualStyleBackColor = true;
            this.chk_LE.CheckedChanged += new System.EventHandler(this.chk_LE_CheckedChanged);
            // 
            // chk_CP
            // 
            this.chk_CP.AutoSize = true;
            this.chk_CP.Location = new System.Drawing.Point(15, 144);
            this.chk_CP.Name = "chk_CP";
            this.chk_CP.Size = new System.Drawing.Size(97, 17);
            this.chk_CP.TabIndex = 5;
            this.chk_CP.Text = "Zentrumspunkt";
            this.chk_CP.UseVisualStyleBackColor = true;
            this.chk_CP.CheckedChanged += new System.EventHandler(this.chk_CP_CheckedChanged);
            // 
            // chk_KM
            // 
            this.chk_KM.AutoSize = true;
            this.chk_KM.Location = new System.Drawing.Point(15, 52);
            this.chk_KM.Name = "chk_KM";
            this.chk_KM.Size = new System.Drawing.Size(77, 17);
            this.chk_KM.TabIndex = 1;
            this.chk_KM.Text = "Kettenmaß";
            this.chk_KM.UseVisualStyleBackColor = true;
            this.chk_KM.CheckedChanged += new System.EventHandler(this.chk_KM_CheckedChanged);
            // 
            // chk_GM
            // 
            this.chk_GM.AutoSize = true;
            this.chk_GM.Location = new System.Drawing.Point(15, 29);
            this.chk_GM.Name = "chk_GM";
            this.chk_GM.Size = new System.Drawing.Size(72, 17);
            this.chk_GM.TabIndex = 0;
            this.chk_GM.Text = "Größtmaß";
            this.chk_GM.UseVisualStyleBackColor = true;
            this.chk_GM.CheckedChanged += new System.EventHandler(this.chk_GM_CheckedChanged);
            // 
            // gb2
            // 
            this.gb2.Controls.Add(this.chk_MO);
            this.gb2.Location = new System.Drawing.Point(189, 12);
            this.gb2.Name = "gb2";
            this.gb2.Size = new System.Drawing.Size(171, 248);
            this.gb2.TabIndex = 2;
            this.gb2.TabStop = false;
            this.gb2.Text = "Optional";
            // 
            // chk_MO
            // 
            this.chk_MO.AutoSize = true;
            this.chk_MO.Location = new System.Drawing.Point(12, 29);
            this.chk_MO.Name = "chk_MO";
            this.chk_MO.Size = new System.Drawing.Size(107, 17);
            this.chk_MO.TabIndex = 0;
            this.chk_MO.Text = "Modellbemaßung";
            this.chk_MO.UseVisualStyleBackColor = true;
            this.chk_MO.CheckedChanged += new System.EventHandler(this.chk_MO_CheckedChanged);
            // 
            // DlDimsetOutlADlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 300);
            this.Controls.Add(this.gb2);
            this.Controls.Add(this.gb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(385, 336);
            this.Name = "DlDimsetOutlADlg";
            this.Text = "Bemaßungsoptionen";
            this.Controls.SetChildIndex(this.gb1, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.gb2, 0);
            this.panel4.ResumeLayout(false);
            this.gb1.ResumeLayout(false);
            this.gb1.PerformLayout();
            this.gb2.ResumeLayout(false);
            this.gb2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion			
	}
}
