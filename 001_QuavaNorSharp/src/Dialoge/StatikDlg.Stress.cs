/*
 * Sets up the five columns of the result page's stress grid and their alignment: name, present
 * value, allowed value, utilisation text and utilisation icon. One CplColumnProp is reused for
 * every column, so each InsertColumn takes whatever type, flag and precision were last set on it.
 * The column indices used for alignment follow this insertion order.
 */
using Cpl_Net;
using QuavaNorSharp.Basics;
using QuavaNorSharp.Controls;

namespace QuavaNorSharp.Dialoge
{
    public partial class StatikDlg : CplForm
    {
        /// <summary>
        /// Builds the stress table of the result page like the profile value table: the row's name
        /// (the stress with its unit, and in buckling mode the force), the present and the allowed
        /// value, the utilisation and its icon. ComputeStatik fills the rows.
        /// </summary>
        private void dlg_init_stress()
        {
            // Shared by all five InsertColumn calls; any field not set again before a call carries
            // over from the previous column.
            CplColumnProp cp = new CplColumnProp();
            cplDataGridView_Stress.Clear();

            cp.type = CplDataGridView.DataType.kString; cp.flag = 8;
            cp.prec = 3;
            cplDataGridView_Stress.InsertColumn(Main.msgGet("ATH_FS_STATIK_052", "Sigma"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            cp.type = CplDataGridView.DataType.kFloat; cp.flag = 8;
            cp.prec = 2;
            cplDataGridView_Stress.InsertColumn(Main.msgGet("ATH_FS_STATIK_166", "Vorhanden"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);
            // Inserted with the same kFloat type and precision 2 that were set for the
            // present-value column.
            cplDataGridView_Stress.InsertColumn(Main.msgGet("ATH_FS_STATIK_159", "Zulässig "), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);

            // Only the type and flag are set again here, so the utilisation column keeps precision
            // 2 from the float columns.
            cp.type = CplDataGridView.DataType.kString; cp.flag = 8;
            cplDataGridView_Stress.InsertColumn(Main.msgGet("ATH_FS_STATIK_167", "Auslastung"), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 40, 20 }, CplDataGridView.ColumnType.kTextbox, null, cp);
            cp.type = CplDataGridView.DataType.kImage; cp.flag = 8;
            // The icon column passes 20 where the text columns pass 40 as the second size value.
            cplDataGridView_Stress.InsertColumn(Main.msgGet("ATH_FS_STATIK_168", ""), new object[] { System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill, 20, 20 }, CplDataGridView.ColumnType.kImage, null, cp);

            // Indices 0 to 4 are the columns in insertion order: the name and icon columns are
            // centred, and the three value columns are right-aligned.
            cplDataGridView_Stress.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            cplDataGridView_Stress.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Stress.Columns[2].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Stress.Columns[3].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            cplDataGridView_Stress.Columns[4].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // The bound 5 is the number of columns inserted above and must change with it.
            for (int i = 0; i < 5; i++)
                cplDataGridView_Stress.Columns[i].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

            // As in the other result tables, a selected row looks like any other row.
            cplDataGridView_Stress.DefaultCellStyle.SelectionBackColor = cplDataGridView_Stress.DefaultCellStyle.BackColor;
            cplDataGridView_Stress.DefaultCellStyle.SelectionForeColor = cplDataGridView_Stress.DefaultCellStyle.ForeColor;
        }
    }
}
