/*
 * Drives the table settings dialog through the kernel function ath_table_tabgen_dial, after
 * seeding a test subtype in the configuration. Each test writes the subtype, its columns under
 * *TABGEN* and the table's sequence and settings under *TABLE*. It then calls adsTableTabgenDial,
 * whose edit callback inspects or changes the dialog's controls before the named button is
 * pressed. The first test checks the sequence grid and the results of OK and Cancel. The second
 * types a scale, runs the box's validation and reads SCALE back from the configuration.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Cpl_Net;
using QuavaNorSharp.Controls;
using QuavaNorSharp.Dialoge;
using QuavaNor.Tests.Dialogs;
using Xunit;

namespace QuavaNor.Tests.DialogsStair
{
    // ath_table_tabgen_dial (AthCommands.adsTableTabgenDial): the table settings of the subtype
    // *TABGEN*/SUBTYPE, with the columns the kernel defines for it (*TABGEN*/<subtype>/COLUMNS).
    public class TableTabgenTests
    {
        /// <summary>
        /// Points CPL_DATA_DIR at a fresh GUID-named temp path only when the variable is unset or
        /// empty, so an existing value is kept; as a static constructor it runs before the tests
        /// touch Main.
        /// </summary>
        static TableTabgenTests()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("CPL_DATA_DIR")))
                Environment.SetEnvironmentVariable("CPL_DATA_DIR", Path.Combine(Path.GetTempPath(), "QuavaNor.Tests.DialogsStair." + Guid.NewGuid().ToString("N")));
        }

        // The function's values: T (RTT) for OK, nil (RTNIL) else.
        private static readonly Autodesk.AutoCAD.DatabaseServices.TypedValue RTT = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5021), RTNIL = new Autodesk.AutoCAD.DatabaseServices.TypedValue(5019);

        /// <summary>
        /// The watcher from PressWhenOpen is disposed when Call returns, so it is active for
        /// exactly the span of the kernel call; the call's value is returned unchanged for
        /// comparison with RTT or RTNIL.
        /// </summary>
        private static object adsTableTabgenDial(string button, Action<Form> edit)
        {
            using (BarAndSheetDialogsTests.PressWhenOpen<TableTabgenDlg>(button, edit))
                return QuavaNor.Tests.RalvoNorStart.AthJob.Call("ath_table_tabgen_dial");
        }

        [Fact]
        public void Table_tabgen_dial_lists_the_columns_of_the_subtype_and_gives_nil_on_Cancel()
        {
            Main.cfgSet(new object[] { "*TABGEN*", "SUBTYPE" }, "STAIR_TEST");
            Main.cfgSet(new object[] { "*TABGEN*", "SUBTYPES", "STAIR_TEST" }, "Treppen");
            // REQU = 1 makes Pos a required column, which the lock check below depends on; Laenge
            // gets no REQU.
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_TEST", "COLUMNS", 1, "STR" }, "Pos");
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_TEST", "COLUMNS", 1, "TYPE" }, "STRING");
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_TEST", "COLUMNS", 1, "REQU" }, 1);
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_TEST", "COLUMNS", 2, "STR" }, "Laenge");
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_TEST", "COLUMNS", 2, "TYPE" }, "FLOAT");
            // TABSEQU { 1, 2 } orders the grid rows, so row 0 is Pos and row 1 is Laenge, as the
            // row indexes below assume.
            Main.cfgSet(new object[] { "*TABLE*", "STAIR_TEST", "TABSEQU" }, new[] { 1, 2 });
            Main.cfgSet(new object[] { "*TABLE*", "STAIR_TEST", "TABGEN" }, 3);

            string name = null;
            bool posLocked = false, lengthSummable = false;
            Assert.Equal(RTT, adsTableTabgenDial("btn_OK", f =>
            {
                CplDataGridView sequ = BarAndSheetDialogsTests.Find<CplDataGridView>(f, "tabSequDgv");
                // Cell 1 holds the column's name, so reading "Laenge" from row 1 confirms that the
                // rows follow TABSEQU.
                name = (string)sequ.Rows[1].Cells[1].Value;
                posLocked = sequ.Rows[0].Cells[0] is DataGridViewDisableCheckBoxCell;
                // Cell 2 is the summing flag, editable only when the column can be summed.
                lengthSummable = !sequ.Rows[1].Cells[2].ReadOnly;
                // Closing validates only the focused box, as on Windows: Mono's validating of the
                // empty scale box would set the drawing's DIMSCALE to 0 for the tests after it.
                QuavaNor.Tests.Dialogs.LeaderAndPartDialogsTests.ValidateOnlyFocused(f, f.ActiveControl);
            }));
            Assert.Equal("Laenge", name);
            Assert.True(posLocked);        // a required column: its check box cannot be cleared
            Assert.True(lengthSummable);   // a FLOAT column can be summed

            // Reuses the configuration from the OK run; only the pressed button differs, and
            // Cancel must yield RTNIL.
            Assert.Equal(RTNIL, adsTableTabgenDial("btn_Cancel", f =>
                QuavaNor.Tests.Dialogs.LeaderAndPartDialogsTests.ValidateOnlyFocused(f, f.ActiveControl)));
        }

        // A scale typed into the scale box is the table's SCALE, and the box keeps it.
        [Fact]
        public void Table_tabgen_dial_keeps_the_scale_typed()
        {
            Main.cfgSet(new object[] { "*TABGEN*", "SUBTYPE" }, "STAIR_SCALE");
            Main.cfgSet(new object[] { "*TABGEN*", "SUBTYPES", "STAIR_SCALE" }, "Treppen");
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_SCALE", "COLUMNS", 1, "STR" }, "Pos");
            Main.cfgSet(new object[] { "*TABGEN*", "STAIR_SCALE", "COLUMNS", 1, "TYPE" }, "STRING");
            Main.cfgSet(new object[] { "*TABLE*", "STAIR_SCALE", "TABSEQU" }, new[] { 1 });
            Main.cfgSet(new object[] { "*TABLE*", "STAIR_SCALE", "TABGEN" }, 1);
            // SCALE starts at 1.0, so reading 2.0 afterwards can only come from the typed text.
            Main.cfgSet(new object[] { "*TABLE*", "STAIR_SCALE", "SCALE" }, 1.0);
            // Saved before the dialog so that the finally block restores DIMSCALE even when an
            // assertion inside fails.
            object dimscale = Main.acadGetVar("dimscale");

            string shown = null;
            try
            {
                Assert.Equal(RTT, adsTableTabgenDial("btn_OK", f =>
                {
                    cplTextBox tb = BarAndSheetDialogsTests.Find<cplTextBox>(f, "scaleTb");
                    tb.Text = "2";
                    // Assigning Text from code clears Modified in WinForms, so it is set again
                    // here to make the change look like user input.
                    tb.Modified = true;
                    // OnValidating is protected, so it is invoked by reflection to run the box's
                    // validation as leaving it would, with a CancelEventArgs that starts
                    // uncancelled.
                    typeof(Control).GetMethod("OnValidating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(tb, new object[] { new System.ComponentModel.CancelEventArgs() });
                    // Read after validation, so any reformatting of "2" by the box is what gets
                    // checked.
                    shown = tb.Text;
                    QuavaNor.Tests.Dialogs.LeaderAndPartDialogsTests.ValidateOnlyFocused(f, f.ActiveControl);
                }));
            }
            finally { Main.acadSetVar("DIMSCALE", dimscale); }
            double scale = 0;
            // If SCALE were missing, scale would stay 0 and the assertion would fail.
            Main.cfgGet(new object[] { "*TABLE*", "STAIR_SCALE", "SCALE" }, ref scale);
            Assert.Equal(2.0, scale);
            // Parsed with the invariant culture and compared as a number, so "2" and "2.0" both
            // pass.
            Assert.Equal(2.0, double.Parse(shown, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
