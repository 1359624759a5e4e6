using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// One row of the height table: a height and the suffix written after it.
    /// </summary>
    public class DimKoteRow
    {
        public double Height { get; set; }
        public string Suffix { get; set; } = "";
    }

    /// <summary>
    /// The basic heights dialog (DimKoteBasicView): the table of heights (*DIM_EDIT* VAL) and their
    /// suffixes (*DIM_EDIT* SUFFIX) from the configuration. The view asks for the table through
    /// <see cref="cmdTableUpdate"/>; OK writes the rows back, sorted by height.
    /// </summary>
    public class DimKoteBasicVM : CommandVM
    {
        public const string CfgKey = "*DIM_EDIT*";

        /// <summary>Set by the first view: refreshes its table when the heights change.</summary>
        public static Action TableUpdateAction { get; set; }

        /// <summary>The view's table, handed over when the view is resized.</summary>
        public DataGrid _dg;

        public DimKoteBasicVM() : base(null)
        {
            HelpTopic = "~_DIM_KOTE";
            WindowTitle = Main.msgGet("ATH_DIM_KOTE_001", "Höhenkoten");
            double[] vals = new double[0];
            string[] suffixes = new string[0];
            Main.cfgGet(new object[] { CfgKey, "VAL" }, ref vals);
            Main.cfgGet(new object[] { CfgKey, "SUFFIX" }, ref suffixes);
            for (int i = 0; i < vals.Length; i++)
                Rows.Add(new DimKoteRow { Height = vals[i], Suffix = i < suffixes.Length ? suffixes[i] ?? "" : "" });
        }

        public ObservableCollection<DimKoteRow> Rows { get; } = new ObservableCollection<DimKoteRow>();

        /// <summary>Shows the rows in the view's table: heights in the first column, suffixes in the second.</summary>
        public void cmdTableUpdate(DataGrid dg)
        {
            _dg = dg;
            if (dg.Columns.Count > 1)
            {
                ((DataGridTextColumn)dg.Columns[0]).Binding = new Binding(nameof(DimKoteRow.Height));
                ((DataGridTextColumn)dg.Columns[1]).Binding = new Binding(nameof(DimKoteRow.Suffix));
            }
            dg.ItemsSource = Rows;
        }

        /// <summary>No height may stand twice.</summary>
        protected override bool CanApply() => Rows.Select(r => r.Height).Distinct().Count() == Rows.Count;

        protected override void OnApply()
        {
            var sorted = Rows.OrderBy(r => r.Height).ToList();
            Main.cfgSet(new object[] { CfgKey, "VAL" }, sorted.Select(r => r.Height).ToArray());
            Main.cfgSet(new object[] { CfgKey, "SUFFIX" }, sorted.Select(r => r.Suffix ?? "").ToArray());
        }
    }
}
