using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs8;
using Xunit;

namespace QuavaNor.Tests.Dialogs9
{
    // Each job that opens one of these dialogs, done as the program's method does it: the dialog
    // runs modal under Xvfb, a handler edits controls and presses a button, and the test checks
    // what the method returns or leaves in the configuration.
    public class Dialogs9Tests
    {
        static Dialogs9Tests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.Dialogs9." + Guid.NewGuid().ToString("N")));
        }

        private static T Find<T>(Form f, string name) where T : Control => Dialogs8Tests.Find<T>(f, name);

        private static IDisposable PressWhenOpen<T>(string button, Action<Form> edit = null) where T : Form => Dialogs8Tests.PressWhenOpen<T>(button, edit);

        private static T Cfg<T>(T fallback, params object[] path)
        {
            Main.cfgGet(path, ref fallback);
            return fallback;
        }

        // ath_logi_elem_label_bar_menu: menu() copies the element's stored order into the
        // attribute, shows the dialog and writes the attribute's order to the element only on OK.
        [Fact]
        public void LogiElemLabelBar_menu_writes_the_order_to_the_element_only_on_OK()
        {
            Ename e = new Ename(0x6439000001);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "DIMENSION", "LABEL", "BAR", "LDR", "DIR" }, "V");
            DtaFilePointer.close(ref fp);
            AttributeMgr a = new AttributeMgr("LOGI_ELEM");
            a.att_set("ORIG", e);
            a.att_set("LABEL_BAR\\ORDER", new[] { "P1", "P2" });
            Func<string, int> menu = button =>
            {
                using (LogiElemLabelBarDlg dlg = new LogiElemLabelBarDlg())
                using (PressWhenOpen<LogiElemLabelBarDlg>(button))
                {
                    dlg.menu();
                    return dlg.m_ret;
                }
            };
            string[] order = null;

            Assert.Equal(0, menu("btn_Cancel"));
            fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kRead, e);
            Assert.False(fp.get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, ref order));

            Assert.Equal(1, menu("btn_OK"));
            fp = DtaFilePointer.open(DtaType.LOGI_ELEM_LST, DtaFilePointer.kRead, e);
            Assert.True(fp.get(new object[] { "DIMENSION", "LABEL", "BAR", "ORDER" }, ref order));
            Assert.Equal(new[] { "P1", "P2" }, order);
        }
    }
}
