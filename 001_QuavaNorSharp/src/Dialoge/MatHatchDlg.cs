/*
 * Edits the hatch assigned to the active material (pattern, angle and scale) and shows a preview
 * of it. The active material name is the first entry of the "*ATH_MAT*"/"STACK" configuration
 * list, and each method that needs it reads it again. ath_mat_hatch shows the dialog modally.
 * DlgInit sets the input rules and calls ath_mat_hatch_defaults, which resolves the hatch along
 * the material path, fills the controls and draws the preview. Control events go through
 * ath_mat_hatch_action, which writes the changed value to the layer manager and then reruns
 * ath_mat_hatch_defaults; m_defaults_is_running keeps that refill from feeding back into the
 * handlers.
 */
using QuavaNorSharp.Basics;
using Cpl_Net;
using NetBase.GdxFolder;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuavaNorSharp.Dialoge
{
	public class MatHatchDlg
		: QuavaNorSharp.Basics.CplForm
	{
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox gb1;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.Label lbl5;
		private QuavaNorSharp.Controls.cplTextBox h_rot_tb;
		private QuavaNorSharp.Controls.cplTextBox h_scal_tb;
		private System.Windows.Forms.ComboBox h_pat_cb;
		private System.Windows.Forms.Label h_bez_lbl;
		private QuavaNorSharp.Controls.CplDisplayImage img_pb;
		private Controls.CplMatLongLabel mat_bez_lbl;
		/// <summary>
		/// Material lookup and the properties of the active material; m_matProp.is_hatch decides
		/// whether the hatch controls are enabled, and OK writes m_matProp back.
		/// </summary>
		private MatMgr m_matMgr = new MatMgr();
		private MatProp m_matProp = new MatProp();
		private LayerMgr m_layMgr = new LayerMgr();
		/// <summary>
		/// Hatch being edited. ath_mat_hatch_defaults reloads it along the material path, so the
		/// handlers modify whatever that lookup left here.
		/// </summary>
		private HatchProp m_hatchPropMat = new HatchProp();

		/// <summary>Constructor</summary>
		public MatHatchDlg()
		{
			/* Required for Windows Form Designer support */
			InitializeComponent();

			/* This is required!!! - Otherwise image() method is not working*/
			m_isInitialized = true;

			/* get active material */
			string acad_matname_str = "";
			// If the STACK entry is missing, the name stays empty and the property and hatch
			// lookups run with an empty material name.
			string[] acad_matname_list = new string[] { };
			if ( Main.cfgGet(new object[]{ "*ATH_MAT*", "STACK" }, ref acad_matname_list) )
				acad_matname_str = acad_matname_list[0]; 

			/* start values - get values from layer */
			m_matMgr.propGet(acad_matname_str, ref m_matProp);

			m_layMgr.matHatchGet(acad_matname_str, ref m_hatchPropMat , true);
		}

		public override void DlgInit()
		{
			setFormText("ATH_DCL_MAT_082","Schraffurzuordnung");

			m_helpTopic = "~_MAT_HATCH";
			m_bez = "MAT_HATCH";

			setRscMAP();

			/* spezielle Engabekomponenten */
			QuavaNorSharp.Controls.cplEditProp editProp = new QuavaNorSharp.Controls.cplEditProp();
			// One edit-property object sets up both boxes: first the angle box with one decimal,
			// limited to -90..90, then the scale box as a positive float with two decimals. The
			// format is assigned once and kept for both.
			editProp.format = (lFormat)getFormat();
			editProp.type = QuavaNorSharp.Controls.cplTextBox.type.kAngle;
			editProp.prec = 1;
			editProp.flag = QuavaNorSharp.Controls.cplTextBox.flag.kminus90_90 | QuavaNorSharp.Controls.cplTextBox.flag.kFINISH|QuavaNorSharp.Controls.cplTextBox.flag.kSendKeyEnter;
			h_rot_tb.setEditFlags ( editProp );

			editProp.type = QuavaNorSharp.Controls.cplTextBox.type.kFloat;
			editProp.prec = 2;
			editProp.flag = QuavaNorSharp.Controls.cplTextBox.flag.kPOS|QuavaNorSharp.Controls.cplTextBox.flag.kFINISH|QuavaNorSharp.Controls.cplTextBox.flag.kSendKeyEnter;
			h_scal_tb.setEditFlags ( editProp );

			ath_mat_hatch_defaults();
		}


		/// <summary> Resource zu Text/Control </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem ( gb1.Name, "CPL_DCL_009", "Schraffur" ) );
			RSC_MAP.Add(new CtrlResourceItem ( lbl3.Name, "CPL_DCL_010", "Muster" ) );
			RSC_MAP.Add(new CtrlResourceItem ( lbl4.Name, "CPL_DCL_011", "Winkel" ) );
			RSC_MAP.Add(new CtrlResourceItem ( lbl5.Name, "CPL_DCL_012", "Skalierung" ) );
			RSC_MAP.Add(new CtrlResourceItem ( btn_OK.Name, "DLG_001", "Ok" ) );
			RSC_MAP.Add(new CtrlResourceItem ( btn_Cancel.Name, "DLG_002", "Abbrechen" ) );
			upd("RSC",Controls);
		}

		private void h_pat_cb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ath_mat_hatch_action("h_pat");	
		}

		private void h_rot_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only a value the user changed triggers a write; focus leaving an unmodified box does
			// nothing.
			if (((Controls.cplTextBox)sender).Modified) ath_mat_hatch_action("h_rot");
		}

		private void h_scal_tb_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (((Controls.cplTextBox)sender).Modified) ath_mat_hatch_action("h_scal");
		}

		private void ath_mat_hatch_action(string key)
		{
			/* Defaults nicht wegschreiben, die sind beim Aufruf der Methode() initialisiert */
			if (m_defaults_is_running) return;

			string acad_matname_str = "";
			string[] acad_matname_list = new string[] { };
			if ( Main.cfgGet(new object[]{ "*ATH_MAT*", "STACK" }, ref acad_matname_list) )
				acad_matname_str = acad_matname_list[0]; 

			DataItem un = Main.acadPattern();
			// A missing pattern table is replaced by an empty one, so the lookups below never meet
			// null.
			if (null == un) un = new DataItem();

			string hatch_pattern_name_str = "";
			Main.cfgGet(new object[]{ "*ATH_MAT*", "PAT_NAM" }, ref hatch_pattern_name_str);

			string hatch_bez = "";
			// A stored pattern name that is not in the table gets a "not found" description, so it
			// still has an entry.
			if ( !un.get(hatch_pattern_name_str, ref hatch_bez ) )
				un.set ( hatch_pattern_name_str,   Main.msgGet ( "ATH_MAT045", "nicht gefunden" ) );	
			
			if ( key == "h_pat" )
			{
				object[] pattern_list = new object[]{ };
				if ( null!=un ) un.getKeyList( ref pattern_list );
				// The combo items were filled from the same key list in the same order, so the
				// selected index maps straight to a key; e.g. index 2 picks the third key.
				if ( pattern_list.Length > 0 ) 
					hatch_pattern_name_str = (string)pattern_list[h_pat_cb.SelectedIndex];

				m_hatchPropMat.patternSet(hatch_pattern_name_str);

				m_layMgr.matHatchSet(acad_matname_str, m_hatchPropMat );

				hatch_bez = "";
				un.get( hatch_pattern_name_str, ref hatch_bez );     
				this.h_bez_lbl.Text = hatch_bez;

				// Rerun the defaults so the label, combo, enabled state and preview match the
				// stored value.
				ath_mat_hatch_defaults();
				return;
			}
			if ( key == "h_rot" )
			{
				double hatch_angle = m_hatchPropMat.angle();
				// -1 marks "no angle stored for this material"; the SYSTEM entry then supplies the
				// start value, while pattern and scale of m_hatchPropMat are kept.
				if(hatch_angle == -1)
				{
					//no predefined angle is set, use the SYSTEM angle
					HatchProp hPropSystem = new HatchProp();
					m_layMgr.matHatchGet("SYSTEM", ref hPropSystem , true);
					hatch_angle = hPropSystem.angle();
				}
				double valreal = hatch_angle;
				// valreal starts as the stored or SYSTEM angle and is passed to getVal by
				// reference. It is then shown again with setVal before being stored.
				this.h_rot_tb.getVal ( ref valreal );
				this.h_rot_tb.setVal ( valreal );

				m_hatchPropMat.angleSet ( valreal );
				m_layMgr.matHatchSet(acad_matname_str, m_hatchPropMat );

				// Refresh controls and preview from the newly stored angle.
				ath_mat_hatch_defaults();
				return;
			}
			if ( key == "h_scal" )
			{
				double valreal = m_hatchPropMat.scale();
				// Same flow as the angle, starting from the stored scale and with no SYSTEM
				// fallback.
				this.h_scal_tb.getVal ( ref valreal );
				this.h_scal_tb.setVal ( valreal );

				m_hatchPropMat.scaleSet ( valreal );
				m_layMgr.matHatchSet(acad_matname_str, m_hatchPropMat);

				ath_mat_hatch_defaults();
				return;
			}
		}

		

		/// <summary> Textboxen in Abhn?ngigkeit der Materialauswahl belegen </summary>
		private void ath_mat_hatch_defaults()
		{
			m_defaults_is_running = true;

			string acad_matname_str = "";
			string[] acad_matname_list = new string[] { };
			if ( Main.cfgGet(new object[]{ "*ATH_MAT*", "STACK" }, ref acad_matname_list) )
				acad_matname_str = acad_matname_list[0]; 

			string[] mat_path_list = m_matMgr.matPath(acad_matname_str);

			this.mat_bez_lbl.updateText( acad_matname_str, "-1");

			string hatch_pattern_name_str = "";
			double hatch_angle = -1.0;
			double hatch_scale = -1.0;
			bool cheack = false;
			/* get string info from mat lyr : hatch_pattern_name_str ; hatch_angle ; hatch_scale */
			while (mat_path_list != null && mat_path_list.Length > 0 && hatch_pattern_name_str.Length == 0)
			{
				m_layMgr.matHatchGet(mat_path_list[0], ref m_hatchPropMat , true); //recursive = true
				hatch_pattern_name_str = m_hatchPropMat.pattern();
				hatch_angle = m_hatchPropMat.angle();
				hatch_scale = m_hatchPropMat.scale();
				cheack = m_hatchPropMat.cross();

				mat_path_list = CplArray.RemoveAt ( mat_path_list, 0 );
			}

			/* aktuelles UserNotation (Muster Kreuze etc...) holen "UN_PATTERN" */
			DataItem un = Main.acadPattern();
			if (null == un) un = new DataItem();

			HatchProp hPropNull = new HatchProp();

			/* get langtext from pattern_list - (test for std_pat_quader = "Gitter" .... ) */
			if ( hatch_pattern_name_str.Length == 0 ) hatch_pattern_name_str = hPropNull.pattern();
			if ( hatch_pattern_name_str.Length == 0 ) hatch_pattern_name_str = "SOLID";

			if ( un.get ( hatch_pattern_name_str ) == null ) 
				un.set ( hatch_pattern_name_str,   Main.msgGet ( "ATH_MAT045", "nicht gefunden" ) );	

			string hatch_bez = "";
			un.get( hatch_pattern_name_str, ref hatch_bez ); 

			/* predefined hatch_pattern - SYSTEM ...*/
			if ( hatch_angle == -1.0 ) hatch_angle = hPropNull.angle();
			if ( hatch_scale == -1.0 ) hatch_scale = hPropNull.scale();

			if ( hatch_pattern_name_str != "" )
				Main.cfgSet ( new object[]{ "*ATH_MAT*", "PAT_NAM" }, hatch_pattern_name_str );

			this.h_pat_cb.Items.Clear();
			
			object[] hatch_pattern_name_cb_list = new object[]{ };
			if ( null!=un ) un.getKeyList( ref hatch_pattern_name_cb_list );

			this.h_pat_cb.Items.Clear();
			foreach ( string k in hatch_pattern_name_cb_list )  this.h_pat_cb.Items.Add(k);

			// Without a match the combo keeps no selection after the clear above.
			if ( CplArray.Contains(hatch_pattern_name_cb_list, hatch_pattern_name_str) )  
				this.h_pat_cb.SelectedIndex = CplArray.IndexOf(hatch_pattern_name_cb_list, hatch_pattern_name_str );
				
			this.h_bez_lbl.Text = hatch_bez;

			this.h_rot_tb.setVal ( hatch_angle );
			this.h_scal_tb.setVal ( hatch_scale );

			// The pattern, angle, scale and preview controls are editable only when the material's
			// hatch mode is SET.
			if (m_matProp.is_hatch != PropMode.SET)  //1=NORMAL; 2=SET
			{
				Control[] ctrlList = new Control[]{ this.h_pat_cb, this.h_rot_tb, this.h_scal_tb, this.img_pb };
				foreach ( Control c in ctrlList ) c.Enabled = false;
			}
			else
			{
				Control[] ctrlList = new Control[]{ this.h_pat_cb, this.h_rot_tb, this.h_scal_tb, this.img_pb };
				foreach ( Control c in ctrlList ) c.Enabled = true;
			}

			// This runs after the enable step, so the angle and scale boxes are disabled for SOLID
			// even in SET mode.
			if ("SOLID" == hatch_pattern_name_str)
			{
				Control[] ctrlList = new Control[]{this.h_rot_tb, this.h_scal_tb };
				foreach ( Control c in ctrlList ) c.Enabled = false;
			}
			
			HatchPropGdx hPropGDX = new HatchPropGdx(hatch_pattern_name_str,hatch_angle,hatch_scale,cheack);
			image(hPropGDX);

			// Cleared only here, so the handlers stay muted for the whole refill.
			m_defaults_is_running = false;
		}

		/*************************************************************************/
		/// <summary> Schraffur-Konfiguration als Bild darstellen </summary>
		private void image( HatchPropGdx hpGDX )
		{
			// Clears the previous preview and registers a 100 by 100 square outline of four edges
			// that carries the hatch. It then sets the background and zooms so the square fills
			// the control.
			img_pb.gdx().clear();

			VertexArray vx000_arr1 = new VertexArray();
			vx000_arr1.append(new Vertex(new Cpl_Net.Point3d(0,0,0),new Cpl_Net.Point3d(100,0,0),0));
			vx000_arr1.append(new Vertex(new Cpl_Net.Point3d(100,0,0),new Cpl_Net.Point3d(100,100,0),0));
			vx000_arr1.append(new Vertex(new Cpl_Net.Point3d(100,100,0),new Cpl_Net.Point3d(0,100,0),0));
			vx000_arr1.append(new Vertex(new Cpl_Net.Point3d(0,100,0),new Cpl_Net.Point3d(0,0,0),0));

			img_pb.gdx().imageReg(null ,/*flag mask*/ 18u
				,new Cpl_Net.Vertex2Array(vx000_arr1), new Cpl_Net.Color(),(Matrix3d)null,null,null,null,new Cpl_Net.Color(),hpGDX.ToInterface());

			Cpl_Net.Color backColor = new Cpl_Net.Color();
			backColor.setColor(16777215);
			img_pb.gdx().backColorSet(backColor);

			img_pb.zoomExtents();
		}

		/*************************************************************************/

		/// <summary>Layerdialog</summary>
		public static bool ath_mat_hatch()
		{
			MatHatchDlg form = new MatHatchDlg();
			form.m_helpTopic = "~_mat_hatch";

			/* Konfiguration holen */
			DataItem configT = Main.cfgGet("*CPL_LAYER*");
		
			// The handlers write changes while the dialog is still open. On cancel, the
			// *CPL_LAYER* configuration captured before showing is put back.
			form.ShowDialog();
			
			if (form.m_ret == CplForm.kCancel) 
				Main.cfgSet ( "*CPL_LAYER*", configT );  

			// Any result other than kOk returns false.
			return(form.m_ret == CplForm.kOk);
		}

		private void btn_OK_Click_1(object sender, EventArgs e)
		{
			string acad_matname_str = "";
			string[] acad_matname_list = new string[] { };
			if ( Main.cfgGet(new object[]{ "*ATH_MAT*", "STACK" }, ref acad_matname_list) )
				acad_matname_str = acad_matname_list[0]; 

			// OK stores the material properties and the current hatch again for the active
			// material.
			m_matMgr.propSet(m_matProp);

			m_layMgr.matHatchSet(acad_matname_str, m_hatchPropMat);
		}



		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout: places the controls in gb1 and wires the pattern combo, the two
		/// validating text boxes and the inherited OK button to their handlers. panel4, btn_OK and
		/// btn_Cancel come from the base form.
		/// </summary>
		private void InitializeComponent() 
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( MatHatchDlg ) );
            this.gb1 = new System.Windows.Forms.GroupBox ( );
            this.img_pb = new QuavaNorSharp.Controls.CplDisplayImage ( );
            this.lbl3 = new System.Windows.Forms.Label ( );
            this.lbl4 = new System.Windows.Forms.Label ( );
            this.lbl5 = new System.Windows.Forms.Label ( );
            this.h_rot_tb = new QuavaNorSharp.Controls.cplTextBox ( );
            this.h_scal_tb = new QuavaNorSharp.Controls.cplTextBox ( );
            this.h_pat_cb = new System.Windows.Forms.ComboBox ( );
            this.h_bez_lbl = new System.Windows.Forms.Label ( );
            this.mat_bez_lbl = new QuavaNorSharp.Controls.CplMatLongLabel ( );
            this.panel4.SuspendLayout ( );
            this.gb1.SuspendLayout ( );
            ((System.ComponentModel.ISupportInitialize)(this.img_pb)).BeginInit ( );
            this.SuspendLayout ( );
            // 
            // panel4
            // 
            this.panel4.Location = new System.Drawing.Point ( 134, 249 );
            this.panel4.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.Click += new System.EventHandler ( this.btn_OK_Click_1 );
            // 
            // gb1
            // 
            this.gb1.Controls.Add ( this.img_pb );
            this.gb1.Controls.Add ( this.lbl3 );
            this.gb1.Controls.Add ( this.lbl4 );
            this.gb1.Controls.Add ( this.lbl5 );
            this.gb1.Controls.Add ( this.h_rot_tb );
            this.gb1.Controls.Add ( this.h_scal_tb );
            this.gb1.Controls.Add ( this.h_pat_cb );
            this.gb1.Controls.Add ( this.h_bez_lbl );
            this.gb1.Location = new System.Drawing.Point ( 12, 47 );
            this.gb1.Name = "gb1";
            this.gb1.Size = new System.Drawing.Size ( 352, 196 );
            this.gb1.TabIndex = 2;
            this.gb1.TabStop = false;
            this.gb1.Text = "Schraffur";
            // 
            // img_pb
            // 
            this.img_pb.BackColor = System.Drawing.SystemColors.Control;
            this.img_pb.Cursor = System.Windows.Forms.Cursors.Default;
            this.img_pb.Location = new System.Drawing.Point ( 98, 99 );
            this.img_pb.Name = "img_pb";
            this.img_pb.Size = new System.Drawing.Size ( 100, 85 );
            this.img_pb.TabIndex = 7;
            this.img_pb.TabStop = false;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Location = new System.Drawing.Point ( 20, 23 );
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size ( 39, 13 );
            this.lbl3.TabIndex = 0;
            this.lbl3.Text = "Muster";
            // 
            // lbl4
            // 
            this.lbl4.AutoSize = true;
            this.lbl4.Location = new System.Drawing.Point ( 20, 50 );
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size ( 40, 13 );
            this.lbl4.TabIndex = 1;
            this.lbl4.Text = "Winkel";
            // 
            // lbl5
            // 
            this.lbl5.AutoSize = true;
            this.lbl5.Location = new System.Drawing.Point ( 20, 76 );
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size ( 57, 13 );
            this.lbl5.TabIndex = 2;
            this.lbl5.Text = "Skalierung";
            // 
            // h_rot_tb
            // 
            this.h_rot_tb.Location = new System.Drawing.Point ( 98, 47 );
            this.h_rot_tb.Name = "h_rot_tb";
            this.h_rot_tb.Size = new System.Drawing.Size ( 100, 20 );
            this.h_rot_tb.TabIndex = 3;
            this.h_rot_tb.Validating += new System.ComponentModel.CancelEventHandler ( this.h_rot_tb_Validating );
            // 
            // h_scal_tb
            // 
            this.h_scal_tb.Location = new System.Drawing.Point ( 98, 73 );
            this.h_scal_tb.Name = "h_scal_tb";
            this.h_scal_tb.Size = new System.Drawing.Size ( 100, 20 );
            this.h_scal_tb.TabIndex = 4;
            this.h_scal_tb.Validating += new System.ComponentModel.CancelEventHandler ( this.h_scal_tb_Validating );
            // 
            // h_pat_cb
            // 
            this.h_pat_cb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.h_pat_cb.Location = new System.Drawing.Point ( 98, 20 );
            this.h_pat_cb.Name = "h_pat_cb";
            this.h_pat_cb.Size = new System.Drawing.Size ( 100, 21 );
            this.h_pat_cb.TabIndex = 5;
            this.h_pat_cb.SelectedIndexChanged += new System.EventHandler ( this.h_pat_cb_SelectedIndexChanged );
            // 
            // h_bez_lbl
            // 
            this.h_bez_lbl.AutoSize = true;
            this.h_bez_lbl.Location = new System.Drawing.Point ( 204, 23 );
            this.h_bez_lbl.Name = "h_bez_lbl";
            this.h_bez_lbl.Size = new System.Drawing.Size ( 28, 13 );
            this.h_bez_lbl.TabIndex = 6;
            this.h_bez_lbl.Text = "XXX";
            // 
            // mat_bez_lbl
            // 
            this.mat_bez_lbl.Location = new System.Drawing.Point ( 11, 12 );
            this.mat_bez_lbl.Name = "mat_bez_lbl";
            this.mat_bez_lbl.Size = new System.Drawing.Size ( 353, 28 );
            this.mat_bez_lbl.TabIndex = 4;
            // 
            // MatHatchDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size ( 371, 281 );
            this.Controls.Add ( this.mat_bez_lbl );
            this.Controls.Add ( this.gb1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject ( "$this.Icon" ) ) );
            this.Name = "AthMatHatchDlg";
            this.Text = "Schraffur";
            this.Controls.SetChildIndex ( this.panel4, 0 );
            this.Controls.SetChildIndex ( this.gb1, 0 );
            this.Controls.SetChildIndex ( this.mat_bez_lbl, 0 );
            this.panel4.ResumeLayout ( false );
            this.gb1.ResumeLayout ( false );
            this.gb1.PerformLayout ( );
            ((System.ComponentModel.ISupportInitialize)(this.img_pb)).EndInit ( );
            this.ResumeLayout ( false );

		}

	};
} // end of nameSpace QuavaNorSharp.Dialoge
