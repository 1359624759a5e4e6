using System;
using System.Collections.Generic;
using Cpl_Net;
using QuavaNorSharp.Basics;

namespace QuavaNorSharp.Dialoge
{
    /// <summary>
    /// Surfaces (SURFACE): lists the surface types kept in the drawing's SURFACE object, each
    /// under its key with its NAME. OK stores the chosen type's key under *SURFACE* BT, where the
    /// callers read it after menu; btSearch gives the name the next call opens on.
    /// </summary>
    public partial class SurfaceEditDlg : CplForm
    {
        private static string s_search = "";

        /// <summary>
        /// The surface type keys in the order of the list.
        /// </summary>
        private readonly List<string> _keys = new List<string>();

        public SurfaceEditDlg()
        {
            InitializeComponent();
            m_isInitialized = true;
        }

        /// <summary>
        /// The next dialog opens with this name as its search text (used once).
        /// </summary>
        public static void btSearch(string name)
        {
            s_search = name ?? "";
        }

        /// <summary>
        /// Shows the dialog; true when it was left with OK.
        /// </summary>
        public static bool menu()
        {
            using (SurfaceEditDlg dlg = new SurfaceEditDlg())
            {
                dlg.ShowDialog();
                return dlg.m_ret == 1;
            }
        }

        public override void DlgInit()
        {
            setFormText("CPL176", "Oberflaeche");
            m_helpTopic = "~_SURFACE";
            m_bez = "SURFACE";
            m_defaults_is_running = true;

            DataItem types = null;
            Ename surface = new Ename();
            if (Main.editObj(ref surface, "SURFACE"))
            {
                DtaFilePointer fp = DtaFilePointer.open(DtaType.kDTA_OBJECT, DtaFilePointer.kRead, surface);
                if (fp != null)
                {
                    types = fp.get();
                    DtaFilePointer.close(ref fp);
                }
            }

            object[] keys = new object[0];
            if (types != null)
                types.getKeyList(ref keys);
            foreach (object key in keys)
            {
                string name = key.ToString();
                types.get(new object[] { key, "NAME" }, ref name);
                _keys.Add(key.ToString());
                surfaceLb.Items.Add(name);
            }

            string bt = "";
            Main.cfgGet(new object[] { "*SURFACE*", "BT" }, ref bt);
            surfaceLb.SelectedIndex = _keys.IndexOf(bt);

            searchTb.Text = s_search;
            s_search = "";
            m_defaults_is_running = false;
            search();
        }

        /// <summary>
        /// Selects the first type whose name contains the search text; an empty text keeps the
        /// selection.
        /// </summary>
        private void search()
        {
            string text = searchTb.Text.Trim();
            if (text.Length == 0)
                return;
            for (int i = 0; i < surfaceLb.Items.Count; i++)
            {
                if (surfaceLb.Items[i].ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    surfaceLb.SelectedIndex = i;
                    return;
                }
            }
        }

        private void searchTb_TextChanged(object sender, EventArgs e)
        {
            if (m_defaults_is_running)
                return;
            search();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            int i = surfaceLb.SelectedIndex;
            Main.cfgSet(new object[] { "*SURFACE*", "BT" }, i >= 0 ? _keys[i] : "");
        }
    }
}
