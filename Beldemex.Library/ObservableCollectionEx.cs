using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Beldemex.Library
{
    /// <summary>
    /// An observable collection that fills at once with a single Reset notification, and that
    /// turns dirty on any change to its items or to the list.
    /// </summary>
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        private bool _isDirty;
        private bool _suppressNotification;

        public bool IsDirty
        {
            get { return _isDirty; }
            set
            {
                _isDirty = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsDirty)));
            }
        }

        public void AddRange(IEnumerable<T> items)
        {
            // Without this each Add would send its own notification and mark the collection dirty;
            // one Reset follows instead.
            _suppressNotification = true;
            foreach (T item in items)
                Add(item);
            _suppressNotification = false;
            // The Reset is raised after the flag drops, so it sets IsDirty too; a freshly filled
            // collection reports dirty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Replaces the whole content.
        /// </summary>
        public void Reset(IEnumerable<T> items)
        {
            // Suppresses the Clear notification as well; AddRange lowers the flag and sends the
            // single Reset.
            _suppressNotification = true;
            Clear();
            AddRange(items);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Watch(item, true);
        }

        protected override void RemoveItem(int index)
        {
            // Stops watching the item while it is still at index.
            Watch(this[index], false);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            Watch(this[index], false);
            base.SetItem(index, item);
            Watch(item, true);
        }

        protected override void ClearItems()
        {
            // Each old item is unwatched so it no longer marks the collection dirty.
            foreach (T item in this)
                Watch(item, false);
            base.ClearItems();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Suppressed changes neither mark the collection dirty nor reach listeners.
            if (_suppressNotification)
                return;
            IsDirty = true;
            base.OnCollectionChanged(e);
        }

        private void Watch(T item, bool watch)
        {
            if (item is INotifyPropertyChanged observable)
            {
                // Removing the handler first keeps at most one subscription per item, even if it
                // is watched twice.
                observable.PropertyChanged -= Item_PropertyChanged;
                if (watch)
                    observable.PropertyChanged += Item_PropertyChanged;
            }
        }

        private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            IsDirty = true;
        }
    }
}
