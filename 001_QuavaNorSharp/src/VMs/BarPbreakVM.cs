using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// The bar break dialog (BarPbreakView): where a bar is broken (cut class, distances, gap) and
    /// how the pieces are joined (assembly, bar assembly, length, connector machinings). The values
    /// live in the configuration under *BAR_PBREAK*; OK writes them back, Cancel leaves them.
    /// "Object &gt;" closes the dialog with 2 so the caller picks a bar in the drawing.
    /// </summary>
    public class BarPbreakVM : CommandVM
    {
        public const string CfgKey = "*BAR_PBREAK*";

        private string _CutClass = "";
        private string _Distances = "";
        private double _Gap;
        private string _Assembly = "";
        private string _BarAssembly = "";
        private double _Length;
        private string _ConnectorMachinings = "";
        private ICommand _CmdGetObject;

        public BarPbreakVM() : base(null)
        {
            HelpTopic = "~_BAR_PBREAK";
            WindowTitle = Main.msgGet("ATH_BAR_268", "Unterbrechnung");
            Main.cfgGet(new object[] { CfgKey, "CUT" }, ref _CutClass);
            Main.cfgGet(new object[] { CfgKey, "DIST" }, ref _Distances);
            Main.cfgGet(new object[] { CfgKey, "GAP" }, ref _Gap);
            Main.cfgGet(new object[] { CfgKey, "BGR" }, ref _Assembly);
            Main.cfgGet(new object[] { CfgKey, "BAR_BGR" }, ref _BarAssembly);
            Main.cfgGet(new object[] { CfgKey, "LEN" }, ref _Length);
            Main.cfgGet(new object[] { CfgKey, "WORK" }, ref _ConnectorMachinings);
        }

        /// <summary>The cut classes of the material manager, for the cut class choice.</summary>
        public IList<string> CutClasses
        {
            get
            {
                string[] cuts = { };
                new MatMgr().cutAll(ref cuts, false);
                return cuts.ToList();
            }
        }

        public string CutClass { get => _CutClass; set { _CutClass = value; NotifyPropertyChanged(nameof(CutClass)); } }

        /// <summary>The break distances along the bar, separated by blanks or semicolons.</summary>
        public string Distances { get => _Distances; set { _Distances = value; NotifyPropertyChanged(nameof(Distances)); } }

        public double Gap { get => _Gap; set { _Gap = value; NotifyPropertyChanged(nameof(Gap)); } }
        public string Assembly { get => _Assembly; set { _Assembly = value; NotifyPropertyChanged(nameof(Assembly)); } }
        public string BarAssembly { get => _BarAssembly; set { _BarAssembly = value; NotifyPropertyChanged(nameof(BarAssembly)); } }
        public double Length { get => _Length; set { _Length = value; NotifyPropertyChanged(nameof(Length)); } }
        public string ConnectorMachinings { get => _ConnectorMachinings; set { _ConnectorMachinings = value; NotifyPropertyChanged(nameof(ConnectorMachinings)); } }

        public ICommand CmdGetObject => _CmdGetObject ??= new RelayCommand(o => CompleteAction?.Invoke(2));

        /// <summary>The distances as numbers; null when one of them is no number.</summary>
        public double[] ParseDistances()
        {
            var parts = (Distances ?? "").Split(new[] { ' ', ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            var result = new double[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result[i]))
                    return null;
            return result;
        }

        /// <summary>The distances must be numbers, the gap and the length not negative.</summary>
        protected override bool CanApply() => ParseDistances() != null && Gap >= 0 && Length >= 0;

        protected override void OnApply()
        {
            Main.cfgSet(new object[] { CfgKey, "CUT" }, CutClass ?? "");
            Main.cfgSet(new object[] { CfgKey, "DIST" }, Distances ?? "");
            Main.cfgSet(new object[] { CfgKey, "GAP" }, Gap);
            Main.cfgSet(new object[] { CfgKey, "BGR" }, Assembly ?? "");
            Main.cfgSet(new object[] { CfgKey, "BAR_BGR" }, BarAssembly ?? "");
            Main.cfgSet(new object[] { CfgKey, "LEN" }, Length);
            Main.cfgSet(new object[] { CfgKey, "WORK" }, ConnectorMachinings ?? "");
        }
    }
}
