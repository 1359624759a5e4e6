/*
 * These tests open the front-plus, front and stair dialogs on an entity made in the active
 * drawing. That entity carries a data record and is set as the pick-first selection. Entity
 * appends a point to model space in a committed transaction and then writes the record through
 * DtaFilePointer. Pick selects the entity, and Data reads the record back so a test can compare it
 * before and after the dialog. Each test sets a config MODE, then drives the form through
 * BarAndSheetDialogsTests.ShowAndPress: a callback runs while the form is open, then the named
 * button is pressed. Dispose clears the selection so the next test starts with nothing picked.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Cpl_Net;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace QuavaNor.Tests.DialogsFront
{
    // The dialogs that work on the object being edited, the one picked in the drawing: the front's
    // second dialog (FrontPlusDlg, "FRONT+") and the stair dialog. No job of AthCommands opens
    // them; they are opened as AthCommands opens its dialogs (new, ShowDialog, m_ret).
    public class EditedObjectDialogsTests : IDisposable
    {
        /// <summary>
        /// Runs once, before the class is first used. An existing CPL_DATA_DIR is kept; otherwise a
        /// new temp folder is named with a Guid in format N, which gives 32 hex digits and no
        /// dashes, so each run gets its own folder.
        /// </summary>
        static EditedObjectDialogsTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.EditedObjectDialogs." + Guid.NewGuid().ToString("N")));
        }

        // nothing stays picked for the tests after these
        public void Dispose() => Application.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new ObjectId[0]);

        /// <summary>An entity of the drawing carrying the data.</summary>
        internal static Ename Entity(DataItem data)
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            ObjectId id;
            using (Transaction t = db.TransactionManager.StartTransaction())
            {
                // The block table is only read to find model space; model space is opened for
                // write because AppendEntity needs it.
                BlockTableRecord ms = (BlockTableRecord)t.GetObject(((BlockTable)t.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                DBPoint p = new DBPoint();
                id = ms.AppendEntity(p);
                // The new point is registered with the transaction and committed before the record
                // is written, so the id names a real database object.
                t.AddNewlyCreatedDBObject(p, true);
                t.Commit();
            }
            Ename e = new Ename(id);
            // The record is written through a read-write pointer on the new entity, and the
            // pointer is closed by ref once the data is set.
            DtaFilePointer fp = DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kReadWrite, e);
            fp.set(null, data);
            DtaFilePointer.close(ref fp);
            return e;
        }

        /// <summary>The entity picked in the drawing (the pick-first selection), as the user does before editing it.</summary>
        internal static Ename Pick(Ename e)
        {
            // Makes this one entity the implied (pick-first) selection, so a dialog that looks for
            // the picked object finds it.
            Application.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new[] { e.ToObjectId() });
            return e;
        }

        /// <summary>
        /// Opens the entity's record read-only and returns the whole record, for assertions after a
        /// dialog has closed.
        /// </summary>
        internal static DataItem Data(Ename e) => DtaFilePointer.open(DtaType.OBJ, DtaFilePointer.kRead, e).get();

        // a front of one bay, 2000 x 2500, with head and sill
        private static Ename Front()
        {
            DataItem d = new DataItem();
            d.set(new object[] { "", "TYPE" }, "FRONT");
            d.set(new object[] { "", "LABEL" }, "F1");
            d.set(new object[] { "ROUGH", "WIDTH" }, 2000.0);
            d.set(new object[] { "ROUGH", "HEIGHT" }, 2500.0);
            d.set(new object[] { "MULLION", "OUT", "WIDTH" }, 50.0);
            // This single mullion spacing, 1950, is the value FrontDlg's spacing grid is later
            // expected to show as its only row.
            d.set(new object[] { "MULLION", "INT", "DIST", 0 }, 1950.0);
            d.set(new object[] { "TRANSOM", "INT", "DIST", 0 }, 2450.0);
            d.set(new object[] { "TRANSOM", "SILL", "NBR" }, 1);
            d.set(new object[] { "TRANSOM", "SILL", "WIDTH" }, 50.0);
            d.set(new object[] { "TRANSOM", "HEAD", "NBR" }, 1);
            d.set(new object[] { "TRANSOM", "HEAD", "WIDTH" }, 50.0);
            // Picked as well as created, so the dialogs opened next work on this front.
            return Pick(Entity(d));
        }

        /// <summary>
        /// A new dialog is built for each call. The callback runs while the form is up, then the
        /// named button is pressed. The tests expect m_ret to be 1 after OK and 0 after Cancel.
        /// </summary>
        private static int FrontPlusDial(string button, Action<Form> edit)
        {
            FrontPlusDlg dlg = new FrontPlusDlg();
            BarAndSheetDialogsTests.ShowAndPress(dlg, button, edit);
            return dlg.m_ret;
        }

        [Fact]
        public void FrontPlus_opens_on_the_picked_front_and_OK_keeps_the_bar_chosen_for_its_outer_mullions()
        {
            // The dialog's MODE is set to MULLION in the configuration before it is created.
            Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "MULLION");
            DataItem barData = new DataItem();
            barData.set(new object[] { "", "TYPE" }, "BAR");
            // The bar is a separate, unpicked entity. It is stored in the configuration below as
            // the last bar object offered to a mullion.
            Ename bar = Entity(barData);
            // the bar offered when a mullion type gets one
            Main.cfgSet(new object[] { "*FRONT*", "LAST_OBJ", "BAR" }, bar);
            Ename front = Front();
            string label = null;
            Assert.Equal(1, FrontPlusDial("btn_OK", f =>
            {
                label = BarAndSheetDialogsTests.Find<Label>(f, "objLabelLbl").Text;
                // Ticking the bar checkbox before OK is what should make the dialog store the
                // offered bar under MULLION OUT BAR OBJ.
                BarAndSheetDialogsTests.Find<CheckBox>(f, "isBarMullionTabChk").Checked = true;
            }));
            Assert.Equal("F1", label);
            Ename kept = new Ename();
            Assert.True(Data(front).get(new object[] { "MULLION", "OUT", "BAR", "OBJ" }, ref kept));
            // The test compares the e0 values of the two Enames rather than the Ename objects
            // themselves.
            Assert.Equal(bar.e0, kept.e0);
        }

        [Fact]
        public void FrontPlus_Cancel_after_going_through_its_tabs_leaves_the_front_as_it_was()
        {
            Main.cfgSet(new object[] { "*FRONT*", "MODE" }, "MULLION");
            Ename front = Front();
            // ToString of the whole record is the snapshot, so a change under any key makes the
            // later comparison fail.
            string before = Data(front).ToString();
            Assert.Equal(0, FrontPlusDial("btn_Cancel", f =>
            {
                TabControl tabs = BarAndSheetDialogsTests.Find<TabControl>(f, "TabCtrl");
                // Each tab is selected in turn so that the selection handling of every page runs;
                // Cancel must then leave no trace of it.
                for (int i = 0; i < tabs.TabCount; i++) tabs.SelectedIndex = i;
            }));
            Assert.Equal(before, Data(front).ToString());
        }

        // FrontPlusDlg's front button (m_ret 2) goes on to FrontDlg on the same front: its mullion
        // page lists the front's bays with their spacing.
        [Fact]
        public void FrontDlg_lists_the_picked_fronts_bay_spacing_on_its_mullion_page()
        {
            Front();
            // the spacing section open
            Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, "DIST");
            // FrontDlg is created directly on the picked front, as the front button of
            // FrontPlusDlg would lead on to it.
            FrontDlg dlg = new FrontDlg();
            string[] row = null;
            try
            {
                BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_Cancel", f =>
                {
                    BarAndSheetDialogsTests.Find<TabControl>(f, "TabCtrl").SelectedTab = BarAndSheetDialogsTests.Find<TabPage>(f, "tab_mullion");
                    DataGridView dist = BarAndSheetDialogsTests.Find<DataGridView>(f, "dgv_dist_lst_dist");
                    // The row count and the first row's first two cells are read. The
                    // null-conditional operator gives null for an empty cell instead of throwing.
                    row = new[] { dist.RowCount.ToString(), dist.Rows[0].Cells[0].Value?.ToString(), dist.Rows[0].Cells[1].Value?.ToString() };
                });
            }
            finally { Main.cfgSet(new object[] { "*FRONT*", "MULLION", "MODE" }, null); }
            // The expected row is: one row, index 1, and the spacing 1950 formatted with two
            // decimals.
            Assert.Equal(new[] { "1", "1", "1950.00" }, row);
        }

        // The admin page's reset empties the stair's record and builds its flight anew from the
        // stair's own defaults.
        [Fact]
        public void Reset_on_the_admin_page_rebuilds_the_picked_stairs_flight_from_its_defaults()
        {
            DataItem d = new DataItem();
            d.set(new object[] { "", "TYPE" }, "STAIR");
            d.set(new object[] { "", "LABEL" }, "T1");
            // The default course height (3000) differs from the stored flight height (2000). A
            // height of 3000 after the reset therefore shows that the flight was rebuilt from the
            // defaults.
            d.set(new object[] { "DEFAULT", "COURSE", "HEIGHT" }, 3000.0);
            d.set(new object[] { "C", 0, "HEIGHT" }, 2000.0);
            Ename stair = Pick(Entity(d));
            Main.cfgSet(new object[] { "*STAIR*", "MODE" }, "ADMIN");

            StairDlg dlg = new StairDlg();
            string shown = null;
            BarAndSheetDialogsTests.ShowAndPress(dlg, "btn_OK", f =>
            {
                shown = BarAndSheetDialogsTests.Find<Label>(f, "obj_label_lbl").Text;
                // Reset is clicked while the form is open; ShowAndPress then presses OK.
                BarAndSheetDialogsTests.Find<Button>(f, "reset_btn").PerformClick();
            });
            Assert.Equal(1, dlg.m_ret);
            Assert.Equal("T1", shown);
            DataItem after = Data(stair);
            string label = null;
            double height = 0;
            // The return value of get is not checked, because a missing label and an empty one
            // both pass the next assertion.
            after.get(new object[] { "", "LABEL" }, ref label);
            Assert.True(string.IsNullOrEmpty(label));
            Assert.True(after.get(new object[] { "C", 0, "HEIGHT" }, ref height));
            Assert.Equal(3000.0, height);
        }
    }
}
