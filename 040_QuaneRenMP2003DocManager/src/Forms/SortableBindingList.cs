using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Список для привязки к гриду с сортировкой по щелчку на заголовке колонки
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IList<T> list)
            : base(list)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            items.Sort(delegate(T x, T y)
            {
                int result = Comparer<object>.Default.Compare(prop.GetValue(x), prop.GetValue(y));
                return direction == ListSortDirection.Ascending ? result : -result;
            });
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }
    }
}
