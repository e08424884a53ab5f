/*
 * Wraps a list of estimated article packs and sums three of their figures into totals: accurate
 * price, estimated price and discount value. The totals are computed once in the constructor and
 * cached, so the getters return those stored results. The list passed in is kept by reference, so
 * later changes to it show up in enumeration, indexing and Count but not in the totals.
 */
using System.Collections.Generic;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    public class EstimatedBasket : IEnumerable<EstimatedArticlePack>
    {
        /// <summary>
        /// Private and leaves every field unset, so outside code must go through the constructor
        /// that takes the pack list.
        /// </summary>
        private EstimatedBasket() { }

        public EstimatedBasket(List<EstimatedArticlePack> eEstimatedPacks)
        {
            // The list is stored without a null check; a null list makes the first calculation
            // below throw NullReferenceException when its foreach starts.
            this.estimatedPacks = eEstimatedPacks;

            // All three totals must be computed after the list is assigned, since each calculation
            // iterates it; an empty list gives a default Money for every total.
            this.accuratePrice = this.CalculateAccuratePrice();
            this.estimatedPrice = this.CalculteEstimatedPrice();
            this.discountValue = this.CalculateDiscountValue();
        }

        /// <summary>
        /// Индексатор коллекции товара
        /// </summary>
        public EstimatedArticlePack this[int index]
        {
            get
            {
                return this.estimatedPacks[index];
            }
        }

        /// <summary>
        /// Количество товара в коллекции
        /// </summary>
        public int Count
        {
            get
            {
                return this.estimatedPacks.Count;
            }
        }

        /// <summary>
        /// Рассчитанная точная цена выбранной коллекции артикулов
        /// </summary>
        public Gl.Units.Money AccuratePrice
        {
            get
            {
                return this.accuratePrice;
            }
        }

        public Gl.Units.Money EstimatedPrice
        {
            get
            {
                return this.estimatedPrice;
            }
        }

        public Gl.Units.Money DiscountValue
        {
            get
            {
                return this.discountValue;
            }
        }

        Gl.Units.Money CalculateAccuratePrice()
        {
            Gl.Units.Money sum = new Gl.Units.Money();
            foreach (EstimatedArticlePack pack in this.estimatedPacks)
            {
                sum += pack.AccuratePrice;
            }
            return sum;
        }

        Gl.Units.Money CalculteEstimatedPrice()
        {
            Gl.Units.Money sum = new Gl.Units.Money();
            foreach (EstimatedArticlePack pack in this.estimatedPacks)
            {
                sum += pack.EstimatedPrice;
            }
            return sum;
        }

        /// <summary>
        /// Sums each pack's own discount value rather than subtracting the estimated total from the
        /// accurate total.
        /// </summary>
        Gl.Units.Money CalculateDiscountValue()
        {
            Gl.Units.Money sum = new Gl.Units.Money();
            foreach (EstimatedArticlePack pack in this.estimatedPacks)
            {
                sum += pack.DiscountValue;
            }
            return sum;
        }

        #region IEnumerable<EstimatedArticlePack> Members

        public IEnumerator<EstimatedArticlePack> GetEnumerator()
        {
            return this.estimatedPacks.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.estimatedPacks.GetEnumerator();
        }

        #endregion

        List<EstimatedArticlePack> estimatedPacks;
        Gl.Units.Money accuratePrice;
        Gl.Units.Money estimatedPrice;
        Gl.Units.Money discountValue;
    }
}
