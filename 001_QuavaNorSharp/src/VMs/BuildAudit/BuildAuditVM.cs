/*
 * Drives a dialog that pairs item definitions with item numbers taken from an ItemNumberDBChecker.
 * Two lists show the unassigned definitions and numbers. Selecting an entry in one list narrows
 * the other list to the entries attached to that selection, and FilterValid also hides entries the
 * model reports as valid. The assign and new-number commands record each pair made through the
 * model in AssignedItems and clear both selections, which refreshes both lists; the unassign
 * command undoes a pair from that list. Every list rebuild goes through GetUnassignedItems or
 * GetUnassignedNumbers, which return new sets, so the private setters raise change notifications.
 */
using QuavaNorSharp.Models.BuildAudit;
using NetBase.VMs;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace QuavaNorSharp.VMs.BuildAudit
{
    public class BuildAuditVM : BaseVM
    {
        /// <summary>The audit dialog's results as BuildAuditCmd reads them.</summary>
        public enum ReturnCode { NoResult = 0, Confirm = 1 }

        /// <summary>
        /// Holds all definitions and numbers and receives the Assign, UnAssign and CreateItemNumber
        /// calls; it is set once in the constructor.
        /// </summary>
        readonly ItemNumberDBChecker _Model;

        bool _FilterValid;

        /// <summary>
        /// The backing sets for the two list properties stay null until the first read, when the
        /// getters fill them from the full model lists.
        /// </summary>
        HashSet<ItemDefinition> _ItemDefinitions;

        HashSet<ItemNumber> _ItemNumbers;

        ItemDefinition _SelectedDefinition;

        ItemNumber _SelectedNumber;

        /// <summary>
        /// Holds the pairs assigned through this view model's commands; CmdUnassign can only undo
        /// pairs kept here.
        /// </summary>
        ObservableCollection<System.Tuple<ItemDefinition, ItemNumber>> _AssignedItems = new ObservableCollection<System.Tuple<ItemDefinition, ItemNumber>>();

        public ObservableCollection<System.Tuple<ItemDefinition, ItemNumber>> AssignedItems
        {
            get
            {
                return _AssignedItems;
            }

            set
            {
                _AssignedItems = value;
            }
        }

        public BuildAuditVM(ItemNumberDBChecker model)
        {
            _Model = model;
        }

        public bool FilterValid
        {
            get
            {
                return _FilterValid;
            }

            set
            {
                // Both lists are rebuilt only on a real change, because the filter affects
                // definitions and numbers alike.
                if (_FilterValid != value)
                {
                    _FilterValid = value;
                    NotifyPropertyChanged("FilterValid");
                    UpdateItemsSources();
                }
            }
        }

        /// <summary>
        /// Returns a new set of the unassigned definitions, or null when the input is null. With
        /// FilterValid on, valid definitions are left out as well, so only invalid unassigned ones
        /// remain. For example, given an assigned one, an unassigned valid one and an unassigned
        /// invalid one, only the last is returned.
        /// </summary>
        private HashSet<ItemDefinition> GetUnassignedItems(ICollection<ItemDefinition> allDefinitions)
        {
            if (allDefinitions == null)
            {
                return null;
            }

            HashSet<ItemDefinition> retval = new HashSet<ItemDefinition>();
            foreach (ItemDefinition definition in allDefinitions)
            {
                if (!definition.IsAssigned)
                {
                    if (FilterValid)
                    {
                        if (definition.IsValid)
                        {
                            continue;
                        }
                    }
                    retval.Add(definition);
                }
            }
            return retval;
        }

        /// <summary>
        /// With FilterValid on, a number is dropped only if it and its first attached item are both
        /// valid; a valid number has exactly one attached item, so First() always finds it.
        /// </summary>
        private HashSet<ItemNumber> GetUnassignedNumbers(ICollection<ItemNumber> allNumbers)
        {
            if (allNumbers == null)
            {
                return null;
            }

            HashSet<ItemNumber> retval = new HashSet<ItemNumber>();
            foreach (ItemNumber number in allNumbers)
            {
                if (!number.IsAssigned)
                {
                    if (FilterValid)
                    {
                        if (number.IsValid && number.AttachedItems.First().IsValid)
                        {
                            continue;
                        }
                    }
                    retval.Add(number);
                }
            }
            return retval;
        }

        /// <summary>
        /// With a number selected, the definitions list is limited to that number's attached
        /// definitions; otherwise it covers every definition in the model. The same assigned and
        /// valid filtering applies in both cases.
        /// </summary>
        private void UpdateCurrentItemDefinitions()
        {
            if (SelectedNumber == null)
            {
                CurrentItemDefinitions = GetUnassignedItems(_Model.ItemDefinitions);
            }
            else
            {
                CurrentItemDefinitions = GetUnassignedItems(SelectedNumber.AttachedItems);
            }
        }

        /// <summary>
        /// Works like UpdateCurrentItemDefinitions in the other direction: a selected definition
        /// limits the numbers list to its attached numbers.
        /// </summary>
        private void UpdateCurrentItemNumbers()
        {
            if (SelectedDefinition == null)
            {
                CurrentItemNumbers = GetUnassignedNumbers(_Model.ItemNumbers);
            }
            else
            {
                CurrentItemNumbers = GetUnassignedNumbers(SelectedDefinition.AttachedNumbers);
            }
        }

        /// <summary>
        /// Rebuilds both lists for changes that affect both sides whatever the selection is: the
        /// filter, a new number, or an unassignment.
        /// </summary>
        private void UpdateItemsSources()
        {
            UpdateCurrentItemDefinitions();
            UpdateCurrentItemNumbers();
        }

        public HashSet<ItemDefinition> CurrentItemDefinitions
        {
            get
            {
                // The lazy fill covers the first read before any selection or filter change. If
                // the model list is null, the result stays null and the fill is tried again on
                // each read.
                if (_ItemDefinitions == null)
                {
                    _ItemDefinitions = GetUnassignedItems(_Model.ItemDefinitions);
                }
                return _ItemDefinitions;
            }

            private set
            {
                // This is a reference comparison. Each rebuild yields a new set, so a rebuild
                // notifies the view even when the contents are unchanged.
                if (this._ItemDefinitions != value)
                {
                    this._ItemDefinitions = value;
                    NotifyPropertyChanged("CurrentItemDefinitions");
                }
            }
        }

        public HashSet<ItemNumber> CurrentItemNumbers
        {
            get
            {
                if (_ItemNumbers == null)
                {
                    _ItemNumbers = GetUnassignedNumbers(_Model.ItemNumbers);
                }
                return _ItemNumbers;
            }

            private set
            {
                if (this._ItemNumbers != value)
                {
                    // Works like the CurrentItemDefinitions setter: each rebuilt set is a new
                    // reference, so the view is notified.
                    this._ItemNumbers = value;
                    NotifyPropertyChanged("CurrentItemNumbers");
                }
            }
        }

        public ItemDefinition SelectedDefinition
        {
            get
            {
                return _SelectedDefinition;
            }

            set
            {
                // Selecting a definition refreshes only the numbers list; the definitions list is
                // left as it is.
                if (_SelectedDefinition != value)
                {
                    _SelectedDefinition = value;
                    NotifyPropertyChanged("SelectedDefinition");
                    UpdateCurrentItemNumbers();
                }
            }
        }

        public ItemNumber SelectedNumber
        {
            get
            {
                return _SelectedNumber;
            }

            set
            {
                // Selecting a number refreshes only the definitions list.
                if (_SelectedNumber != value)
                {
                    _SelectedNumber = value;
                    NotifyPropertyChanged("SelectedNumber");
                    UpdateCurrentItemDefinitions();
                }
            }
        }

        ICommand _CmdAssign;
        public ICommand CmdAssign
        {
            get
            {
                if (_CmdAssign == null)
                {
                    _CmdAssign = new RelayCommand(
                        o =>
                        {
                            // Repeats the CanExecute check, so a direct Execute call cannot pass a
                            // null selection or an empty number to the model.
                            if (SelectedDefinition == null || SelectedNumber == null || SelectedNumber.IsEmpty)
                            {
                                return;
                            }
                            // Only a successful model assignment is recorded. On failure nothing
                            // is added and the selections stay as they are.
                            if (_Model.Assign(SelectedDefinition, SelectedNumber))
                            {
                                AssignedItems.Add(new System.Tuple<ItemDefinition, ItemNumber>
                                (SelectedDefinition, SelectedNumber));
                                // Both selections are non-null here, so clearing each one goes
                                // through its setter and rebuilds the opposite list from the full
                                // model lists.
                                SelectedDefinition = null;
                                SelectedNumber = null;
                            }
                        },
                        o =>
                        {
                            return SelectedDefinition != null && SelectedNumber != null && !SelectedNumber.IsEmpty;
                        });
                }
                return _CmdAssign;
            }
        }

        ICommand _CmdNewItemNumber;
        public ICommand CmdNewItemNumber
        {
            get
            {
                if (_CmdNewItemNumber == null)
                {
                    _CmdNewItemNumber = new RelayCommand(
                        o =>
                        {
                            // The dialog receives a data item with an empty TYPE and the selected
                            // definition's label as LABEL, and returns the entered number through
                            // newItemNumber.
                            Cpl_Net.DataItem newDataItem = new Cpl_Net.DataItem();
                            newDataItem.set("TYPE", "");
                            newDataItem.set("LABEL", SelectedDefinition.Label);
                            string newItemNumber;
                            if (QuavaNorSharp.Dialoge.ObjOrderNewDlg.ShowDialog(newDataItem, out newItemNumber))
                            {
                                // A cancelled dialog or an empty entry leaves everything
                                // unchanged; otherwise the model creates the number before
                                // assigning it.
                                if (!string.IsNullOrEmpty(newItemNumber))
                                {
                                    ItemNumber newItem = _Model.CreateItemNumber(newItemNumber);
                                    if (_Model.Assign(SelectedDefinition, newItem))
                                    {
                                        AssignedItems.Add(new System.Tuple<ItemDefinition, ItemNumber>
                                        (SelectedDefinition, newItem));
                                        SelectedDefinition = null;
                                        SelectedNumber = null;
                                        // SelectedNumber may already have been null. In that case
                                        // its setter does nothing and the definitions list would
                                        // not be rebuilt, so this call refreshes both lists.
                                        UpdateItemsSources();
                                    }
                                }
                            }
                        },
                        o =>
                        {
                            return SelectedDefinition != null;
                        });
                }
                return _CmdNewItemNumber;
            }
        }

        ICommand _CmdShowAll;
        public ICommand CmdShowAll
        {
            get
            {
                if (_CmdShowAll == null)
                {
                    _CmdShowAll = new RelayCommand(
                        o =>
                        {
                            // Clearing both selections makes each setter rebuild the other list
                            // from the full model. A selection that was already null triggers no
                            // rebuild of its opposite list.
                            SelectedNumber = null;
                            SelectedDefinition = null;
                        },
                        o =>
                        {
                            return true;
                        });
                }
                return _CmdShowAll;
            }
        }

        ICommand _CmdUnassign;
        public ICommand CmdUnassign
        {
            get
            {
                if (_CmdUnassign == null)
                {
                    _CmdUnassign = new RelayCommand(
                        o =>
                        {
                            // Relies on CanExecute having ensured that a pair is selected. The
                            // pair is undone in the model first and then removed from the session
                            // list.
                            _Model.UnAssign(_SelectedAssignedItem.Item1, _SelectedAssignedItem.Item2);
                            AssignedItems.Remove(_SelectedAssignedItem);
                            // Moves the selection to the first remaining pair, or clears it when
                            // the list is empty, which makes CanExecute false.
                            if (AssignedItems.Count > 0)
                            {
                                SelectedAssignedItem = AssignedItems.First();
                            }
                            else
                            {
                                SelectedAssignedItem = null;
                            }
                            // The selections are untouched, so both lists are rebuilt here to
                            // reflect the unassignment.
                            UpdateItemsSources();
                        },
                        o =>
                        {
                            return _SelectedAssignedItem != null;
                        });
                }
                return _CmdUnassign;
            }
        }

        System.Tuple<ItemDefinition, ItemNumber> _SelectedAssignedItem = null;

        public System.Tuple<ItemDefinition, ItemNumber> SelectedAssignedItem
        {
            get
            {
                return _SelectedAssignedItem;
            }

            set
            {
                // Tuple does not overload the equality operator, so this compares references and
                // notifies only when a different pair object is chosen.
                if (_SelectedAssignedItem != value)
                {
                    _SelectedAssignedItem = value;
                    NotifyPropertyChanged("SelectedAssignedItem");
                }
            }
        }
    }
}
