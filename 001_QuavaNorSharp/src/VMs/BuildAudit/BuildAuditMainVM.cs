/*
 * View model that wraps an ItemNumberDBChecker in one BuildAuditVM, created in the constructor and
 * exposed as CurrentBuildAudit. Applying does nothing, and CanApply always returns true.
 */
using QuavaNorSharp.Models.BuildAudit;
using NetBase.VMs;

namespace QuavaNorSharp.VMs.BuildAudit
{
    public class BuildAuditMainVM : CommandVM
    {
        #region Fields
        private readonly ItemNumberDBChecker _Model;
        private BuildAuditVM _CurrentBuildAudit;
        #endregion Fields

        public BuildAuditMainVM(ItemNumberDBChecker model)
        {
            _Model = model;
            this.CurrentBuildAudit = new BuildAuditVM(model);
        }

        #region Properties
        /// <summary>
        /// The setter raises a change notification only when a different instance is assigned, so
        /// assigning the current object again is silent.
        /// </summary>
        public BuildAuditVM CurrentBuildAudit { get => _CurrentBuildAudit; set { if (_CurrentBuildAudit != value) { _CurrentBuildAudit = value; NotifyPropertyChanged(); } } }
        #endregion

        protected override void OnApply()
        {
        }

        protected override bool CanApply()
        {
            return true;
        }
    }
}
