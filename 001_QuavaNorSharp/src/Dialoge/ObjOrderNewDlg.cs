/*
 * A modal dialog for viewing and changing the order number tied to a DataItem. The static
 * ShowDialog places the item in _gen; on load the form hides the ERP search group when
 * ERPFactory.GetClient returns null, and DlgInit then registers resource texts and calls defaults.
 * defaults looks up the external, saved and product numbers for the item's key, stores them in the
 * "*ORDER_TEST*" config section, shows a panel only for each non-empty number and shrinks the form
 * by the hidden panels. The use-buttons copy one of those stored numbers into _gen and rerun
 * defaults, while OK compares the text box with the saved number and may save or clear it, leaving
 * the result in _ergOrder.
 */
namespace QuavaNorSharp.Dialoge
{
	using QuavaNorSharp.Basics;
	using QuavaNorSharp.Controls;
	using Ath_Net;
	using Cpl_Net;
	using PRIBEREN.ERPSystems;
	using System;
	using System.Windows.Forms;

	public partial class ObjOrderNewDlg : CplForm
	{
		/// <summary>
		/// Size captured in DlgInit, after the ERP group's height may already have been removed;
		/// defaults restores it before subtracting hidden panels.
		/// </summary>
		private int _initHeight;
		private int _initWidth;
		/// <summary>
		/// How many of the four info panels the latest defaults call hid; it drives the height
		/// reduction.
		/// </summary>
		private int _hiddenPanelCount; 
		/// <summary>
		/// The item being edited; ShowDialog replaces this instance before the form loads.
		/// </summary>
		public DataItem _gen = new DataItem();
		/// <summary>
		/// Order number handed back by ShowDialog, set both by defaults and by the OK handler.
		/// </summary>
		public string _ergOrder = "";

		public ObjOrderNewDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			this.m_isInitialized = true;

		}

		~ObjOrderNewDlg()
		{
		}
		public override void DlgInit()
		{
			setFormText("ATH_DCL_BLCH_088", "Artikel");
			this.m_helpTopic = "~_OBJ_ORDER";
			this.m_bez = "OBJ_ORDER";
			this.setRscMAP();
			this._initHeight = Height;
			this._initWidth = Width;
			this.defaults();
			this.orderTb.Focus();

		}
		public override void CplForm_Load(object sender, System.EventArgs e)
		{
			string errText = "";
			// Without an ERP client the search group is hidden and the form loses its height.
			if (ERPFactory.GetClient(out errText) == null)
			{
				this.gb1.Visible = false;
				Size = new System.Drawing.Size(Width, Height - this.gb1.Height);
			}
			else
			{
				gb1.Visible = true;
			}
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			CenterToScreen();
			if (!DesignMode)
			{
				initLanguage();
				setDlgStack();
				setDlgIcon();
			}

			// Runs last so DlgInit records the size after the ERP adjustment.
			this.DlgInit();
		}

		/// <summary>
		/// Pairs control names with resource keys and fallback texts, then passes the map and the
		/// form's controls to upd.
		/// </summary>
		private void setRscMAP()
		{
			RSC_MAP.Add(new CtrlResourceItem(this.gb1.Name, "ATH_CS_OBJ_004", "Suche ERP"));
			RSC_MAP.Add(new CtrlResourceItem(this.lbl1.Name, "ATH_CS_OBJ_005", "Suchbegriff"));
			RSC_MAP.Add(new CtrlResourceItem(this.orderSearchBtn.Name, "ATH_CS_OBJ_006\\...", "Suche"));
			RSC_MAP.Add(new CtrlResourceItem(this.orderResetBtn.Name, "ATH_CS_OBJ_007", "Reset"));
			RSC_MAP.Add(new CtrlResourceItem(this.label1.Name, "ATH_CS_OBJ_011", "Aktuell"));
			RSC_MAP.Add(new CtrlResourceItem(this.label5.Name, "ATH_CS_OBJ_015", "aus Fremdzeichnung"));
			RSC_MAP.Add(new CtrlResourceItem(this.label2.Name, "ATH_CS_OBJ_012", "Gespeichert"));
			RSC_MAP.Add(new CtrlResourceItem(this.label3.Name, "ATH_CS_OBJ_013", "Hersteller"));
			RSC_MAP.Add(new CtrlResourceItem(this.surfaceIncludeChk.Name, "ATH_CS_OBJ_014", "Oberfläche einbeziehen"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_OK.Name, "DLG_001", "Ok"));
			RSC_MAP.Add(new CtrlResourceItem(this.btn_Cancel.Name, "DLG_002", "Abbrechen"));

			upd("RSC", this.Controls);

		}

		/// <summary>
		/// key5 is chosen exactly as in defaults: level 5 of objKey when the item has SURFACE data
		/// and SURF_INCLUDE is on, otherwise key4 plus "\-", so "A\B" becomes "A\B\-".
		/// </summary>
		private void btn_OK_Click_1(object sender, System.EventArgs e)
		{
			string key3, key4, mesg, key5;
			string emp3 = "";

			key3 = Main.objKey(this._gen, 3);
			key4 = Main.objKey(this._gen, 4);
			var surface = (this._gen.get("SURFACE") != null);
			var surfaceInclude = false;
			Main.cfgGet(new object[] { "*ORDER_TEST*", "SURF_INCLUDE" }, ref surfaceInclude);
			if (surface & surfaceInclude)
			{
				key5 = Main.objKey(this._gen, 5);
			}
			else
			{
				key5 = key4 + "\\-";
			}


			var res = false;
			var savedOrder = "";

			// The saved number is looked up under key5 and, failing that, under key4.
			res = Ath.objOrderGet(key5, ref savedOrder);
			if (!res)
			{
				res = Ath.objOrderGet(key4, ref savedOrder);
			}
			if (key3 == key4)
			{
				// für einzelnes Teil fremdzeichnung löschen wegen namenskonfikt im weiteren Ablauf
				if (res)
				{
					Ath.objOrderSet(key4, "");
				}
				// For a single part the comparison below is made against the item's own ORDER
				// value instead of the stored one.
				this._gen.get("ORDER", ref savedOrder);
			}
			emp3 = this.orderTb.Text.Trim();
			// An empty entry asks before clearing; answering No restores the saved number only
			// when key3 equals key4. A Yes or non-empty text is saved under key5 unless key3
			// equals key5.
			if (savedOrder != emp3)
			{
				mesg = Main.msgGet("ATH_MAT001", "Artikelnummer für Objekt löschen?");
				if ((emp3 == "")
					&& MessageBox.Show(mesg, Main.MsgBoxTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					if (key3 == key4)
					{
						emp3 = savedOrder;
					}
				}
				else
				{
					if (key3 != key5)
					{
						Ath.objOrderSave(key5, emp3);
					}
				}
			}
			_ergOrder = emp3;

		}
		private void orderResetBtn_Click(object sender, System.EventArgs e)
		{
			// Puts the object label text back into the search field.
			orderMaskTb.Text = objLbl.Text;
		}
		/// <summary>
		/// Reads the number that defaults stored under EXTERNAL, makes it the item's ORDER and
		/// reruns defaults, which copies it into orderTb; the saved and product buttons work the
		/// same way.
		/// </summary>
		private void useExternalBtn_Click(object sender, EventArgs e)
		{
			var value = "";
			Main.cfgGet(new object[] { "*ORDER_TEST*", "EXTERNAL" }, ref value);
			_gen.set("ORDER", value);
			this.defaults();
		}

		private void useSavedBtn_Click(object sender, EventArgs e)
		{
			var value = "";
			Main.cfgGet(new object[] { "*ORDER_TEST*", "SAVED" }, ref value);
			_gen.set("ORDER", value);
			this.defaults();
		}
		private void useProdBtn_Click(object sender, EventArgs e)
		{
			var value = "";
			Main.cfgGet(new object[] { "*ORDER_TEST*", "PROD" }, ref value);
			_gen.set("ORDER", value);
			this.defaults();
		}


		/// <summary>
		/// Persists the setting before rerunning defaults, because defaults reads it back to choose
		/// key5.
		/// </summary>
		private void surfaceIncludeChk_CheckedChanged(object sender, EventArgs e)
		{
			Main.cfgSet(new object[] { "*ORDER_TEST*", "SURF_INCLUDE" }, this.surfaceIncludeChk.Checked);
			this.defaults();
		}

		private void defaults()
		{
			m_defaults_is_running = true;

			Main.objTxtBit(this._gen, true); // Vermassungsanzeigen ausblenden
			string key3 = Main.objKey(this._gen, 3);
			string key4 = Main.objKey(this._gen, 4);
			var surface = (this._gen.get("SURFACE") != null);
			var surfaceInclude = false;
			Main.cfgGet(new object[] { "*ORDER_TEST*", "SURF_INCLUDE" }, ref surfaceInclude);
			string key5;
			if (surface & surfaceInclude)
			{
				key5 = Main.objKey(this._gen, 5);
			}
			else
			{
				key5 = key4 + "\\-";
			}

			string emp3 = "";
			_gen.get("ORDER", ref emp3);
			// Fremdzeichnung lesen
			string externalOrder = "";
			Main.objOrderExtGet(key5, ref externalOrder);

			// PLD lesen
			string actOrder = "";
			// Saved number: key5 first, key4 as fallback, matching the OK handler.
			if (!Ath.objOrderGet(key5, ref actOrder))
				Ath.objOrderGet(key4, ref actOrder);

			string prodItemNo = "";
			Ath.prodOrderGet(key5, ref prodItemNo);



			// Stored so the use-buttons can read these values back later.
			Main.cfgSet(new object[] { "*ORDER_TEST*", "EXTERNAL" }, externalOrder);
			Main.cfgSet(new object[] { "*ORDER_TEST*", "SAVED" }, actOrder);
			Main.cfgSet(new object[] { "*ORDER_TEST*", "PROD" }, prodItemNo);
			Main.cfgSet(new object[] { "*ORDER_TEST*", "KEY5" }, key5);


			this.objLbl.Text = Main.objLabel(this._gen, "-1");
			orderMaskTb.Text = this.objLbl.Text;
			orderTb.Text = emp3;
			_ergOrder = emp3;

			_hiddenPanelCount = 0;

			// Fremdzeichnungs-Nummer
			if (externalOrder.Length > 0)
			{
				this.panel8.Visible = true;
				externalLbl.Text = externalOrder;
				useExternalBtn.Enabled = true;
			}
			else
			{
				_hiddenPanelCount++;
				panel8.Visible = false;
			}


			// PLD-Nummer
			if (actOrder.Length > 0)
			{
				this.panel5.Visible = true;
				savedLbl.Text = actOrder;
				useSavedBtn.Enabled = (actOrder.Length > 0);
			}
			else
			{
				_hiddenPanelCount++;
				panel5.Visible = false;
			}


			// Produkt-Nummer
			if (prodItemNo.Length > 0)
			{
				this.panel6.Visible = true;
				prodLbl.Text = prodItemNo;
				useProdBtn.Enabled = (prodItemNo.Length > 0);
			}
			else
			{
				_hiddenPanelCount++;
				panel6.Visible = false;
			}

			// Surface
			if (surface)
			{
				this.panel7.Visible = true;
				surfaceIncludeChk.Enabled = true;
				surfaceIncludeChk.Checked = surfaceInclude;
			}
			else
			{
				_hiddenPanelCount++;
				panel7.Visible = false;
			}


			// Reset first so repeated calls don't shrink cumulatively. With panel8's 37 pixel
			// height and 3 pixel margins, two hidden panels remove 37*2 + (3*2 + 3) + 20 = 103
			// pixels, and none hidden still removes 23.
			this.Size = new System.Drawing.Size(_initWidth, _initHeight);
			var hidePnlHeight = panel8.Height * _hiddenPanelCount + (panel8.Margin.Top * _hiddenPanelCount + panel8.Margin.Bottom) + 20;

			this.Size = new System.Drawing.Size(Width, Height - hidePnlHeight);


			// Test, ob Schreibrecht besteht
			string peFile = "ath_order.dex";
			// If the order file can't be written and key3 contains a backslash, editing and OK are
			// disabled with a message; otherwise the message is cleared.
			Main.cpl_file_find(peFile, ref peFile);
			var wrtEnabled = Main.fileWriteEnabled(peFile);
			if (!wrtEnabled && key3.Contains("\\"))
			{
				bravatecErrorMsg1.Visible = true;
				bravatecErrorMsg1.Text = Main.msgGet("ATH_CS_OBJ_009", "keine Schreibrechte");
				this.orderTb.Enabled = false;
				this.btn_OK.Enabled = false;

			}
			else
			{
				bravatecErrorMsg1.ForeColor = System.Drawing.SystemColors.ControlText;
				bravatecErrorMsg1.Visible = false;
				bravatecErrorMsg1.Text = "";
				this.orderTb.Enabled = true;
				btn_OK.Enabled = true;
			}

			m_defaults_is_running = false;
		}
		/// <summary>
		/// Information abfragen und ggf. Mat-Nummer updaten
		/// </summary>
		/// <param name="data">Mat. Info</param>
		/// <param name="newItemNumber">Ergebnis Artikel-Nummer</param>
		/// <returns>false = Benutzer hat abgebrochen</returns>
		public static bool ShowDialog(DataItem data, out string newItemNumber)
		{

			// _gen is set in the initializer, after the constructor but before Load runs defaults,
			// so defaults sees the passed item.
			var dlg = new ObjOrderNewDlg() { _gen = data };
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				newItemNumber = dlg._ergOrder;
				return true;
			}
			newItemNumber = null;
			return false;
		}

	}
}
