/*
 * These tests check that FrontDlg opens, and they test its static helpers, which edit a front
 * record directly: adding and removing axes, equal spacing, changing a mullion width, and the
 * front calculation. Each helper test opens a DtaFilePointer on its own fixed Ename number, seeds
 * only the keys it needs, calls the static, reads the result back and closes the pointer.
 */
using System;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs;
using Xunit;

namespace QuavaNor.Tests.DialogsFront
{
    // The front dialog: it opens under Xvfb, and the statics other dialogs call on it.
    public class FrontDlgTests
    {
        [Fact]
        public void FrontDlg_opens_with_its_texts_and_Cancel_gives_0()
        {
            using (FrontDlg dlg = new FrontDlg())
            {
                string tabText = null;
                BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_Cancel", f => tabText = BarAndSheetDialogsTests.Find<System.Windows.Forms.TabPage>(f, "tab_main").Text);
                Assert.Equal(0, dlg.m_ret);
                Assert.Equal("Fassade", tabText);
            }
        }

        [Fact]
        public void An_axis_added_halves_its_spacing_and_a_removed_one_joins_two()
        {
            Ename e = new Ename(0x6439000101);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            // The DIST list is cleared first, so entries left from an earlier run on the same
            // Ename cannot change the indices.
            fp.set(new object[] { "MULLION", "INT", "DIST" }, null);
            fp.set(new object[] { "MULLION", "INT", "DIST", 0 }, 1000.0);
            fp.set(new object[] { "MULLION", "INT", "DIST", 1 }, 2000.0);

            // Trace: the spacings are 1000 and 2000. Adding an axis at index 1 splits the 2000
            // into two spacings of 1000, so index 2 becomes 1000.
            Assert.True(FrontDlg.cpl_front_axis_add(fp, "MULLION", "DIST", 1));
            // Spacings are read through cpl_front_dist_to_mode in DIST mode, which gives a list
            // indexed by field.
            DataItem dist = FrontDlg.cpl_front_dist_to_mode(fp, "MULLION", "DIST");
            double d = 0.0;
            Assert.True(dist.get(2, ref d));
            Assert.Equal(1000.0, d);

            // Removing axis 0 joins the first two spacings, 1000 + 1000 = 2000, which leaves 2000
            // and 1000, so index 2 no longer exists.
            Assert.True(FrontDlg.cpl_front_axis_rem(fp, "MULLION", 0));
            dist = FrontDlg.cpl_front_dist_to_mode(fp, "MULLION", "DIST");
            Assert.True(dist.get(0, ref d));
            Assert.Equal(2000.0, d);
            Assert.False(dist.get(2, ref d));
            DtaFilePointer.close(ref fp);
        }

        [Fact]
        public void Equal_transom_fields_over_a_fixed_sill_without_a_stored_inset_put_the_transom_midway()
        {
            Ename e = new Ename(0x6439000102);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "ROUGH", "HEIGHT" }, 2050.0);
            fp.set(new object[] { "TRANSOM", "SILL", "NBR" }, 1);
            fp.set(new object[] { "TRANSOM", "SILL", "WIDTH" }, 50.0);
            fp.set(new object[] { "TRANSOM", "INT", "NBR" }, 1);
            fp.set(new object[] { "TRANSOM", "INT", "DIST", 0 }, 1000.0);

            // Sill axis at 25, head at 2050: the transom goes to 1037.5.
            FrontDlg.cpl_front_axis_equal(fp, "TRANSOM", "DIST", 0);
            double d = 0.0;
            // 1037.5 is (25 + 2050) / 2. The sill axis lies at half the sill width of 50, and the
            // head lies at the rough height.
            Assert.True(fp.get(new object[] { "TRANSOM", "INT", "DIST", 0 }, ref d));
            Assert.Equal(1037.5, d);
            DtaFilePointer.close(ref fp);
        }

        [Fact]
        public void A_wider_mullion_between_two_locked_fields_takes_the_width_from_the_next_free_field()
        {
            Ename e = new Ename(0x6439000103);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "MULLION", "INT", "NBR" }, 4);
            for (int i = 0; i < 5; i++)
                fp.set(new object[] { "MULLION", "INT", "DIST", i }, 1000.0);
            // The LOCK DLO list names fields 0 and 1 as locked.
            fp.set(new object[] { "MULLION", "LOCK", "DLO" }, new double[] { 0, 1 });

            // Trace: the mullion at axis 1 widens from 50 to 70, 20 more. The locked fields 0 and
            // 1 keep their clear width, so their spacings grow by 10 each. Field 2, the next free
            // one, gives up the 20 and becomes 980. Fields 3 and 4 keep 1000.
            FrontDlg.cpl_front_axis_width(fp, "MULLION", 1, 50.0, 70.0);
            double[] d = new double[5];
            for (int i = 0; i < 5; i++)
                Assert.True(fp.get(new object[] { "MULLION", "INT", "DIST", i }, ref d[i]));
            Assert.Equal(new[] { 1010.0, 1010.0, 980.0, 1000.0, 1000.0 }, d);
            DtaFilePointer.close(ref fp);
        }

        // A side receptor no wider than its deduction is closed by its inner line and keeps no
        // hidden line; the front is still calculated.
        [Fact]
        public void A_left_receptor_no_wider_than_its_deduction_is_calculated()
        {
            Ename e = new Ename(0x6439000104);
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            fp.set(new object[] { "ROUGH", "WIDTH" }, 2000.0);
            fp.set(new object[] { "ROUGH", "HEIGHT" }, 2500.0);
            fp.set(new object[] { "MULLION", "OUT", "WIDTH" }, 50.0);
            fp.set(new object[] { "MULLION", "INT", "DIST", 0 }, 1950.0);
            fp.set(new object[] { "TRANSOM", "INT", "DIST", 0 }, 2450.0);
            fp.set(new object[] { "RECEPTOR", "LEFT", "NBR" }, 1);
            fp.set(new object[] { "RECEPTOR", "LEFT", "WIDTH" }, 20.0);
            fp.set(new object[] { "RECEPTOR", "LEFT", "DEDUCTION" }, 20.0);

            // cpl_front_calc writes its results to the configuration under *FRONT_CALC*, where
            // they are read back after the pointer is closed.
            FrontDlg.cpl_front_calc(fp);
            DtaFilePointer.close(ref fp);
            DataItem left = Main.cfgGet(new object[] { "*FRONT_CALC*", "RECEPTOR", "LEFT" });
            Assert.NotNull(left.get("VLL"));
            double width = 0.0;
            // The receptor width of 20 equals its deduction, which is the boundary case this test
            // covers.
            Assert.True(left.get("WIDTH", ref width));
            Assert.Equal(20.0, width);
        }
    }
}
