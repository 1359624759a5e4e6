using System;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs8;
using Xunit;

namespace QuavaNor.Tests.DialogsFront
{
    // The front dialog (issue 11): it opens under Xvfb, and the statics other dialogs call on it.
    public class FrontDlgTests
    {
        [Fact]
        public void FrontDlg_opens_with_its_texts_and_Cancel_gives_0()
        {
            using (FrontDlg dlg = new FrontDlg())
            {
                string tabText = null;
                Dialogs8Tests.ShowAndPress(dlg, "btn_Cancel", f => tabText = Dialogs8Tests.Find<System.Windows.Forms.TabPage>(f, "tab_main").Text);
                Assert.Equal(0, dlg.m_ret);
                Assert.Equal("Fassade", tabText);
            }
        }

        [Fact]
        public void An_axis_added_halves_its_spacing_and_a_removed_one_joins_two()
        {
            Ename e = new Ename(0x6439000101);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "MULLION", "INT", "DIST" }, null);
            fp.set(new object[] { "MULLION", "INT", "DIST", 0 }, 1000.0);
            fp.set(new object[] { "MULLION", "INT", "DIST", 1 }, 2000.0);

            Assert.True(FrontDlg.cpl_front_axis_add(fp, "MULLION", "DIST", 1));
            DataItem dist = FrontDlg.cpl_front_dist_to_mode(fp, "MULLION", "DIST");
            double d = 0.0;
            Assert.True(dist.get(2, ref d));
            Assert.Equal(1000.0, d);

            Assert.True(FrontDlg.cpl_front_axis_rem(fp, "MULLION", 0));
            dist = FrontDlg.cpl_front_dist_to_mode(fp, "MULLION", "DIST");
            Assert.True(dist.get(0, ref d));
            Assert.Equal(2000.0, d);
            Assert.False(dist.get(2, ref d));
            DtaFilePointer.close(ref fp);
        }
    }
}
