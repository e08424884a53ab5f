using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CommonUnits.UserInterface
{
    /// <summary>
    /// List view reflector whose item conversion is supplied as a delegate instead of a subclass
    /// override.
    /// </summary>
    public class DelegatedListViewReflector<T> : CommonListViewReflector<T>
        where T : class
    {
        #region Types

        public delegate ListViewItem ListViewReflectHandler(T item);

        #endregion

        #region Fields

        ListViewReflectHandler reflectHandler;

        #endregion

        #region Ctor

        /// <summary>
        /// Creates a reflector instance
        /// </summary>
        /// <param name="listView">A ListView instance to reflect items in</param>
        /// <param name="items">A collection of items to reflect in the specified ListView</param>
        /// <param name="reflectHandler">A method to call in order to prepare <see cref="System.Windows.Forms.ListViewItem"/>
        /// for the specified item.
        /// </param>
        /// <exception cref="System.ArgumentNullException" />
        private DelegatedListViewReflector(ListView listView, ICollection<T> items, ListViewReflectHandler reflectHandler)
            : base(listView, items)
        {
            if (reflectHandler == null)
            {
                throw new ArgumentNullException("reflectHandler");
            }

            this.reflectHandler = reflectHandler;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Whatever the handler returns is used as the list item for this element.
        /// </summary>
        protected override ListViewItem ReflectItem(T item)
        {
            return reflectHandler(item);
        } 
        #endregion
    }
}
