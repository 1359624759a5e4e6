/*
 * Presents a bar model in the project tree by exposing its parts as view models, and tells a bound
 * view to re-read those parts when the model reports an update, but only while this item is its
 * owner's active item.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using QuavaNorSharp.Models.AthProject;

namespace QuavaNorSharp.VMs.ProjectTree
{
    public class Bar3DVM : ItemVM
    {
        public Bar3DVM(Bar model, NodeVM Parent) : base(model, Parent) { }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);

            // Inactive items skip the notification, so their Parts lists are not rebuilt for views
            // that are not showing them.
            if (e.PropertyName == nameof(Model.ModelUpdated))
                if (Owner.ActiveItem == this)
                    NotifyPropertyChanged(nameof(Parts));
        }

        /// <summary>
        /// Forces a re-read of Parts regardless of which item is active.
        /// </summary>
        internal void RefreshPropertiesInView() => NotifyPropertyChanged(nameof(Parts));


        private Bar Model => base.Model as Bar;

        public List<BarPartVM> Parts {
            get {
                // A new list of new BarPartVM wrappers is built on every read, one per model part,
                // in model order.
                var lst = new List<BarPartVM>();
                foreach (var item in Model.Parts)
                    lst.Add(new BarPartVM(item));
                return lst;
            }
        }

    }
}
