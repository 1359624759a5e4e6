using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using QuavaNorSharp.Models.BimExport;
using NetBase.VMs;
using NetBase.VMs.BIMExport;

namespace QuavaNorSharp.VMs.BIMExport
{
    /// <summary>
    /// ViewModel for the IFCExportEditWindow which manges the BimItems.
    /// </summary>
    /// <seealso cref="NetBase.VMs.BaseVM" />
    public class IFCExportVM : BaseVM
    {
        #region Fields

        private ICommand _CmdDelete;
        private ICommand _CmdDeleteParts;
        private IList<BimItem> _CurrentBimItems = new List<BimItem>();

        #endregion

        #region Prooperties

        /// <summary>
        /// Gets or sets the ArticleAttributes.
        /// </summary>
        /// <value>
        /// The attributes. These are the top attributes from Articles, thus if multiple articles are selected, 
        /// only the top attributes are common for every article will be shown.
        /// </value>
        public ObservableCollection<BimAttributeVM> ArticleAttributes { get; set; } = new ObservableCollection<BimAttributeVM>();

        /// <summary>
        /// Gets or sets the ObjectAttributes.
        /// </summary>
        /// <value>
        /// The attributes. These are the top attributes from Objects, thus if multiple articles are selected, 
        /// only the top attributes are common for every article will be shown.
        /// </value>
        public ObservableCollection<Tuple<string, bool?>> ObjectAttributes { get; set; } = new ObservableCollection<Tuple<string, bool?>>();

        /// <summary>
        /// Gets the SelectedAttributeVMs.
        /// </summary>
        /// <value>
        /// The selected attribute vms from the article.
        /// </value>
        public ObservableCollection<BimAttributeVM> SelectedAttributeVMs { get; } = new ObservableCollection<BimAttributeVM>();

        /// <summary>
        /// Gets or sets the CurrentBimItems.
        /// </summary>
        /// <value>
        /// The current selection.
        /// </value>
        public IList<BimItem> CurrentBimItems
        {
            // Assigning a different list rebuilds both attribute views. Assigning the same list
            // instance does nothing, so changes made inside that list are not picked up.
            get { return _CurrentBimItems; }
            set
            {
                if (_CurrentBimItems != value)
                {
                    _CurrentBimItems = value;
                    // Refresh runs before the read-only refresh. Keys built here are therefore
                    // validated against the ObjectAttributes of the previous selection.
                    Refresh(_CurrentBimItems);
                    RefreshReadOnlyAttributes(_CurrentBimItems);
                    NotifyPropertyChanged("CurrentBimItems");
                }
            }
        }

        /// <summary>
        /// Gets the CmdDelete.
        /// </summary>
        /// <value>
        /// Deletes the Selected Element.
        /// </value>
        public ICommand CmdDelete
        {
            get
            {
                // The command is created once and cached, so the UI always binds to the same
                // instance.
                return _CmdDelete ?? (_CmdDelete = new RelayCommand((o) =>
                {
                    // Only a BimAttributeVM parameter is acted on. Any other parameter, including
                    // null, is ignored.
                    if (!(o is BimAttributeVM bimAttributeVM))
                    {
                        return;
                    }

                    // The query is lazy and is never null. Removing from each item's own
                    // Attributes dictionary while enumerating CurrentBimItems does not modify the
                    // sequence being enumerated.
                    var filteredItems = CurrentBimItems.Where(item => item.Attributes.ContainsKey(bimAttributeVM.Attribute));
                    if (filteredItems != null)
                    {
                        foreach (var bimItem in filteredItems)
                        {
                            bimItem.Attributes.Remove(bimAttributeVM.Attribute);
                        }

                        // Removing the row also raises CollectionChanged with Remove. That handler
                        // deletes the key from every item again, which has no effect on items that
                        // no longer hold it.
                        ArticleAttributes.Remove(bimAttributeVM);
                    }
                }, o => !IsMultiSelection));
            }
        }

        /// <summary>
        /// Gets the CmdDeleteParts.
        /// </summary>
        /// <value>
        /// Deletes the Selected Elements.
        /// </value>
        public ICommand CmdDeleteParts
        {
            get
            {
                return _CmdDeleteParts ?? (_CmdDeleteParts = new RelayCommand((o) =>
                {
                    // Keys are first stripped from the items. The rows are removed afterwards, in
                    // a separate loop.
                    foreach (var attr in SelectedAttributeVMs)
                    {
                        var filteredItems = CurrentBimItems.Where(item => item.Attributes.ContainsKey(attr.Attribute));
                        if (filteredItems != null)
                        {
                            foreach (var bimItem in filteredItems)
                            {
                                bimItem.Attributes.Remove(attr.Attribute);
                            }
                        }
                    }

                    // The loop walks backwards. If a removed row is also dropped from
                    // SelectedAttributeVMs through the binding, the lower indices stay valid.
                    for (int i = SelectedAttributeVMs.Count() - 1; i >= 0; i--)
                    {
                        ArticleAttributes.Remove(SelectedAttributeVMs[i]);
                    }
                }, o => SelectedAttributeVMs.Count > 0));
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is multi selection.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is multi selection; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultiSelection => SelectedAttributeVMs?.Count > 1;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="IFCExportVM"/> class.
        /// </summary>
        /// <param name="bimItems">The bim items.</param>
        public IFCExportVM(ICollection<BimItem> bimItems)
        {
            // The handler is attached to the initial collection instance only.
            this.ArticleAttributes.CollectionChanged += ArticleAttributes_CollectionChanged;
            this.CurrentBimItems = bimItems.ToList();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes the displayed Bim Item data for the currently selected Bim Items.
        /// </summary>
        /// <param name="currentBimItems">The currently selected Bim Items.</param>
        private void RefreshReadOnlyAttributes(IList<BimItem> currentBimItems)
        {
            // Read-only attributes are listed only when exactly one item is current. For zero or
            // several items the list stays empty.
            this.ObjectAttributes.Clear();
            var attributes = new ObservableCollection<Tuple<string, bool?>>();
            if (currentBimItems.Count() == 1)
            {
                foreach (var bimItem in currentBimItems)
                {
                    foreach (var item in bimItem.ReadOnlyAttributes)
                    {
                        attributes.Add(Tuple.Create(item.Key, item.Value));
                    }
                }
            }

            // The property is replaced with a new collection, so bindings pick up the new list
            // through the property change notification.
            this.ObjectAttributes = attributes;
            NotifyPropertyChanged(nameof(ObjectAttributes));
        }

        /// <summary>
        /// Refreshes the displayed Article attributes for the currently selected Bim Items.
        /// </summary>
        /// <param name="bimItems">The currently selected Bim Items.</param>
        private void Refresh(IList<BimItem> bimItems)
        {
            // Clear raises Reset rather than Remove, so the handler does not delete any keys from
            // the items here.
            this.ArticleAttributes.Clear();
            var attributes = new ObservableCollection<BimAttributeVM>();
            // With exactly one item, every key is shown with its value, followed by one empty
            // placeholder row for adding a key.
            if (bimItems.Count() == 1)
            {
                foreach (var bimItem in bimItems)
                {
                    foreach (var item in bimItem.Attributes)
                    {
                        attributes.Add(CreateAttributeVM(item.Key, item.Value));
                    }
                }

                attributes.Add(this.CreatePlaceHolderAttributeVM());
            }
            else if (bimItems.Count() > 1)
            {
                Dictionary<string, Tuple<int, string>> attributeData = new Dictionary<string, Tuple<int, string>>();
                foreach (var bimItem in bimItems)
                {
                    foreach (var attr in bimItem.Attributes)
                    {
                        if (attributeData.ContainsKey(attr.Key))
                        {
                            var currentData = attributeData[attr.Key];
                            // Once the value is null, it stays null unless a later item's value is
                            // also null.
                            var value = currentData.Item2 == attr.Value ? currentData.Item2 : null;
                            var data = Tuple.Create(currentData.Item1 + 1, value);
                            attributeData[attr.Key] = data;
                        }
                        else
                        {
                            attributeData.Add(attr.Key, Tuple.Create(1, attr.Value));
                        }
                    }
                }

                foreach (var attr in attributeData)
                {
                    // The count equals the number of items only if each item holds the key once.
                    // This is guaranteed because it is counted per dictionary key.
                    if (attr.Value.Item1 == bimItems.Count())
                    {
                        attributes.Add(CreateAttributeVM(attr.Key, attr.Value.Item2));
                    }
                }

                attributeData.Clear();
                attributes.Add(this.CreatePlaceHolderAttributeVM());
            }

            this.ArticleAttributes = attributes;
            NotifyPropertyChanged(nameof(ArticleAttributes));
        }

        #region Attribute Methods

        /// <summary>
        /// Creates an observable BimAttributeVM with attached EventHandler.
        /// </summary>
        /// <param name="key">String value for key to Create ViewModel with.</param>
        /// <param name="value">String value for value to Create ViewModel with.</param>
        /// <returns>Returns an instance of BimAttributeVM.</returns>
        private BimAttributeVM CreateAttributeVM(string key, string value)
        {
            // The constructor sets Attribute before the handler is attached, so building a row
            // never writes back to the items.
            var attributeVM = new BimAttributeVM(key, value, ValidateAttribute);
            attributeVM.AttributeChanging += AttributeVM_AttributeChanging;
            return attributeVM;
        }

        /// <summary>
        /// EventHandler for AttributeChanging to sync key and value to all CurrentBimItems.
        /// </summary>
        /// <param name="sender">BimAttributeVM instance calling this handler.</param>
        /// <param name="propertyName">String value of BimAttributeVM which is accessed.</param>
        /// <param name="newValue">New value to set.</param>
        private void AttributeVM_AttributeChanging(BimAttributeVM sender, string propertyName, object newValue)
        {
            // This runs before the row stores the new key, so sender.Attribute is still the old
            // key and newValue is the new one. Renaming moves the old value under the new key on
            // every item.
            if (propertyName == "Attribute")
            {
                foreach (BimItem bimPoint in this.CurrentBimItems)
                {
                    // Each item keeps its own value under the new key. Items lacking the old key get
                    // the row's current value, unless they already hold the new key.
                    string itemValue;
                    if (sender.Attribute != null && bimPoint.Attributes.TryGetValue(sender.Attribute, out itemValue))
                    {
                        bimPoint.Attributes.Remove(sender.Attribute);
                        bimPoint.Attributes[newValue as string] = itemValue;
                    }
                    else if (!bimPoint.Attributes.ContainsKey(newValue as string))
                    {
                        bimPoint.Attributes[newValue as string] = sender.AttributeValue;
                    }
                }
            }
            else if (propertyName == "AttributeValue")
            {
                // Value edits are written only when the key exists, so a placeholder without a key
                // writes nothing.
                if (sender.Attribute != null && ContainsAttribute(sender))
                {
                    foreach (BimItem bimPoint in this.CurrentBimItems)
                    {
                        bimPoint.Attributes[sender.Attribute] = newValue as string;
                    }
                }
            }
        }

        /// <summary>
        /// Returns if CurrentBimItems contains the specific attribute.
        /// </summary>
        /// <param name="bimAttributeVM">BimAttributeVM instance to check if CurrentBimItems contains it already.</param>
        /// <returns>Returns if CurrentBimItems contains the specific attribute.</returns>
        private bool ContainsAttribute(BimAttributeVM bimAttributeVM)
        {
            // Only the first item is checked, and false is returned when there are no items.
            foreach (BimItem bimPoint in this.CurrentBimItems)
            {
                return bimPoint.Attributes.ContainsKey(bimAttributeVM.Attribute);
            }

            return false;
        }

        /// <summary>
        /// Removes the attribute for each CurrentBimItems.
        /// </summary>
        /// <param name="bimAttributeVM">BimAttributeVM instance to remove from CurrentBimItems.</param>
        private void RemoveAttribute(BimAttributeVM bimAttributeVM)
        {
            foreach (BimItem bimPoint in this.CurrentBimItems)
            {
                bimPoint.Attributes.Remove(bimAttributeVM.Attribute);
            }
        }

        /// <summary>
        /// Creates an BimAttributeVM instance which is used as a placeholder so a user has the possibility to add a new attribute.
        /// </summary>
        /// <returns>BimAttributeVM instance which is used as a placeholder.</returns>
        private BimAttributeVM CreatePlaceHolderAttributeVM()
        {
            var attributeVM = BimAttributeVM.CreatePlaceholder(ValidateAttribute);
            attributeVM.AttributeChanging += AttributeVM_AttributeChanging;
            return attributeVM;
        }

        /// <summary>
        /// EventHandler to remove attributes from CurrentBimItems that gets removed from ObservableCollection.
        /// </summary>
        /// <param name="sender">ObservableCollection that calls this EventHandler.</param>
        /// <param name="e">
        /// Event data that can be examined to determine what changes were applied to the collection.
        /// </param>
        private void ArticleAttributes_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Remove actions delete keys from the items. Add, Replace and Reset leave the
            // items unchanged.
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
            {
                foreach (BimAttributeVM item in e.OldItems)
                {
                    // Placeholder rows whose key is null have nothing to delete.
                    if (item.Attribute != null)
                    {
                        foreach (BimItem bimPoint in this.CurrentBimItems)
                        {
                            bimPoint.Attributes.Remove(item.Attribute);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validates if a specific attribute can be used.
        /// </summary>
        /// <param name="attributeVM">BimAttributeVM that requires validation.</param>
        /// <param name="newValue">Name as string to validate.</param>
        /// <returns>Returns true or false depending if the attribute is valid.</returns>
        private bool ValidateAttribute(BimAttributeVM attributeVM, string newValue)
        {
            if (!this.CanAddAttribute(newValue))
            {
                return false;
            }

            // Naming the placeholder turns it into a real row. A new placeholder is added so that
            // one empty row is always available for adding.
            if (attributeVM.IsPlaceholder)
            {
                this.ArticleAttributes.Add(CreatePlaceHolderAttributeVM());
            }

            return true;
        }

        /// <summary>
        /// Validates if a specific attribute can be used.
        /// </summary>
        /// <param name="arg">Name as string to validate.</param>
        /// <returns>Returns true or false depending if the attribute is valid.</returns>
        private bool CanAddAttribute(string arg)
        {
            // A blank name, or a name already used by an editable or read-only attribute, is
            // rejected. The setter then keeps the old key.
            return !string.IsNullOrWhiteSpace(arg)
                && !this.Exists(arg);
        }

        /// <summary>
        /// Validates if a specific attribute ist not already used.
        /// </summary>
        /// <param name="value">Name as string to validate.</param>
        /// <returns>Returns true or false depending if the attribute is not already used.</returns>
        private bool Exists(string value)
        {
            // The comparison is ordinal and case-sensitive.
            return this.ArticleAttributes.Any(bimAttribute => bimAttribute.Attribute == value) ||
                   this.ObjectAttributes.Any(bimItem => bimItem.Item1 == value);
        }

        #endregion

        #endregion
    }
}
