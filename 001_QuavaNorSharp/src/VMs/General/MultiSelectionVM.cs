/*
 * Lets one view model edit several parts at once by listening to each part's PropertyChanged
 * events. It gathers the changed property names in a set and handles them later in one dispatcher
 * callback. Subclasses override SetVMProperty to recompute the combined value for each name, and
 * the finalizer detaches the handlers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NetBase.VMs;
using System.Windows.Threading;

namespace QuavaNorSharp.VMs.General
{
    public abstract class MultiSelectionVM : BaseVM, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Holds property names changed since the last dispatcher pass. Because it is a set, a name
        /// raised by many parts is recomputed only once per pass.
        /// </summary>
        private readonly HashSet<string> _ChangedPartProperties = new HashSet<string>();
        #endregion Fields

        public MultiSelectionVM(IEnumerable<INotifyPropertyChanged> parts)
        {
            this.Parts = parts.ToList();
            // Uses the WPF weak-event manager with an empty property name, so this view model
            // receives every property change of each part.
            this.Parts.ForEach(p => PropertyChangedEventManager.AddHandler(p, OnPartPropertyChanged, string.Empty));
        }

        ~MultiSelectionVM()
        {
            this.Parts.ForEach(p => PropertyChangedEventManager.RemoveHandler(p, OnPartPropertyChanged, string.Empty));
        }

        #region Properties
        public List<INotifyPropertyChanged> Parts { get; }
        #endregion Properties

        #region Methods
        protected virtual void OnPartPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _ChangedPartProperties.Add(e.PropertyName);
            // Each change queues a callback on the current thread's dispatcher. The first callback
            // to run handles and clears every name gathered so far. Later callbacks find the set
            // empty and do nothing.
            Dispatcher.CurrentDispatcher.InvokeAsync(() =>
            {
                if (_ChangedPartProperties.Count > 0)
                {
                    foreach(var changedPropertyName in _ChangedPartProperties)
                    {
                        UpdateVMProperty(changedPropertyName);
                    }
                    _ChangedPartProperties.Clear();
                }
            });
        }

        protected virtual void UpdateVMProperty(string propertyName)
        {
            SetVMProperty(propertyName);
        }
        protected virtual void SetVMProperty(string propertyName)
        {
            
        }
        #endregion Methods
    }
}
