using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
    /// <summary>
    /// Implementation of IEntityCollectionBase.
    /// </summary>
    /// <typeparam name="T">Тип элемента коллекции.</typeparam>
    [Serializable]
    public class EntityCollectionBase<T> : IEntityCollectionBase<T>, IEnumerable<T>, ICloneableTo<EntityCollectionBase<T>>, IEquatableByContent<EntityCollectionBase<T>>
        where T : class, ICloneableTo<T>, IEquatableByContent<T>
    {
        #region Fields

        /// <summary>
        /// Элементы коллекции.
        /// </summary>
        protected List<T> items;
        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Creates object instance.
        /// </summary>
        protected EntityCollectionBase()
        {
            // The collection starts empty; CloneTo fills it.
            this.items = new List<T>();
        }


        /// <summary>
        /// Creates object instance.
        /// </summary>
        /// <param name="items">Элементы.</param>
        public EntityCollectionBase(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            // The list is copied, so later changes to the source sequence do not show here; the
            // elements themselves are shared.
            this.items = new List<T>(items);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Возвращает кол-во элементов в коллекции.
        /// </summary>
        /// <returns>Кол-во.</returns>
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        /// <summary>
        /// Возвращает элемент массива по индексу.
        /// </summary>
        /// <param name="index">индекс.</param>
        /// <returns>Elem.</returns>
        public T this[int index]
        {
            get
            {
                return items[index];
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Возвращает хеш код, объединяющий (по ИЛИ) хеш коды элементов, т.е. опирается на "T.GetHashCode()".
        /// </summary>
        /// <returns>Код.</returns>
        protected int GetHashCodeByContent()
        {
            // The hash starts at 1, so an empty collection gives 1; OR-ing ignores element order
            // and duplicates.
            int accum = 1;
            foreach (T t in items)
            {
                    // Throws on a null element.
                    accum = accum | t.GetHashCode();

            }
            return accum;
        }

        #region GetEnumerator

        /// <summary>
        /// Возвращает enumerator для итерирования по элементам коллекции.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public virtual IEnumerator<T> GetEnumerator()
        {
            return ((IEnumerable<T>)this.items).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)this.items).GetEnumerator();
        }
        #endregion
        #endregion

        #region ICloneableTo<EntityCollectionBase<T>> Members

        /// <summary>
        /// Клонирует объект в target
        /// </summary>
        /// <param name="target">Целевой объект.</param>
        public virtual void CloneTo(EntityCollectionBase<T> target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            // The target's old items are dropped before the deep copy.
            target.items.Clear();
            foreach (T t in items)
                target.items.Add(t.Clone());
        }


        /// <summary>
        /// Клонирует объект
        /// </summary>
        /// <returns>Копия объекта.</returns>
        public virtual EntityCollectionBase<T> Clone()
        {
            EntityCollectionBase<T> target = new EntityCollectionBase<T>();
            CloneTo(target);
            return target;
        }
        #endregion

        #region IEquatableByContent<EntityCollectionBase<T>> Members

        /// <summary>
        /// Сравнение по содержанию
        /// </summary>
        public virtual bool EqualsByContent(EntityCollectionBase<T> target)
        {
            // A null target throws here rather than returning false.
            if (target.items.Count != this.items.Count)
                return false;

            // Each element needs some match in the target, but matches are not used up, so {a, a,
            // b} equals {a, b, b} when counts agree.
            foreach (T t0 in items)
            {
                bool hasSimilar = false;
                foreach (T t1 in target.items)
                {
                    // Null entries in the target are skipped; a null entry in this collection
                    // throws when the target has a non-null element.
                    if (t1 != null && t1.EqualsByContent(t0))
                    {
                        hasSimilar = true;
                        break;
                    }
                }
                if (!hasSimilar)
                    return false;
            }
            return true;
        }
        #endregion
    }
}
