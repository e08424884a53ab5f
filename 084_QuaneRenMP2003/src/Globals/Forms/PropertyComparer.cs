using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Sorts items by a property chosen through its descriptor, for example for a bound grid.
    /// </summary>
    public class PropertyComparer<T> :
            System.Collections.Generic.IComparer<T>
    {
        private PropertyDescriptor property;
        private ListSortDirection direction;
        public PropertyComparer(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }
        #region IComparer<T> Members
        /// <summary>
        /// The property is looked up by name on each object's runtime type. A missing property
        /// causes a NullReferenceException, and a null obj1 fails as well.
        /// </summary>
        public int Compare(T obj1, T obj2)
        {
            // Get property values
            object value1 = GetPropertyValue(obj1, property.Name);
            object value2 = GetPropertyValue(obj2, property.Name);

            // Determine sort order
            if (direction == ListSortDirection.Ascending)
            {
                return CompareAscending(value1, value2);
            }
            else
            {
                return CompareDescending(value1, value2);
            }

        }
        #endregion

        public bool Equals(T obj1, T obj2)
        {
            return obj1.Equals(obj2);
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        /// A null val1 throws. For IComparable values, val2 must be of a type that val1's CompareTo
        /// accepts. Values that are neither comparable nor equal fall back to comparing their text.
        /// </summary>
        private int CompareAscending(object val1, object val2)
        {
            int result;

            // If values implement IComparable
            if (val1 is IComparable)
            {
                result = ((IComparable)val1).CompareTo(val2);
            }
            // If values don't implement IComparable but are equivalent
            else if (val1.Equals(val2))
            {
                result = 0;

            }
            // Values don't implement IComparable and are not equivalent, so compare as string values
            else
            {
                result = val1.ToString().CompareTo(val2.ToString());
            }

            return result;
        }

        private int CompareDescending(object val1, object val2)
        {
            // Negates the ascending result, so equal values stay 0.
            return CompareAscending(val1, val2) * -1;
        }

        // Get value of supplied property
        private object GetPropertyValue(T value, string property)
        {
            PropertyInfo propertyInfo = value.GetType().GetProperty(property);
            return propertyInfo.GetValue(value, null);
        }

    }

}
