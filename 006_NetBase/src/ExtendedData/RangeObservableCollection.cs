/*
 * An observable collection that adds or removes many items while raising one CollectionChanged
 * event instead of one per item. Both range methods set a shared flag that makes
 * OnCollectionChanged drop the per-item events from Add and Remove, then clear the flag and raise
 * one summary event. The input sequence is enumerated more than once, so it must yield the same
 * items each time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace NetBase.ExtendedData
{
    public class RangeObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// While this is true, every CollectionChanged event is swallowed; only the range methods
        /// set it.
        /// </summary>
        private bool _suppressNotification = false;

        public RangeObservableCollection() : base() { }

        public RangeObservableCollection(List<T> list) : base(list) { }

        public RangeObservableCollection(IEnumerable<T> collection) : base(collection) { }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressNotification)
            {
                base.OnCollectionChanged(e);
            }
        }

        public void AddRange(IEnumerable<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            if (list.Count() <= 0)
            {
                return;
            }
            _suppressNotification = true;

            foreach (T item in list)
            {
                Add(item);
            }
            _suppressNotification = false;

            // The event carries a copy of all added items and no index.
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, new List<T>(list));
            OnCollectionChanged(e);
        }

        public void RemoveRange(IEnumerable<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            if (list.Count() <= 0)
            {
                return;
            }

            _suppressNotification = true;

            var removed = new List<T>(list);
            foreach (T item in list)
            {
                if (!Remove(item))
                {
                    // Items that were not present are taken out of the reported list, and no event
                    // is raised when nothing was removed.
                    removed.Remove(item);
                }
            }

            _suppressNotification = false;

            if (removed.Count > 0)
            {
                var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed);
                OnCollectionChanged(e);
            }
        }
    }
}
