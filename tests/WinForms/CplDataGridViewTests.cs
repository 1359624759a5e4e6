using Cpl_Net;
using QuavaNorSharp.Controls;
using Xunit;

namespace QuavaNor.Tests.WinForms
{
    public class CplDataGridViewTests
    {
        [Fact]
        public void Float_column_shows_display_units_and_gives_back_base_units()
        {
            // With no new-row placeholder, Rows.Count counts only the lines written.
            using (var dgv = new CplDataGridView { AllowUserToAddRows = false })
            {
                var prop = new CplColumnProp
                {
                    type = CplDataGridView.DataType.kFloat,
                    prec = 1,
                    baseUnits = lUnit.mm,
                    dispUnits = lUnit.CM,
                };
                dgv.InsertColumn("Name", 70, CplDataGridView.ColumnType.kTextbox, null, new CplColumnProp());
                // The asserted MinimumWidth of 120 comes from the third element of this array.
                dgv.InsertColumn("Länge", new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 50, 120 },
                    CplDataGridView.ColumnType.kTextbox, null, prop);
                dgv.UpdateLine(2, "c", 250.0);
                dgv.UpdateLine(0, "a", 10.0);

                Assert.Equal(3, dgv.Rows.Count);
                // 250 mm shown in CM with prec 1 gives "25.0".
                Assert.Equal("25.0", dgv.Rows[2].Cells[1].Value);
                double val = 0;
                Assert.True(dgv.getVal(2, 1, ref val));
                Assert.Equal(250.0, val);
                // Row 1 was never written, so no value comes back.
                Assert.False(dgv.getVal(1, 1, ref val));

                // Keeps only the rows before index 1.
                dgv.RemoveLinesFrom(1);
                Assert.Equal(1, dgv.Rows.Count);
                Assert.Equal(120, dgv.Columns[1].MinimumWidth);
            }
        }
    }
}
