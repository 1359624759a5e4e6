/*
 * Sets up the stair dialog's starting state: opens the data file of the object chosen by editObj,
 * picks a view from the configured mode, settles the active number, then shows the image and
 * object label.
 */
using System.Windows.Forms;
using Cpl_Net;

using QuavaNorSharp.Basics;
using Ath_Net;


namespace QuavaNorSharp.Dialoge
{
	public partial class StairDlg : QuavaNorSharp.Basics.CplForm
	{
		// obj_label_lbl is declared with the other controls in StairDlg.cs.

		private void ath_stair_defaults0()
		{
			#region Attributes

			// Stays true until the end of the method, which marks that defaults are being loaded.
			m_defaults_is_running = true;

			Ename obj_ = new Ename();
			DtaFilePointer dta_fp = new DtaFilePointer();
			if (Cpl_Net.Main.editObj(ref obj_, "STAIR"))
			{
				dta_fp = DtaFilePointer.open(DtaType.Free, DtaFilePointer.kReadWrite, obj_, null);
			}

			string mode_s = "";
			Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "MODE" }, ref mode_s);

			string view_s = "";
			bool v = false;
			if (mode_s == "COURSE" || mode_s == "PLATFORM" || mode_s == "OUTPUT" || mode_s == "ADMIN")
			{
				v = Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "VIEW" }, ref view_s);
			}
			else
			{
				v = Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "CS_VIEW" }, ref view_s);
			}
			if (!v)
			{
				// Fallback when no view is stored: mode COURSE gives "0", while an empty or other
				// mode gives "CS".
				view_s = (mode_s == "COURSE" || mode_s == "PLATFORM" || mode_s == "OUTPUT" || mode_s == "ADMIN") ? "0" : "CS";
			}

			object[] VK_0 = new object[0];
			dta_fp.dir("C", ref VK_0);
			// Uses the first entry of the C directory, or 0 if there is none; a stored ACT setting
			// may replace it before it is written back.
			int act_n = (VK_0.Length != 0) ? ((int)VK_0[0]) : 0;

			Cpl_Net.Main.cfgGet(new object[] { "*STAIR*", "ACT" }, ref act_n);

			Cpl_Net.Main.cfgSet(new object[] { "*STAIR*", "ACT" }, act_n);

			ath_stair_view_image(view_s);

			obj_label_lbl.Text = Cpl_Net.Main.lobjLabel(obj_, "-1");

			DtaFilePointer.close(ref dta_fp);

			m_defaults_is_running = false;

			#endregion
		}
	}
}
