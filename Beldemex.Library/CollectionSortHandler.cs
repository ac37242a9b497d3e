using System.ComponentModel;

namespace Beldemex.Library
{
    /// <summary>
    /// Sorts a collection view by one property at a time, as column headers do.
    /// </summary>
    public class CollectionSortHandler
    {
        private readonly ICollectionView _view;

        public CollectionSortHandler(ICollectionView view)
        {
            _view = view;
        }

        /// <summary>
        /// The property the view is sorted by again flips the direction; another one sorts
        /// ascending.
        /// </summary>
        public void UpdateSort(string property)
        {
            var direction = ListSortDirection.Ascending;
            if (_view.SortDescriptions.Count > 0 && _view.SortDescriptions[0].PropertyName == property
                && _view.SortDescriptions[0].Direction == ListSortDirection.Ascending)
            {
                direction = ListSortDirection.Descending;
            }

            _view.SortDescriptions.Clear();
            _view.SortDescriptions.Add(new SortDescription(property, direction));
        }
    }
}
