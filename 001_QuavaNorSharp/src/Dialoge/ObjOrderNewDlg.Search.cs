namespace QuavaNorSharp.Dialoge
{
	using Cpl_Net;
	using PRIBEREN.ERPSystems;
	using QuavaNorSharp.ERP.Interfaces;
	using System;
	using System.Windows.Forms;

	public partial class ObjOrderNewDlg
	{
		/// <summary>
		/// Searches the ERP system for the search term; a found article's number goes into the
		/// number box, else the reason is shown.
		/// </summary>
		private void orderSearchBtn_Click(object sender, EventArgs e)
		{
			string errText = "";
			IERPSystem client = ERPFactory.GetClient(out errText);
			IArticelItem item = null;
			if (client != null && client.Connect(out errText))
			{
				item = client.FindItem(orderMaskTb.Text.Trim(), "");
				client.Disconnect();
			}
			if (item != null && !item.IsEmpty())
				orderTb.Text = item.Number;
			else
				MessageBox.Show(errText.Length > 0 ? errText : Main.msgGet("", "Kein Artikel gefunden"), Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
