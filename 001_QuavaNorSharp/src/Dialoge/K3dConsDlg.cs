/*
 * Builds a dialog, derived from CplForm, that hosts one image display control. The constructor
 * creates the controls. DlgInit then clears the title and help topic, sets the name, registers the
 * OK and Cancel button resources, refreshes all controls and runs defaults.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;

using PRIBEREN;
using PRIBEREN.Model;

using Cpl_Net;

namespace QuavaNorSharp.Dialoge
{
	/**
	<remarks>
	K3dCons
	<para />
	</remarks>
	*/

	public class K3dConsDlg : QuavaNorSharp.Basics.CplForm
	{
		private System.ComponentModel.IContainer components;
		private QuavaNorSharp.Controls.CplDisplayImage cplDisplayImage1;

		public K3dConsDlg()
		{
			InitializeComponent();
			// Set only after InitializeComponent has created every control.
			m_isInitialized = true;
		}

		public override void DlgInit()
		{

			setFormText("", "");
			m_helpTopic = "";
			m_bez = "K3dCons";

			setRscMAP();

			QuavaNorSharp.Controls.cplEditProp cplEditProp1 = new QuavaNorSharp.Controls.cplEditProp();
			cplEditProp1.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
			cplEditProp1.flag = 71;
			cplEditProp1.prec = 2;

			defaults();

		}


		private void setRscMAP()
		{
			RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_OK.Name, "DLG_001", "Ok"));//OK
			RSC_MAP.Add(new QuavaNorSharp.Basics.CplForm.CtrlResourceItem(btn_Cancel.Name, "DLG_002", "Abbrechen"));//Abbrechen

			upd("RSC", Controls); // alle Controls neu

		}

		private void action(string key)
		{
			// Returns at once while defaults is running, because the flag is true only between
			// defaults' first and last statement.
			if (m_defaults_is_running) { return; }
		}

		private void defaults()
		{
			m_defaults_is_running = true;

			m_defaults_is_running = false;
		}

		private void image()
		{
		}

		private VertexArray calc()
		{
			VertexArray varr = new VertexArray();

			return varr;
		}

		protected override void Dispose(bool disposing)
		{
			// components may be null, so it is checked before disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(K3dConsDlg));
			this.cplDisplayImage1 = new QuavaNorSharp.Controls.CplDisplayImage();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Location = new System.Drawing.Point(382, 387);
			this.panel4.TabIndex = 0;
			// 
			// cplDisplayImage1
			// 
			this.cplDisplayImage1.BackColor = System.Drawing.SystemColors.Control;
			this.cplDisplayImage1.Cursor = System.Windows.Forms.Cursors.Default;
			this.cplDisplayImage1.Location = new System.Drawing.Point(12, 43);
			this.cplDisplayImage1.Name = "cplDisplayImage1";
			this.cplDisplayImage1.Size = new System.Drawing.Size(334, 329);
			this.cplDisplayImage1.TabIndex = 1;
			this.cplDisplayImage1.TabStop = false;
			// 
			// K3dConsDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(619, 419);
			this.Controls.Add(this.cplDisplayImage1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "K3dConsDlg";
			this.Text = "Form1";
			this.Controls.SetChildIndex(this.cplDisplayImage1, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cplDisplayImage1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
