using System.Windows.Input;
using Cpl_Net;
using NetBase.VMs;

namespace QuavaNorSharp.VMs
{
    /// <summary>
    /// The sheet cut dialog (CSheetView): the sheet object's name, folder, label and article,
    /// kept in the configuration under *CSHEET*. OK ("Einfügen") writes them and closes with 1;
    /// the other buttons close with their own code so the caller runs that step and reopens the
    /// dialog: properties 2, object pick 3, restore 4, save 5. Reset clears the values here.
    /// </summary>
    public class CSheetVM : CommandVM
    {
        public const string CfgKey = "*CSHEET*";
        public const int RetSheetEdit = 2, RetObjectGet = 3, RetRestore = 4, RetSave = 5;

        private string _Name = "";
        private string _Folder = "";
        private string _Label = "";
        private string _Order = "";
        private ICommand _CmdSheetEdit, _CmdObjectGet, _CmdRestore, _CmdSave, _CmdReset;

        public CSheetVM() : base(null)
        {
            HelpTopic = "~_CSHEET";
            WindowTitle = Main.msgGet("ATH_DCL_BLCH_166", "Blechschnitt");
            Main.cfgGet(new object[] { CfgKey, "NAME" }, ref _Name);
            Main.cfgGet(new object[] { CfgKey, "FOLDER" }, ref _Folder);
            Main.cfgGet(new object[] { CfgKey, "LABEL" }, ref _Label);
            Main.cfgGet(new object[] { CfgKey, "ORDER" }, ref _Order);
        }

        public string Name { get => _Name; set { _Name = value; NotifyPropertyChanged(nameof(Name)); } }
        public string Folder { get => _Folder; set { _Folder = value; NotifyPropertyChanged(nameof(Folder)); } }
        public string Label { get => _Label; set { _Label = value; NotifyPropertyChanged(nameof(Label)); } }
        public string Order { get => _Order; set { _Order = value; NotifyPropertyChanged(nameof(Order)); } }

        public ICommand CmdSheetEdit => _CmdSheetEdit ??= new RelayCommand(o => Close(RetSheetEdit));
        public ICommand CmdObjectGet => _CmdObjectGet ??= new RelayCommand(o => Close(RetObjectGet));
        public ICommand CmdRestore => _CmdRestore ??= new RelayCommand(o => Close(RetRestore));
        public ICommand CmdSave => _CmdSave ??= new RelayCommand(o => Close(RetSave), o => !string.IsNullOrWhiteSpace(Name));
        public ICommand CmdReset => _CmdReset ??= new RelayCommand(o => { Name = ""; Folder = ""; Label = ""; Order = ""; });

        /// <summary>The values are kept for the step the caller runs, then the dialog closes with the code.</summary>
        private void Close(int code)
        {
            OnApply();
            CompleteAction?.Invoke(code);
        }

        protected override bool CanApply() => true;

        protected override void OnApply()
        {
            Main.cfgSet(new object[] { CfgKey, "NAME" }, Name ?? "");
            Main.cfgSet(new object[] { CfgKey, "FOLDER" }, Folder ?? "");
            Main.cfgSet(new object[] { CfgKey, "LABEL" }, Label ?? "");
            Main.cfgSet(new object[] { CfgKey, "ORDER" }, Order ?? "");
        }
    }
}
