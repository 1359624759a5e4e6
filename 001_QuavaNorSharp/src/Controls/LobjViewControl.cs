/*
 * Shows a preview of a library object in an image display and lets the user pick its projection
 * with radio buttons styled as a toolbar. The Load handler decides from libtype which button
 * panels appear and which icons the FULL and SWITCH buttons get; after that, each button change
 * goes through setView. setView stores the chosen view or mode in the configuration under the
 * libtype key, and checks which BGR entries exist in the restore drawing to enable the JOIN mode
 * buttons. It then redraws through image and marks the matching button. Set libtype before Load
 * and before any setView call, since both key everything on it.
 */
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;
using System;
using System.Windows.Forms;

namespace QuavaNorSharp.Controls
{
	/// <summary>
	/// Vorschaufenster für ein 2D-Bauelement (mit Schaltfläche für Grundrisse)
	/// </summary>
	public class LobjViewControl : UserControl
	{
		/// <summary>
		/// Backing field for isValidTreeObject; every button handler passes it to setView, so it
		/// decides whether a press redraws the preview or clears it.
		/// </summary>
		public bool _isValidTreeObject = false;
		#region Form-Designer-Komponenten
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.RadioButton project_SWITCH;
		private System.Windows.Forms.Panel viewPanel;
		private System.Windows.Forms.RadioButton project_NW;
		private System.Windows.Forms.RadioButton project_NE;
		private System.Windows.Forms.RadioButton project_SE;
		private System.Windows.Forms.RadioButton project_SW;
		private System.Windows.Forms.RadioButton project_E;
		private System.Windows.Forms.RadioButton project_S;
		private System.Windows.Forms.RadioButton project_N;
		private System.Windows.Forms.RadioButton project_U;
		private System.Windows.Forms.RadioButton project_W;
		private System.Windows.Forms.RadioButton project_0;
		private System.Windows.Forms.RadioButton project_FULL;
		public CplDisplayImage imgDp;
		public System.Windows.Forms.GroupBox gb1;
		private ToolTip toolTip1;
		#endregion

		public string libtype {
			get { return _libtype; }
			set { _libtype = value; }
		}
		public bool isValidTreeObject {
			get { return _isValidTreeObject; }
			set { _isValidTreeObject = value; }
		}
		/// <summary>
		/// Compared by exact string everywhere, so it must hold the upper-case type names used
		/// below, such as "JOIN" or "BGR".
		/// </summary>
		public string _libtype = "";
		public LobjViewControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs once when the control first loads, so a later change to libtype does not redo the
		/// panel and icon setup.
		/// </summary>
		private void LobjViewControl_Load(object sender, EventArgs e)
		{
			if (!DesignMode)
			{
				this.imgDp.Visible = true;
				string[] viewTyps = new string[] { "SCORD", "ESHEET", "BGR", "RASTER", "JOIN", "RAIL", "STAIR", "WORK", "REGION" };
				// Both button panels share one visibility, set from whether libtype is one of
				// these nine types.
				this.panel6.Visible = this.viewPanel.Visible = CplArray.Contains(viewTyps, libtype);
				if (!this.viewPanel.Visible)
				{
					// Without buttons the preview takes the panels' space; with the designer
					// sizes, gb1 at (3, 0) and 493 by 426 gives imgDp at (13, 15) and 463 by 391.
					this.imgDp.Location = new System.Drawing.Point(this.gb1.Location.X + 10, this.gb1.Location.Y + 15);
					this.imgDp.Width = this.gb1.Width - 30;
					this.imgDp.Height = this.gb1.Height - 35;
				}
				// Each tooltip comes from msgGet with a message key, passing a German text as the
				// second argument.
				this.toolTip1.SetToolTip(this.project_0, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_001", "2D Draufsicht"));
				this.toolTip1.SetToolTip(this.project_U, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_002", "2D Untersicht"));
				this.toolTip1.SetToolTip(this.project_W, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_003", "2D Seitenansicht von links"));
				this.toolTip1.SetToolTip(this.project_E, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_004", "2D Seitenansicht von rechts"));
				this.toolTip1.SetToolTip(this.project_S, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_005", "2D Vorderansicht"));
				this.toolTip1.SetToolTip(this.project_N, Cpl_Net.Main.msgGet("ATH_MFC_VIEW_006", "2D Rückansicht"));
				this.toolTip1.SetToolTip(this.project_SW, Cpl_Net.Main.msgGet("ATH_CS_STAIR_008", "ISO-Ansicht SW"));
				this.toolTip1.SetToolTip(this.project_SE, Cpl_Net.Main.msgGet("ATH_CS_STAIR_009", "ISO-Ansicht SO"));
				this.toolTip1.SetToolTip(this.project_NE, Cpl_Net.Main.msgGet("ATH_CS_STAIR_010", "ISO-Ansicht NO"));
				this.toolTip1.SetToolTip(this.project_NW, Cpl_Net.Main.msgGet("ATH_CS_STAIR_011", "ISO-Ansicht NW"));
				// Only JOIN shows both mode buttons; RASTER, BGR and ESHEET show FULL alone with
				// their own icon.
				if (libtype == "JOIN")
				{
					this.project_FULL.Visible = true;
					this.project_FULL.BackgroundImage = Properties.Resources.C3d_join_edit_01.ToBitmap();
					this.project_SWITCH.Visible = true;
					this.project_SWITCH.BackgroundImage = Properties.Resources.C3d_join_edit_02.ToBitmap();
				}
				else if (libtype == "RASTER")
				{
					this.project_FULL.Visible = true;
					this.project_FULL.BackgroundImage = Properties.Resources.Raster_edit.ToBitmap();
					this.project_SWITCH.Visible = false;
				}
				else if (libtype == "BGR")
				{
					this.project_FULL.Visible = true;
					this.project_FULL.BackgroundImage = Properties.Resources.Bgr_edit.ToBitmap();
					this.project_SWITCH.Visible = false;
				}
				else if (libtype == "ESHEET")
				{
					this.project_FULL.Visible = true;
					this.project_FULL.BackgroundImage = Properties.Resources.Abwicklung2.ToBitmap();
					this.project_SWITCH.Visible = false;
				}
			}
		}

		/// <summary>
		/// newView is either a projection code ("0", "U", "W", "E", "S", "N", "SW", "SE", "NE",
		/// "NW") or a mode name, "FULL" or "SWITCH". For JOIN and BGR it must be null or a string,
		/// because those branches cast it explicitly. Worked case: JOIN with stored VIEW "S" and
		/// FULL pressed stores VIEW_MODE 1, redraws with ("S", 1) and then checks project_S.
		/// </summary>
		public void setView(bool validTreeObject, object newView)
		{
			Ename obj = new Ename();
			bool existsRestore = Cpl_Net.Main.cfgGet(new object[] { "*RESTORE*", "BGR" }, ref obj);
			object view = null;
			Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libtype, "VIEW" }, ref view);
			int viewMode = -1;
			Cpl_Net.Main.cfgGet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, ref viewMode);
			Cpl_Net.DtaFilePointer dtaLib = new Cpl_Net.DtaFilePointer();
			if (existsRestore)
			{
				// The drawing is opened only when a restore entry exists in the configuration.
				dtaLib = Cpl_Net.DtaFilePointer.open(Cpl_Net.DtaType.DWG, Cpl_Net.DtaFilePointer.kReadWrite, obj, null);
			}
			Cpl_Net.Ename entBgr1 = new Cpl_Net.Ename();
			// ok1 and ok2 record whether entries "1" and "2" exist under BGR; they later enable
			// FULL and SWITCH for JOIN.
			bool ok1 = dtaLib.get(new object[] { "1", "BGR" }, ref entBgr1);
			Cpl_Net.Ename entBgr2 = new Cpl_Net.Ename();
			bool ok2 = dtaLib.get(new object[] { "2", "BGR" }, ref entBgr2);
			// The drawing is closed before any redraw, so the file pointer is not kept past this
			// point.
			Cpl_Net.DtaFilePointer.close(ref dtaLib);
			if ("JOIN" == libtype && "FULL" == (string)newView)
			{
				Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, 1);
				viewMode = 1;
				// A mode name is not a projection: the stored VIEW takes its place so the current
				// projection stays on screen.
				newView = view;
				this.project_FULL.Checked = true;
			}
			else if ("JOIN" == libtype && "SWITCH" == (string)newView)
			{
				Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, 2);
				viewMode = 2;
				newView = view;
				this.project_SWITCH.Checked = true;
			}
			else if ("BGR" == libtype && "FULL" == (string)newView)
			{
				Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, 1);
				viewMode = 1;
				newView = view;
				this.project_FULL.Checked = true;
			}
			else
			{
				// Any other value becomes the stored VIEW; for BGR the mode is also cleared,
				// leaving FULL mode.
				Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW" }, newView);
				if ("BGR" == libtype)
				{
					Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, null);
					viewMode = -1;
				}
			}
			// An invalid selection skips drawing and leaves every button unchecked and disabled.
			if (validTreeObject)
			{
				this.viewPanel.Enabled = true;
				if (libtype == "JOIN")
				{
					// With neither entry present, JOIN offers no view at all and its stored mode
					// is cleared.
					if (!ok1 && !ok2)
					{
						this.viewPanel.Enabled = false;
						this.panel6.Enabled = false;
						Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, null);
						viewMode = -1;
					}
					else if (ok1 | ok2)
					{
						this.viewPanel.Enabled = true;
						this.panel6.Enabled = true;
						// Each mode button is usable only when its matching entry exists.
						this.project_FULL.Enabled = ok1;
						this.project_SWITCH.Enabled = ok2;
						if (viewMode == 1)
						{
							this.project_FULL.Checked = true;
						}
						else if (viewMode == 2)
						{
							this.project_SWITCH.Checked = true;
						}
						else
						{
							// An unknown stored mode falls back to FULL and is saved as 1, so the
							// next call finds a valid mode.
							this.project_FULL.Checked = true;
							Cpl_Net.Main.cfgSet(new object[] { "*OBJ_LIB*", libtype, "VIEW_MODE" }, 1);
							viewMode = 1;
						}
						// Ensures image never receives FULL or SWITCH as projection.
						if ((string)newView == "FULL" || (string)newView == "SWITCH")
						{
							newView = view;
						}
					}
				}
				this.imgDp.Visible = true;
				image(obj, newView, viewMode);
			}
			else
			{
				this.viewPanel.Enabled = false;
				this.panel6.Enabled = false;
				RadioButton[] b = {
								project_0, project_U,
								project_W, project_E,
								project_S, project_N,
								project_SW, project_SE, project_NE, project_NW, project_FULL, project_SWITCH
				};

				// Unchecking raises CheckedChanged, whose handlers return at once because the
				// button is no longer checked.
				foreach (var item in b)
				{
					item.Checked = false;
				}
				this.imgDp.Visible = false;
				return;
			}
			// values and checkers share one index order, e.g. "SW" at index 6 marks project_SW;
			// FULL and SWITCH are not listed, so this step leaves them alone.
			object[] values = new object[] { "0", "U", "W", "E", "S", "N", "SW", "SE", "NE", "NW" };

			RadioButton[] checkers = {
								project_0, project_U,
								project_W, project_E,
								project_S, project_N,
								project_SW, project_SE, project_NE, project_NW
				};
			if (CplArray.Contains(values, newView))
			{
				int index = CplArray.IndexOf(values, newView);
				// If this button was not yet checked, its CheckedChanged handler runs and calls
				// setView once more with the same code.
				checkers[index].Checked = true;
			}
		}

		/// <summary>
		/// Wired to Click rather than CheckedChanged, so it needs no Checked guard and does not
		/// fire when setView checks the button from code.
		/// </summary>
		private void project_0_Click(object sender, EventArgs e)
		{
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "1");
			}
			else
			{
				setView(this.isValidTreeObject, "0");
			}
		}

		private void project_U_Click(object sender, EventArgs e)
		{
			// CheckedChanged also fires for the button that loses its check; this guard lets only
			// the newly checked one act.
			if (!((RadioButton)sender).Checked) return;
			// For REGION the handlers only store a fixed code under *REGION_USE* and do not
			// redraw.
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "33");
			}
			else
			{
				setView(this.isValidTreeObject, "U");
			}
		}

		private void project_W_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "0");
			}
			else
			{
				setView(this.isValidTreeObject, "W");
			}
		}

		private void project_E_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "32");
			}
			else
			{
				setView(this.isValidTreeObject, "E");
			}
		}

		private void project_S_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "2");
			}
			else
			{
				setView(this.isValidTreeObject, "S");
			}
		}

		private void project_N_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "34");
			}
			else
			{
				setView(this.isValidTreeObject, "N");
			}
		}

		private void project_SW_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			if (libtype == "REGION")
			{
				Cpl_Net.Main.cfgSet(new object[] { "*REGION_USE*", "VIEW" }, "3");
			}
			else
			{
				setView(this.isValidTreeObject, "SW");
			}
		}

		/// <summary>
		/// SE, NE and NW have no REGION branch, so they call setView for every type.
		/// </summary>
		private void project_SE_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			setView(this.isValidTreeObject, "SE");
		}

		private void project_NE_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			setView(this.isValidTreeObject, "NE");
		}

		private void project_NW_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			setView(this.isValidTreeObject, "NW");
		}

		/// <summary>
		/// FULL and SWITCH pass mode names, which setView turns into a stored VIEW_MODE for JOIN
		/// and BGR.
		/// </summary>
		private void project_FULL_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			setView(this.isValidTreeObject, "FULL");
		}

		private void project_SWITCH_Click(object sender, EventArgs e)
		{
			if (!((RadioButton)sender).Checked) return;
			setView(this.isValidTreeObject, "SWITCH");
		}

		/// <summary>
		/// BAR always yields 3 and PIPE always "0", whatever view is passed. JOIN, RASTER, STAIR,
		/// BGR, SCORD, WORK and ESHEET keep a non-null view and otherwise get a type default. Any
		/// other type returns view unchanged, even null. For example, ("ESHEET", null) gives "SE"
		/// and ("BAR", "N") gives 3. The results mix ints and strings.
		/// </summary>
		public static object libViewDefaults(string typ, object view)
		{
			if ("BAR" == typ)
			{
				view = 3;
			}
			else if ("PIPE" == typ)
			{
				view = "0";
			}
			else if ("JOIN" == typ)
			{
				view = (view != null) ? view : 1;
			}
			else if (("RASTER" == typ) || ("STAIR" == typ) || ("BGR" == typ))
			{
				view = (view != null) ? view : "0";
			}
			else if ("SCORD" == typ || "WORK" == typ)
			{
				view = (view != null) ? view : 0;
			}
			else if ("ESHEET" == typ)
			{
				view = (view != null) ? view : "SE";
			}
			return view;
		}

		/// <summary>
		/// Clears the display first so old geometry does not remain, then zooms after adding so the
		/// extents include the new list.
		/// </summary>
		public void image(object obj, object view, int viewMode)
		{
			this.imgDp.gdx().clear();
			this.imgDp.gdx().AddDisplayList(Cpl_Net.Main.libObjGdxImage(obj, this.libtype, view, viewMode));
			this.imgDp.zoomExtents();
		}
		#region Vom Windows Form-Designer generierter Code
		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">true wenn verwaltete Ressourcen gelöscht werden sollen; ansonsten false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// FULL and SWITCH sit directly in panel6 while the ten projection buttons sit in
		/// viewPanel, so they form two separate radio groups, and a mode and a projection can be
		/// checked together.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel6 = new System.Windows.Forms.Panel();
			this.project_SWITCH = new System.Windows.Forms.RadioButton();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.project_NW = new System.Windows.Forms.RadioButton();
			this.project_NE = new System.Windows.Forms.RadioButton();
			this.project_SE = new System.Windows.Forms.RadioButton();
			this.project_SW = new System.Windows.Forms.RadioButton();
			this.project_E = new System.Windows.Forms.RadioButton();
			this.project_S = new System.Windows.Forms.RadioButton();
			this.project_N = new System.Windows.Forms.RadioButton();
			this.project_U = new System.Windows.Forms.RadioButton();
			this.project_W = new System.Windows.Forms.RadioButton();
			this.project_0 = new System.Windows.Forms.RadioButton();
			this.project_FULL = new System.Windows.Forms.RadioButton();
			this.imgDp = new QuavaNorSharp.Controls.CplDisplayImage();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel6.SuspendLayout();
			this.viewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).BeginInit();
			this.gb1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.project_SWITCH);
			this.panel6.Controls.Add(this.viewPanel);
			this.panel6.Controls.Add(this.project_FULL);
			this.panel6.Location = new System.Drawing.Point(9, 17);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(35, 393);
			this.panel6.TabIndex = 4;
			// 
			// project_SWITCH
			// 
			this.project_SWITCH.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_SWITCH.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_SWITCH.Location = new System.Drawing.Point(3, 357);
			this.project_SWITCH.Margin = new System.Windows.Forms.Padding(1);
			this.project_SWITCH.Name = "project_SWITCH";
			this.project_SWITCH.Size = new System.Drawing.Size(30, 30);
			this.project_SWITCH.TabIndex = 11;
			this.project_SWITCH.UseVisualStyleBackColor = true;
			this.project_SWITCH.Visible = false;
			this.project_SWITCH.CheckedChanged += new System.EventHandler(this.project_SWITCH_Click);
			// 
			// viewPanel
			// 
			this.viewPanel.Controls.Add(this.project_NW);
			this.viewPanel.Controls.Add(this.project_NE);
			this.viewPanel.Controls.Add(this.project_SE);
			this.viewPanel.Controls.Add(this.project_SW);
			this.viewPanel.Controls.Add(this.project_E);
			this.viewPanel.Controls.Add(this.project_S);
			this.viewPanel.Controls.Add(this.project_N);
			this.viewPanel.Controls.Add(this.project_U);
			this.viewPanel.Controls.Add(this.project_W);
			this.viewPanel.Controls.Add(this.project_0);
			this.viewPanel.Location = new System.Drawing.Point(3, 4);
			this.viewPanel.Name = "viewPanel";
			this.viewPanel.Size = new System.Drawing.Size(33, 322);
			this.viewPanel.TabIndex = 3;
			// 
			// project_NW
			// 
			this.project_NW.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_NW.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_nw_b_3d;
			this.project_NW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_NW.Location = new System.Drawing.Point(0, 288);
			this.project_NW.Margin = new System.Windows.Forms.Padding(1);
			this.project_NW.Name = "project_NW";
			this.project_NW.Size = new System.Drawing.Size(30, 30);
			this.project_NW.TabIndex = 9;
			this.project_NW.UseVisualStyleBackColor = true;
			this.project_NW.CheckedChanged += new System.EventHandler(this.project_NW_Click);
			// 
			// project_NE
			// 
			this.project_NE.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_NE.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_ne_b_3d;
			this.project_NE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_NE.Location = new System.Drawing.Point(0, 256);
			this.project_NE.Margin = new System.Windows.Forms.Padding(1);
			this.project_NE.Name = "project_NE";
			this.project_NE.Size = new System.Drawing.Size(30, 30);
			this.project_NE.TabIndex = 8;
			this.project_NE.UseVisualStyleBackColor = true;
			this.project_NE.CheckedChanged += new System.EventHandler(this.project_NE_Click);
			// 
			// project_SE
			// 
			this.project_SE.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_SE.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_es_b_3d;
			this.project_SE.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_SE.Location = new System.Drawing.Point(0, 224);
			this.project_SE.Margin = new System.Windows.Forms.Padding(1);
			this.project_SE.Name = "project_SE";
			this.project_SE.Size = new System.Drawing.Size(30, 30);
			this.project_SE.TabIndex = 7;
			this.project_SE.UseVisualStyleBackColor = true;
			this.project_SE.CheckedChanged += new System.EventHandler(this.project_SE_Click);
			// 
			// project_SW
			// 
			this.project_SW.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_SW.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Iso_sw_b_3d;
			this.project_SW.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_SW.Location = new System.Drawing.Point(1, 192);
			this.project_SW.Margin = new System.Windows.Forms.Padding(1);
			this.project_SW.Name = "project_SW";
			this.project_SW.Size = new System.Drawing.Size(30, 30);
			this.project_SW.TabIndex = 6;
			this.project_SW.UseVisualStyleBackColor = true;
			this.project_SW.CheckedChanged += new System.EventHandler(this.project_SW_Click);
			// 
			// project_E
			// 
			this.project_E.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_E.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Right_b_2d;
			this.project_E.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_E.Location = new System.Drawing.Point(1, 96);
			this.project_E.Margin = new System.Windows.Forms.Padding(1);
			this.project_E.Name = "project_E";
			this.project_E.Size = new System.Drawing.Size(30, 30);
			this.project_E.TabIndex = 3;
			this.project_E.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_E.UseVisualStyleBackColor = true;
			this.project_E.CheckedChanged += new System.EventHandler(this.project_E_Click);
			// 
			// project_S
			// 
			this.project_S.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_S.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Front_b_2d;
			this.project_S.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_S.Location = new System.Drawing.Point(1, 128);
			this.project_S.Margin = new System.Windows.Forms.Padding(1);
			this.project_S.Name = "project_S";
			this.project_S.Size = new System.Drawing.Size(30, 30);
			this.project_S.TabIndex = 4;
			this.project_S.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_S.UseVisualStyleBackColor = true;
			this.project_S.CheckedChanged += new System.EventHandler(this.project_S_Click);
			// 
			// project_N
			// 
			this.project_N.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_N.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Back_b_2d;
			this.project_N.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_N.Location = new System.Drawing.Point(1, 160);
			this.project_N.Margin = new System.Windows.Forms.Padding(1);
			this.project_N.Name = "project_N";
			this.project_N.Size = new System.Drawing.Size(30, 30);
			this.project_N.TabIndex = 5;
			this.project_N.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_N.UseVisualStyleBackColor = true;
			this.project_N.CheckedChanged += new System.EventHandler(this.project_N_Click);
			// 
			// project_U
			// 
			this.project_U.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_U.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Bottom_b_2d;
			this.project_U.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_U.Location = new System.Drawing.Point(1, 32);
			this.project_U.Margin = new System.Windows.Forms.Padding(1);
			this.project_U.Name = "project_U";
			this.project_U.Size = new System.Drawing.Size(30, 30);
			this.project_U.TabIndex = 1;
			this.project_U.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_U.UseVisualStyleBackColor = true;
			this.project_U.CheckedChanged += new System.EventHandler(this.project_U_Click);
			// 
			// project_W
			// 
			this.project_W.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_W.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Left_b_2d;
			this.project_W.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_W.Location = new System.Drawing.Point(1, 64);
			this.project_W.Margin = new System.Windows.Forms.Padding(1);
			this.project_W.Name = "project_W";
			this.project_W.Size = new System.Drawing.Size(30, 30);
			this.project_W.TabIndex = 2;
			this.project_W.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_W.UseVisualStyleBackColor = true;
			this.project_W.CheckedChanged += new System.EventHandler(this.project_W_Click);
			// 
			// project_0
			// 
			this.project_0.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_0.BackgroundImage = global::QuavaNorSharp.Properties.Resources.Top_b_2d;
			this.project_0.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_0.Location = new System.Drawing.Point(1, 0);
			this.project_0.Margin = new System.Windows.Forms.Padding(1);
			this.project_0.Name = "project_0";
			this.project_0.Size = new System.Drawing.Size(30, 30);
			this.project_0.TabIndex = 0;
			this.project_0.Tag = global::QuavaNorSharp.Properties.Resources.String1;
			this.project_0.UseVisualStyleBackColor = true;
			this.project_0.Click += new System.EventHandler(this.project_0_Click);
			// 
			// project_FULL
			// 
			this.project_FULL.Appearance = System.Windows.Forms.Appearance.Button;
			this.project_FULL.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.project_FULL.Location = new System.Drawing.Point(3, 325);
			this.project_FULL.Margin = new System.Windows.Forms.Padding(1);
			this.project_FULL.Name = "project_FULL";
			this.project_FULL.Size = new System.Drawing.Size(30, 30);
			this.project_FULL.TabIndex = 10;
			this.project_FULL.UseVisualStyleBackColor = true;
			this.project_FULL.Visible = false;
			this.project_FULL.CheckedChanged += new System.EventHandler(this.project_FULL_Click);
			// 
			// imgDp
			// 
			this.imgDp.BackColor = System.Drawing.SystemColors.Control;
			this.imgDp.Cursor = System.Windows.Forms.Cursors.Default;
			this.imgDp.Enabled = false;
			this.imgDp.Location = new System.Drawing.Point(51, 17);
			this.imgDp.Name = "imgDp";
			this.imgDp.Size = new System.Drawing.Size(436, 393);
			this.imgDp.TabIndex = 1;
			this.imgDp.TabStop = false;
			this.imgDp.Visible = false;
			// 
			// gb1
			// 
			this.gb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.gb1.Controls.Add(this.panel6);
			this.gb1.Controls.Add(this.imgDp);
			this.gb1.Location = new System.Drawing.Point(3, 0);
			this.gb1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.gb1.Name = "gb1";
			this.gb1.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
			this.gb1.Size = new System.Drawing.Size(493, 426);
			this.gb1.TabIndex = 4;
			this.gb1.TabStop = false;
			// 
			// LobjViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.gb1);
			this.Name = "LobjViewControl";
			this.Size = new System.Drawing.Size(499, 426);
			this.Load += new System.EventHandler(this.LobjViewControl_Load);
			this.panel6.ResumeLayout(false);
			this.viewPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgDp)).EndInit();
			this.gb1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
