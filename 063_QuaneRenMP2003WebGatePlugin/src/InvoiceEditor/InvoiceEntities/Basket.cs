/*
 * Keeps a mutable list of captured article packs, each an article pack with a quantity, and totals
 * their accurate prices on demand. Adding, removing, subtracting and setting all find an existing
 * entry through the equality of CapturedArticlePack. Adding the same pack twice therefore merges
 * the quantities instead of creating a second entry. Subtracting hands off to removal or to
 * quantity setting depending on how much remains. Enumeration, indexing and the exposed list all
 * read the same underlying list.
 */
using System;
using System.Collections.Generic;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    public class Basket : IEnumerable<CapturedArticlePack>
    {
        /// <summary>
        /// Default ctor
        /// </summary>
        public Basket()
        {
            this.capturedArticlePacks = new List<CapturedArticlePack>();
        }

        /// <summary>
        /// Рассчитанная точная цена выбранной коллекции артикулов
        /// </summary>
        public Gl.Units.Money AccuratePrice
        {
            // Recomputed on every read by summing each entry's accurate price into a
            // default-constructed Money, so an empty basket yields that default value.
            get
            {
                Gl.Units.Money sum = new Gl.Units.Money();
                foreach (var item in this.capturedArticlePacks)
                {
                    sum += item.AccuratePrice;
                }
                return sum;
            }
        }

        /// <summary>
        /// Индексатор коллекции товара
        /// </summary>
        public CapturedArticlePack this[int index]
        {
            get
            {
                return this.capturedArticlePacks[index];
            }
        }

        /// <summary>
        /// Количество товара в коллекции
        /// </summary>
        public int Count
        {
            get
            {
                return this.capturedArticlePacks.Count;
            }
        }

        /// <summary>
        /// Получить коллекцию захваченного товара
        /// </summary>
        public List<CapturedArticlePack> CapturedArticlePacks
        {
            // Returns the internal list itself, so adding or removing items through it changes
            // this basket directly and skips the merging done by AddArticlePack.
            get
            {
                return this.capturedArticlePacks;
            }
        }

        public void AddArticlePack(ArticlePack articlePack, Gl.Units.Quantity quantity)
        {
            if (articlePack == null)
            {
                throw new ArgumentNullException("articlePack");
            }

            // The new entry is both the search key for IndexOf and, when no match exists, the item
            // appended; on a match it is dropped and only the quantity is added to the stored
            // entry.
            CapturedArticlePack capturedArticlePack = new CapturedArticlePack(articlePack, quantity);
            int index = this.capturedArticlePacks.IndexOf(capturedArticlePack);
            if (index < 0)
            {
                this.capturedArticlePacks.Add(capturedArticlePack);
            }
            else
            {
                this.capturedArticlePacks[index].Quantity += quantity;
            }
        }

        public void RemoveArticlePack(ArticlePack articlePack)
        {
            if (articlePack == null)
            {
                throw new ArgumentNullException("articlePack");
            }

            // A throwaway entry with a default quantity is built only to serve as the search key
            // for IndexOf.
            CapturedArticlePack capturedArticlePack = new CapturedArticlePack(articlePack, 
                new Gl.Units.Quantity());
            int index = this.capturedArticlePacks.IndexOf(capturedArticlePack);
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("articlePack does not exist in collection!");
            }

            this.capturedArticlePacks.RemoveAt(index);
        }

        public void SubtractArticlePack(ArticlePack articlePack, Gl.Units.Quantity quantity)
        {
            if (articlePack == null)
            {
                throw new ArgumentNullException("articlePack");
            }

            CapturedArticlePack capturedArticlePack =
                this.capturedArticlePacks.Find(match => match.Equals(articlePack));
            if (capturedArticlePack == null)
            {
                throw new ArgumentOutOfRangeException("articlePack doesn't exist in captured list!");
            }

            // When the requested amount meets or exceeds what is held, the whole entry is removed;
            // otherwise the remainder is stored. Holding 5 and subtracting 2 leaves 3, while
            // subtracting 5 or 7 removes the entry.
            if (capturedArticlePack.Quantity <= quantity)
            {
                this.RemoveArticlePack(articlePack);
            }
            else
            {
                this.SetArticlePackQuantity(articlePack, capturedArticlePack.Quantity - quantity);
            }
        }

        public void SetArticlePackQuantity(ArticlePack articlePack, Gl.Units.Quantity quantity)
        {
            if (articlePack == null)
            {
                throw new ArgumentNullException("articlePack");
            }

            CapturedArticlePack capturedArticlePack =
                this.capturedArticlePacks.Find(match => match.Equals(articlePack));
            if (capturedArticlePack == null)
            {
                throw new ArgumentOutOfRangeException("articlePack doesn't exist in captured list!");
            }

            // Assigns the quantity as given, replacing the previous value rather than adding to
            // it.
            capturedArticlePack.Quantity = quantity;
        }

        public bool Contains(ArticlePack articlePack)
        {
            CapturedArticlePack capturedArticlePack = new CapturedArticlePack(articlePack,
                new Gl.Units.Quantity());
            return this.capturedArticlePacks.Contains(capturedArticlePack);
        }

        public void Clear()
        {
            this.capturedArticlePacks.Clear();
        }

        #region IEnumerable<CapturedArticlePack> Members

        public IEnumerator<CapturedArticlePack> GetEnumerator()
        {
            return this.capturedArticlePacks.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.capturedArticlePacks.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Backing store for all members; created in the constructor and never reassigned.
        /// </summary>
        List<CapturedArticlePack> capturedArticlePacks;
    }
}
