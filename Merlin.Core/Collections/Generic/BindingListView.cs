/*
 * Holds every item in a private list in adding order and fills the base list, which bound controls
 * see, with a filtered and sorted view of it. Changing the string filter, the predicate or the
 * sort calls Refresh to rebuild the view, and the item overrides keep both lists in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Merlin.Core.ComponentModel;

namespace Merlin.Core.Collections.Generic
{
    /// <summary>
    /// A binding list that shows its items sorted and filtered while it keeps every item in the
    /// order of adding.
    /// </summary>
    public class BindingListView<T> : BindingList<T> where T : BindingBase
    {
        /// <summary>
        /// Every item in adding order, hidden ones included; the base Items holds only the shown
        /// view.
        /// </summary>
        private readonly List<T> _source = new List<T>();
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;
        private string _filter;
        private Predicate<T> _filterPredicate;

        /// <summary>
        /// Raised before removal, so handlers can still read the item at Index.
        /// </summary>
        public event EventHandler<RemovingItemEventArgs> RemovingItem;

        /// <summary>
        /// The name of the property the view is sorted by, ascending.
        /// </summary>
        public string Sort
        {
            get { return _sortProperty?.Name; }
            // An unknown name finds no property, so ApplySortCore throws ArgumentException; this
            // setter always sorts ascending.
            set { ApplySortCore(TypeDescriptor.GetProperties(typeof(T))[value], ListSortDirection.Ascending); }
        }

        public bool IsSorted
        {
            get { return IsSortedCore; }
        }

        /// <summary>
        /// "Property=value": shows the items whose property reads as the text after the first "=".
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                _filter = value;
                Refresh();
            }
        }

        public Predicate<T> FilterPredicate
        {
            get { return _filterPredicate; }
            set
            {
                _filterPredicate = value;
                Refresh();
            }
        }

        public bool IsChanged
        {
            // Looks at all items, not just the shown ones.
            get { return _source.Any(item => item.IsChanged); }
        }

        protected override bool IsSortedCore
        {
            get { return _sortProperty != null; }
        }

        public void RemoveSort()
        {
            RemoveSortCore();
        }

        public void RemoveFilter()
        {
            // Clears the text filter without a refresh of its own; the FilterPredicate setter then
            // refreshes once for both.
            _filter = null;
            FilterPredicate = null;
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            _sortProperty = prop ?? throw new ArgumentException("No such property to sort by.", nameof(prop));
            _sortDirection = direction;
            Refresh();
        }

        protected override void RemoveSortCore()
        {
            _sortProperty = null;
            Refresh();
        }

        /// <summary>
        /// Builds the item through AddingNew's NewObject or, failing that, through the item's own
        /// parameterless constructor, private or not.
        /// </summary>
        protected override object AddNewCore()
        {
            var e = new AddingNewEventArgs();
            OnAddingNew(e);
            var item = (T)(e.NewObject ?? Activator.CreateInstance(typeof(T), true));
            // Add goes through InsertItem, so the item is appended to both lists and stays last in
            // the view until the next Refresh.
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, T item)
        {
            // Always appended, whatever the index, so the private list keeps adding order while
            // the view places the item where asked.
            _source.Add(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            _source[_source.IndexOf(this[index])] = item;
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            RemovingItem?.Invoke(this, new RemovingItemEventArgs(index));
            _source.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            _source.Clear();
            base.ClearItems();
        }

        private void Refresh()
        {
            IEnumerable<T> view = _source;
            if (!string.IsNullOrEmpty(_filter))
            {
                int equals = _filter.IndexOf('=');
                // Example: "Color = Red" splits at the first '=' into property Color and value
                // Red, both trimmed.
                var property = TypeDescriptor.GetProperties(typeof(T))[_filter.Substring(0, equals).Trim()];
                string value = _filter.Substring(equals + 1).Trim();
                // Compares text with case-sensitive ordinal equality; Convert.ToString turns null
                // into an empty string, so "Color=" keeps the items whose Color is null.
                view = view.Where(item => Convert.ToString(property.GetValue(item)) == value);
            }
            if (_filterPredicate != null)
                view = view.Where(item => _filterPredicate(item));
            // Comparer<object>.Default compares through IComparable and ranks null below any
            // value; OrderBy is stable, so equal keys keep adding order.
            if (_sortProperty != null)
                view = _sortDirection == ListSortDirection.Ascending
                    ? view.OrderBy(item => _sortProperty.GetValue(item), Comparer<object>.Default)
                    : view.OrderByDescending(item => _sortProperty.GetValue(item), Comparer<object>.Default);

            var shown = view.ToList();
            Items.Clear();
            // Filling Items directly skips InsertItem, so nothing is added to the private list
            // twice and no per-item ListChanged is raised; ResetBindings then notifies bound
            // controls once.
            shown.ForEach(Items.Add);
            ResetBindings();
        }
    }

    public class RemovingItemEventArgs : EventArgs
    {
        public RemovingItemEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }
}
