/*
 * Compares two objects by one property's value so a DataGridView column can be sorted. The
 * constructor fixes the property and direction, Compare reads that property from each object by
 * reflection, and the sign of the result is reversed for descending order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace StockApp
{
    /// <summary>
    /// 用于实现DataGridView的属性值 列排序
    /// </summary>
    public class ObjectPropertyCompare<T> : IComparer<T>
    {
        private PropertyDescriptor property;

        private ListSortDirection direction;
        /// <summary>
        /// 用于实现DataGridView的属性值 列排序
        /// </summary>
        public ObjectPropertyCompare(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        /// <summary>
        /// 用于实现DataGridView的属性值 列排序
        /// </summary>
        public int Compare(T x, T y)
        {

            // The property is looked up by name on each object's runtime type, so x and y may be
            // different types as long as both have a property with that name.
            object xValue = x.GetType().GetProperty(property.Name).GetValue(x, null);
            object yValue = y.GetType().GetProperty(property.Name).GetValue(y, null);

            int result;
            if (xValue == null || yValue == null)
            {
                // Nulls sort first: a null x against y = 5 gives 0 - 1 = -1, and two nulls give 0.
                result = (xValue == null ? 0 : 1) - (yValue == null ? 0 : 1);
            }
            else if (xValue is IComparable)
            {
                result = ((IComparable)xValue).CompareTo(yValue);
            }
            else if (xValue.Equals(yValue))
            {
                result = 0;
            }
            else result = xValue.ToString().CompareTo(yValue.ToString());

            if (direction == ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                // Descending just negates the result, so -1 becomes 1 and 0 stays 0.
                return result * -1;
            }
        }
    }

}
