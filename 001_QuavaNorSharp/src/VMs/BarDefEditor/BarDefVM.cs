/*
 * Wraps a BarDef model for read-only display of its localized label, item number, supplier,
 * material and cut. The constructor subscribes to the model's PropertyChanged through the
 * weak-event manager. OnModelPropertyChanged then re-raises the matching view-model notification
 * so bound views refresh. Empty model values fall back: the label to the first main part's text,
 * and the material to a localized message.
 */
using NetBase.Model.Bar;
using NetBase.Model.Bar.Interfaces;
using Cpl_Net;
using NetBase.VMs;
using System;
using System.ComponentModel;
using System.Linq;
using NetBase.Model.General.Interfaces;

namespace QuavaNorSharp.VMs.BarDefEditor
{
    public class BarDefVM
        : BaseVM
    {
        public string SelectedLanguage { get; set; }
            = ApplicationSettingsVM.Instance.CountryCode;

        public BarDefVM(BarDef model)
        {
            Model = model;
            PropertyChangedEventManager.AddHandler(model, OnModelPropertyChanged, string.Empty);
        }
        /// <summary>
        /// The finalizer detaches the same handler, which was registered with an empty property
        /// name, meaning all properties.
        /// </summary>
        ~BarDefVM()
        {
            PropertyChangedEventManager.RemoveHandler(Model, OnModelPropertyChanged, string.Empty);
        }

        private void OnModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The model reports its label as "Label", while this class exposes it as
                // CurrentLabel, so the name is translated here. Other names pass through
                // unchanged. Changes not listed, such as Supplier, raise no notification.
                case "Label":
                    NotifyPropertyChanged(nameof(CurrentLabel));
                    break;
                case nameof(Material):
                    NotifyPropertyChanged(nameof(Material));
                    break;
                case nameof(ItemNumber):
                    NotifyPropertyChanged(nameof(ItemNumber));
                    break;
                case nameof(Cut):
                    NotifyPropertyChanged(nameof(Cut));
                    break;
            }
        }



        public BarDef Model { get; }
        public string? CurrentLabel
        {
            get
            {
                // When the model has no text for SelectedLanguage, the first main part's text is
                // used. With no main parts the result is an empty string rather than null.
                if (string.IsNullOrEmpty(Model.GetLocalization(SelectedLanguage)))
                    return Model.MainParts.FirstOrDefault()?.GetLocalization(SelectedLanguage)
                           ?? String.Empty;
                return Model.GetLocalization(SelectedLanguage);
            }
        }
        public string ItemNumber => Model.ItemNumber;
        public string Supplier => Model.Supplier;
        public bool HasSupplier => !string.IsNullOrEmpty(Supplier);
        public string Material
        {
            get
            {
                string material = Model.Material;
                return string.IsNullOrEmpty(material) ? (string)_MessageDifferent : material;
            }
        }
        public string Cut
        {
            get
            {
                // CutClass.None is shown as an empty string instead of its name.
                return Model.Cut == NetBase.Model.General.CutClass.None ? string.Empty : Model.Cut.Name;
            }
        }

        private static readonly Message _MessageDifferent = new("ATH_BAR_EDIT_STD_016", "unterschiedlich");
    }
}
