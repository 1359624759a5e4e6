/*
 * Keeps a node's child view models in step with the model's item list and derives the node's
 * validity from its children. Children are built through the browser's item factory at
 * construction and again whenever the model reports a change to Items. Each added child gets a
 * weak IsDataValid subscription, so a change in any child revalidates this node, and removed
 * children lose it. The node is valid only while every child reports valid data. It also passes
 * through the owner's shared commands and builds its own workshop and export commands on first
 * access.
 */
namespace QuavaNorSharp.VMs.ProjectTree
{
    using Ath_Net;
    using Cpl_Net;
    using Models.AthProject;
    using Models.AthProject.Interfaces;
    using static Models.AthProject.Model;
    using NetBase.VMs;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// Fasst alle <see cref="TreeItemVM"/> eines Knoten,
    /// des Baumes, zusammen.
    /// </summary>
    public class NodeVM : TreeItemVM
    {
        private bool _IsExpanded;
        private ICommand _CmdNodeWorkshop;
        private ICommand _CmdNodeExport;

        public NodeVM(Node node, NodeVM Parent) : base(node, Parent)
        {
            this.Children = new ObservableCollection<TreeItemVM>();
            // A set gathers the new child view models before they are attached, so they are added
            // in one batch with one round of notifications and validation.
            var newChildren = new HashSet<TreeItemVM>();

            foreach (var treeChild in node.Items)
            {
                newChildren.Add(AthProjectBrowserVM.GenerateItemVM(treeChild, this));
            }

            Add(newChildren);
        }

        /// <summary>
        /// postcondition: validation old the current TreeItemVM ist gültig.
        /// </summary>
        private void OnChildValidationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any child's IsDataValid change reruns this node's validation, which checks all
            // children again.
            Validate();
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Do not forgett this, else crash
            base.OnModelPropertyChanged(sender, e);
            if (e.PropertyName == "Items")
            {
                // After the item list changes, the node is also expanded.
                RefreshChildren();
                IsExpanded = true;
            }
        }
        /// <summary>
        /// precondition: -
        /// postcondition: aktualisierung aller TreeItemVM im model.
        /// </summary>
        private void RefreshChildren()
        {
            // disable notifications, so we do not update the ui after each removed/added item.
            DisableNotifications();

            // Notifications stay paused while children are removed and added below.
            var hasRemovedSelected = false;
            HashSet<TreeItemVM> removedSet = new HashSet<TreeItemVM>();

            foreach (var child in Children)
            {
                // child.Model must be removed
                if (!Model.Items.Contains(child.Model))
                {
                    removedSet.Add(child);
                    if (child.IsSelected)
                    {
                        child.IsSelected = false;
                        hasRemovedSelected = true;
                    }
                }
            }

            // remove all removed children
            Remove(removedSet);

            var addSet = new HashSet<TreeItemVM>();

            // add all new children
            foreach (var model in Model.Items)
            {
                // Existence is checked against the current children by model equality, so each
                // model gets at most one view model; for example, items A and B with a child only
                // for A yield one new view model, for B.
                bool add = true;
                foreach (TreeItemVM itemVM in Children)
                {
                    if (model.Equals(itemVM.Model))
                    {
                        add = false;
                        break;
                    }
                }
                if (add)
                {
                    addSet.Add(AthProjectBrowserVM.GenerateItemVM(model, this));
                }
            }
            Add(addSet);

            // enable notifications, so we can update the ui
            EnableNotifications();

            // The batch Add and Remove raised their notifications while they were paused, so they
            // are raised again here, but only when something actually changed.
            if (addSet.Count > 0 || removedSet.Count > 0)
            {
                NotifyPropertyChanged("Children");
                NotifyPropertyChanged(NameOfStatusText);
                NotifyPropertyChanged("IsDataValid");
            }
            // only update this inherited property so all referenced resutls are updated
            if (hasRemovedSelected)
            {
                // The owner is refreshed only when a selected child was removed, because the
                // selection has changed.
                Owner.Refresh();
            }
        }

        protected void Add(TreeItemVM itemVM)
        {
            // Notifications and validation follow only when the child was actually added; adding
            // one already present changes nothing.
            if (AddChild(itemVM))
            {
                NotifyPropertyChanged("Children");
                NotifyPropertyChanged(NameOfStatusText);
                Validate();
            }
        }

        protected void Add(ICollection<TreeItemVM> itemVMs)
        {
            // The batch version notifies and validates once after the loop, even when every item
            // was already present or the collection is empty.
            foreach (var itemVM in itemVMs)
            {
                AddChild(itemVM);
            }

            NotifyPropertyChanged("Children");
            NotifyPropertyChanged(NameOfStatusText);
            Validate();
        }

        private bool AddChild(TreeItemVM itemVM)
        {
            // Contains uses the view model's equality, so adding the same view model twice does
            // nothing; the parent is set before the child joins Children.
            if (!Children.Contains(itemVM))
            {
                // register property changed because of validation
                PropertyChangedEventManager.AddHandler(
                    itemVM,
                    OnChildValidationChanged,
                    "IsDataValid");
                itemVM.Parent = this;
                Children.Add(itemVM);
                return true;
            }
            return false;
        }

        protected void Remove(TreeItemVM itemVM)
        {
            if (RemoveChild(itemVM))
            {
                NotifyPropertyChanged("Children");
                NotifyPropertyChanged(NameOfStatusText);
                Validate();
            }
        }

        protected void Remove(ICollection<TreeItemVM> itemVMs)
        {
            foreach (var itemVM in itemVMs)
            {
                RemoveChild(itemVM);
            }

            NotifyPropertyChanged("Children");
            NotifyPropertyChanged(NameOfStatusText);
            Validate();
        }

        private bool RemoveChild(TreeItemVM itemVM)
        {
            if (Children.Contains(itemVM))
            {
                // Removal detaches the validation subscription, so a removed child no longer
                // triggers revalidation of this node.
                Children.Remove(itemVM);
                // deregister property changed because of validation
                PropertyChangedEventManager.RemoveHandler(
                    itemVM,
                    OnChildValidationChanged,
                    "IsDataValid");
                return true;
            }
            return false;
        }

        public override bool IsValid()
        {
            // iterate over all children and if one is invalid the parent node is invalid
            foreach (var child in Children)
            {
                if (!child.IsDataValid)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Liste mit untergeordneten Elementen des Knotens.
        /// </summary>
        public ObservableCollection<TreeItemVM> Children { get; set; }

        /// <summary>
        /// Der zugehörige Knoten.
        /// </summary>
        public new Node Model
        {
            get
            {
                return base.Model as Node;
            }
        }

        /// <summary>
        /// Ausklappen des Knotens.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _IsExpanded;
            }
            set
            {
                if (_IsExpanded != value)
                {
                    _IsExpanded = value;
                    NotifyPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Statusinformation der untergeordneten Elemente.
        /// </summary>
        public override string StatusText
        {
            get
            {
                // Counts direct children only, for example three children give "3" followed by the
                // localized text for subordinate objects.
                return $"{Children.Count} {Main.msgGet("PB_042", "Untergeordnete Objekte")}";
            }
        }

        public virtual ICommand CmdNewProject
        {
            get
            {
                return Owner.CmdNewProject;
            }
        }

        public virtual ICommand CmdImportLogiProject
        {
            get
            {
                return Owner.CmdImportLogiProject;
            }
        }

        public virtual ICommand CmdNewGroup
        {
            get
            {
                return Owner.CmdNewGroup;
            }
        }

        public virtual ICommand CmdNewItem
        {
            get
            {
                return Owner.CmdNewItem;
            }
        }

        public virtual ICommand CmdNodeWorkshop
        {
            get
            {
                // Created on first read and then reused, so every later access returns the same
                // command object.
                if (_CmdNodeWorkshop == null)
                {
                    _CmdNodeWorkshop = new RelayCommandWithBusyCheck(
                        o =>
                        {
                            // The parameter must be a string naming a WorkshopCmdType, matched
                            // after upper-casing, and UNKNOWN is not executed.
                            if (o is string
                            && Enum.TryParse((o as string).ToUpper(), out WorkshopCmdType resultType)
                            && resultType != WorkshopCmdType.UNKNOWN)
                            {
                                Owner.Scene.CallWorkshop(Model, resultType);
                            }
                        },
                        o =>
                        {
                            // CanExecute accepts UNKNOWN as well and asks the requester whether
                            // the node holds workshop items of that type; a non-string parameter
                            // disables the command.
                            if (o is string
                            && Enum.TryParse((o as string).ToUpper(), out WorkshopCmdType resultType))
                            {
                                return Requester.HasWorkshopItems(Model, resultType);
                            }
                            return false;
                        },
                        Owner.Scene.IsBusy
                    );
                }
                return _CmdNodeWorkshop;
            }
        }

        /// <summary>
        /// Unlike workshop, a null parameter to execute throws in ToString, and the name match is
        /// case-sensitive.
        /// </summary>
        public virtual ICommand CmdNodeExport
        {
            get
            {
                if (_CmdNodeExport == null)
                {
                    _CmdNodeExport = new RelayCommandWithBusyCheck(
                        async (o) =>
                        {
                            if (Enum.TryParse(o.ToString(), out ExportType exportType))
                            {
                                await Owner.Scene.ExportNodeAsync(Model, exportType);
                            }
                        },
                        o =>
                        {
                            // CanExecute tolerates null through the null-conditional call, and it
                            // enables export only when the requester reports Ok for this node and
                            // type.
                            if (Enum.TryParse(o?.ToString(), out ExportType exportType))
                            {
                                return Requester.CanExportNode(Model, exportType) == PBErrorStatus.Ok;
                            }
                            return false;
                        },
                        Owner.Scene.IsBusy
                    );
                }
                return _CmdNodeExport;
            }
        }

        /// <summary>
        /// These commands are the owner's shared instances and are not specific to this node.
        /// </summary>
        public ICommand CmdAddItems
        {
            get
            {
                return Owner.CmdAddItems;
            }
        }

        public ICommand CmdAddBars
        {
            get
            {
                return Owner.CmdAddBars;
            }
        }

        public ICommand CmdAddPanels
        {
            get
            {
                return Owner.CmdAddPanels;
            }
        }
    }
}
