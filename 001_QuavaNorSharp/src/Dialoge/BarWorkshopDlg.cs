using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// The workshop-drawing helpers of the bar workshop dialog that the other dialogs call
    /// (BgrWorkshopDlg for bar groups, the label dialogs): the drawing templates offered, the
    /// drawings made, the preview of a label symbol.
    /// </summary>
    public class BarWorkshopDlg
    {
        /// <summary>
        /// The workshop drawing templates of the application: every "prefix*.dwt" in its local and
        /// its group data folder, keyed by file name without extension, with the full path as
        /// value. A name found in the local folder is not taken again from the group folder. Empty
        /// where there are none.
        /// </summary>
        public static DataItem peldetro_bar_work_form_lst(string app, string prefix)
        {
            DataItem forms = new DataItem();
            foreach (string key in new string[] { "DataLocal", "DataGroup" })
            {
                string dir = Main.regRead(app, key);
                if (dir.Length == 0)
                    continue;

                string[] names = new string[0];
                if (!Main.fileDir(ref names, Path.Combine(dir, prefix + "*.dwt"), 0))
                    continue;

                foreach (string name in names)
                {
                    string form = Path.GetFileNameWithoutExtension(name);
                    if (forms.get(form) == null)
                        forms.set(form, Path.Combine(dir, name));
                }
            }
            return forms;
        }

        /// <summary>
        /// Shows the workshop drawings made so far: the files "prefix*.dwg" in the drawing folder.
        /// </summary>
        public static void peldetro_bar_workshop_files(string path, string prefix)
        {
            string[] names = new string[0];
            string text;
            if (path.Length > 0 && Main.fileDir(ref names, Path.Combine(path, prefix + "*.dwg"), 0))
                text = path + "\n\n" + string.Join("\n", names);
            else
                text = Main.msgGet("", "Keine Zeichnungen vorhanden") + "\n" + Path.Combine(path, prefix + "*.dwg");

            MessageBox.Show(text, Main.MsgBoxTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lets the user pick a label symbol in the slide dialog: the symbols of
        /// ath.dim_pos_sym_lst(bit, use) (the panel workshop's for "PANEL"), pos preselected.
        /// Gives the index chosen (*DL_SLD* N, which the dialog keeps) on OK, pos on Cancel.
        /// </summary>
        public static int ath_dim_pos_sld_sel(string title, string source, int bit, string use, int pos, string hlp)
        {
            DlSlide9Dlg dlg = new DlSlide9Dlg(title, source, bit, use, pos, hlp);
            dlg.ShowDialog();
            if (dlg.m_ret != 1)
                return pos;

            int n = pos;
            Main.cfgGet(new object[] { "*DL_SLD*", "N" }, ref n);
            return n;
        }

        /// <summary>
        /// Draws the label (leader) as its settings give it into the image: filter holds the
        /// label's settings (texts, frame, vertices), ldr the drawing parameters (colour mode,
        /// rows, scale).
        /// </summary>
        public static void ldr_image(CplDisplayImage dp, DataItem filter, DataItem ldr)
        {
            dp.gdx().AddDisplayList(Main.gdx_image_obj(filter, ldr));
        }
    }
}
