using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Cpl_Net;
using NetBase.Model.General;
using NetBase.Model.General.Interfaces;
using NetBase.VMs;

namespace QuavaNorSharp.CPL.VMs
{
    /// <summary>
    /// One row of the cut class editor: a class's name and its label in the current language,
    /// both edited in place by the view's templates.
    /// </summary>
    public class CutClassItemVM : BaseVM
    {
        private string _Name;
        private string _Label;

        public CutClassItemVM(CutClass cut, string label, bool isContextClass)
        {
            Original = cut;
            _Name = cut.Name;
            _Label = label ?? string.Empty;
            IsContextClass = isContextClass;
        }

        /// <summary>The class this row was read from; null for a row added in the editor.</summary>
        public CutClass Original { get; }

        /// <summary>A class known only to the drawing (context), not to the library.</summary>
        public bool IsContextClass { get; }

        public string Name
        {
            get => _Name;
            set { if (_Name == value) return; _Name = value; NotifyPropertyChanged(nameof(Name)); }
        }

        public string Label
        {
            get => _Label;
            set { if (_Label == value) return; _Label = value; NotifyPropertyChanged(nameof(Label)); }
        }
    }

    /// <summary>
    /// The cut class editor (CutClassEditorView): lists the library's and the context's cut classes
    /// with their labels. OK builds the edited library (<see cref="CutClassLib"/>), which the caller
    /// writes to the configuration and the dex file, and hands back the chosen class.
    /// </summary>
    public class CutClassEditorVM : CommandVM
    {
        private CutClassItemVM _SelectedItem;

        public CutClassEditorVM(CutClassLibrary cutClasses, FileInfo dexFile, CutClass selectedCutClass = null)
        {
            CutClassLib = cutClasses;
            DexFile = dexFile;
            WindowTitle = Main.msgGet("ATH_MAT_CUT_001", "Zuschnittsklassen");
            string country = ApplicationSettingsVM.Instance.CountryCode;
            foreach (var cut in cutClasses.LibraryClasses.OrderBy(c => c.Name))
                Items.Add(new CutClassItemVM(cut, cutClasses.GetLabel(cut)?.GetLocalization(country), false));
            foreach (var cut in cutClasses.ContextClasses.OrderBy(c => c.Name))
                Items.Add(new CutClassItemVM(cut, cutClasses.GetLabel(cut)?.GetLocalization(country), true));
            _SelectedItem = Items.FirstOrDefault(i => i.Original == selectedCutClass);
        }

        /// <summary>The library being edited; after OK it holds the edited classes and labels.</summary>
        public CutClassLibrary CutClassLib { get; private set; }

        /// <summary>The dex file the library is saved to.</summary>
        public FileInfo DexFile { get; }

        public ObservableCollection<CutClassItemVM> Items { get; } = new ObservableCollection<CutClassItemVM>();

        /// <summary>The rows of the library's classes: the view's first list.</summary>
        public IList<CutClassItemVM> LibraryItems => Items.Where(i => !i.IsContextClass).ToList();

        /// <summary>The rows of the context's classes: the view's second list.</summary>
        public IList<CutClassItemVM> ContextItems => Items.Where(i => i.IsContextClass).ToList();

        public CutClassItemVM SelectedItem
        {
            get => _SelectedItem;
            set { if (_SelectedItem == value) return; _SelectedItem = value; NotifyPropertyChanged(nameof(SelectedItem)); }
        }

        /// <summary>The chosen class after OK (null when nothing is selected).</summary>
        public CutClass SelectedCutClass { get; private set; }

        /// <summary>Every row needs a name, and no name may stand twice.</summary>
        protected override bool CanApply()
        {
            if (Items.Any(i => string.IsNullOrWhiteSpace(i.Name))) return false;
            return Items.Select(i => i.Name.Trim()).Distinct().Count() == Items.Count;
        }

        /// <summary>
        /// Builds the edited library: each row's class (renamed rows as new classes) with its label
        /// set for the current language; classes whose rows were removed leave the library.
        /// </summary>
        protected override void OnApply()
        {
            string country = ApplicationSettingsVM.Instance.CountryCode;
            var lib = CutClassLibrary.InitFrom(new System.Collections.Generic.Dictionary<CutClass, ILabel>(),
                                               new System.Collections.Generic.Dictionary<CutClass, ILabel>());
            foreach (var item in Items)
            {
                string name = item.Name.Trim();
                var cut = item.IsContextClass ? lib.AddContextClass(name) : lib.AddLibraryClass(name);
                var label = item.Original != null && item.Original.Name == name && CutClassLib.GetLabel(item.Original) != null
                    ? new Label(CutClassLib.GetLabel(item.Original))
                    : new Label();
                label.SetLocalization(country, item.Label ?? string.Empty);
                lib.SetLabel(cut, label);
            }
            CutClassLib = lib;
            SelectedCutClass = SelectedItem == null ? null : lib.Get(SelectedItem.Name.Trim());
        }
    }
}
