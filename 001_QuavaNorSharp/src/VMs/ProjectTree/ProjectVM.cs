namespace QuavaNorSharp.VMs.ProjectTree
{
    using NetBase.VMs;
    using Cpl_Net;
    using Models.AthProject;
    using static Models.AthProject.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// Stellt alle Eigenschaften eines Projekts
    /// <see cref="Project"/> zur Verfügung;
    /// Basiert auf NodeVM
    /// <see cref="NodeVM"/>.
    /// </summary>
    public class ProjectVM : NodeVM
    {
        /// <summary>
        /// An explicitly given owner wins over the inherited one; when null the base owner is used.
        /// </summary>
        private AthProjectBrowserVM _Owner;
        /// <summary>
        /// Zustandsabhängige Aktualisierung der Eigenschaften eines Projektes.
        /// </summary>
        public ProjectVM(Project project, NodeVM Parent, AthProjectBrowserVM owner) :
            base(project, Parent)
        {
            _Owner = owner;

            CurrentIcon = TreeItemIcon.Project;
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);

            switch (e.PropertyName)
            {
                // On root updates the active 3D bar refreshes its properties only when it belongs
                // to this root project.
                case "ModelUpdated":
                    if (Model.IsRoot)
                    {
                        if (Owner.ActiveItem is Bar3DVM treeItem && Model == Requester.GetRootProject(treeItem.Model))
                        {
                            treeItem.RefreshPropertiesInView();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Owner des Projektes.
        /// This is used to assigned the proper owner to a logi project, so it has the proper gal connection.
        /// </summary>
        public override AthProjectBrowserVM Owner
        {
            get
            {
                return _Owner ?? base.Owner;
            }
        }

        /// <summary>
        /// Das zum Projekt zugehörige Model.
        /// </summary>
        public new Project Model
        {
            get
            {
                return base.Model as Project;
            }
        }

        /// <summary>
        /// Ist das Projekt das Wurzelprojekt?
        /// </summary>
        public bool IsRoot
        {
            get
            {
                return Model.IsRoot;
            }
        }

        /// <summary>
        /// Ursprungsquelle des Projektes - LogiKal oder ATHENA®.
        /// </summary>
        public override DataSource Source
        {
            get
            {
                // Imported projects are recognized by their model type alone.
                return ((Model is LogiProject) ? DataSource.LogiKal : DataSource.ATHENA);
            }
        }

        /// <summary>
        /// Existiert die Originalquelle des Projekts, falls es von Logikal importiert wurde?
        /// </summary>
        public bool IsSourceAvailable
        {
            get
            {
                // Native projects always count as having their source available.
                return (Model is LogiProject) ? ((Model as LogiProject).IsSourceAvailable) : true;
            }
        }

        /// <summary>
        /// Built on each read: orders from subprojects come first, depth first, then this project's
        /// own orders.
        /// </summary>
        public List<Tuple<ProjectVM, ERPlusOrderInfo>> ERPlusOrders
        {
            get
            {
                List<Tuple<ProjectVM, ERPlusOrderInfo>> result = new List<Tuple<ProjectVM, ERPlusOrderInfo>>();
                foreach (TreeItemVM treeItem in Children)
                {
                    if (treeItem is ProjectVM)
                    {
                        result.AddRange((treeItem as ProjectVM).ERPlusOrders);
                    }
                }
                foreach (ERPlusOrderInfo info in Model.ERPlusOrders)
                {
                    result.Add(new Tuple<ProjectVM, ERPlusOrderInfo>(this, info));
                }
                return result;
            }
        }

        #region --Commands--

        public virtual ICommand CmdExportERPlus
        {
            get
            {
                return Owner.CmdExportERPlus;
            }
        }

        #endregion --Commands--
    }
}
