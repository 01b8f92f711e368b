/*
 * Extends BindingList so that a bound grid can sort by a column. ApplySortCore sorts the
 * underlying list in place with ObjectPropertyCompare, records the column and direction, and
 * raises a Reset so the grid redraws every row. RemoveSortCore only clears the sorted flag and the
 * column; the items keep their sorted order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace StockApp.controls
{
    /// <summary>
    /// 可排序的绑定集合，DataGridView 点击列头时按该列属性排序
    /// (排序比较用 ObjectPropertyCompare)
    /// </summary>
    public class BindingCollection<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        /// <summary>
        /// 支持排序
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        /// <summary>
        /// 是否已排序
        /// </summary>
        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        /// <summary>
        /// 排序方向
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        /// <summary>
        /// 排序的列(属性)
        /// </summary>
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        /// <summary>
        /// 按列排序
        /// </summary>
        /// <param name="property">列对应的属性</param>
        /// <param name="direction">排序方向</param>
        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // Items is the inner list, and the cast succeeds only when it is a List<T>, as it is
            // with the default constructor. Otherwise nothing is sorted and IsSortedCore reports
            // false, though the column and direction are still recorded.
            List<T> items = this.Items as List<T>;
            if (items != null)
            {
                ObjectPropertyCompare<T> pc = new ObjectPropertyCompare<T>(property, direction);
                items.Sort(pc);
                isSorted = true;
            }
            else
            {
                isSorted = false;
            }
            sortProperty = property;
            sortDirection = direction;
            // A Reset with index -1 tells bound controls that the whole list changed, since
            // sorting can move every row at once.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// 取消排序
        /// </summary>
        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
    }
}
