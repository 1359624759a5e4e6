using System;
using System.IO;
using System.Windows.Forms;
using QuavaNorSharp.Dialoge;
using Xunit;

namespace QuavaNor.Tests.WinForms
{
    // The dialogs run modal under Xvfb: the Shown handler reads the form and presses a button,
    // which ends ShowDialog.
    public class CplFormTests
    {
        private static T Find<T>(Form f, string name) where T : Control
        {
            // The search goes into nested containers. Index [0] throws if the name is missing.
            return (T)f.Controls.Find(name, true)[0];
        }

        private static void ShowAndPress(Form f, string button, Action<Form> check = null)
        {
            // ShowDialog blocks until the form closes, so the check runs from Shown while the form
            // is up, before the click ends the dialog.
            f.Shown += (s, e) =>
            {
                check?.Invoke(f);
                Find<Button>(f, button).PerformClick();
            };
            f.ShowDialog();
        }

        [Fact]
        public void FrontResetDlg_opens_with_its_texts_and_returns_the_choice_from_OK()
        {
            using (var dlg = new FrontResetDlg())
            {
                string title = null, ok = null, mode1 = null;
                // Preset to 99 so that the later 1 proves OK wrote the choice.
                dlg.m_ret = 99;
                ShowAndPress(dlg, "btn_OK", f =>
                {
                    title = f.Text;
                    ok = Find<Button>(f, "btn_OK").Text;
                    mode1 = Find<RadioButton>(f, "mode1").Text;
                });
                Assert.Equal("Fassadenelement", title);
                Assert.Equal("Ok", ok);
                Assert.Equal("Alles zurücksetzen", mode1);
                // mode1 is checked by default and maps to 1.
                Assert.Equal(1, dlg.m_ret);
            }
            using (var dlg = new FrontResetDlg())
            {
                ShowAndPress(dlg, "btn_OK", f => Find<RadioButton>(f, "mode2").Checked = true);
                // Checking mode2 before OK makes the result 2.
                Assert.Equal(2, dlg.m_ret);
            }
        }

        [Fact]
        public void PanelCsDimDlg_sets_its_control_texts_through_RSC_MAP()
        {
            // Messages loaded for three of its ids replace the designer texts; the others keep
            // the defaults given in RSC_MAP.
            string file = Path.GetTempFileName();
            // These keys cover 022, 023 and 027 only. No message is loaded for len_chk, so it
            // keeps its RSC_MAP default.
            File.WriteAllText(file, "ATH_PANEL_022=Dimension setup\nATH_PANEL_023=Horizontal EN\nATH_PANEL_027=Layers\n");
            Cpl_Net.Main.msgLoad(file, "QuavaNor.Tests.WinForms");
            // The file is deleted before the dialog exists, so the texts must already be held from
            // msgLoad.
            File.Delete(file);
            using (var dlg = new PanelCsDimDlg())
            {
                string gb1 = null, sn = null, len = null, title = null;
                ShowAndPress(dlg, "btn_OK", f =>
                {
                    title = f.Text;
                    gb1 = Find<GroupBox>(f, "gb1").Text;
                    sn = Find<CheckBox>(f, "sn_chk").Text;
                    len = Find<CheckBox>(f, "len_chk").Text;
                });
                Assert.Equal("Dimension setup", title);
                Assert.Equal("Horizontal EN", gb1);
                Assert.Equal("Layers", sn);
                Assert.Equal("Länge", len);
                Assert.Equal(1, dlg.m_ret);
            }
        }
    }
}
