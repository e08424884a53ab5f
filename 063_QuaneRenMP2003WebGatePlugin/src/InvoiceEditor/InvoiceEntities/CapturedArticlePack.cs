using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Пакет номенклатуры с выбранным количеством (позиция корзины).
    /// </summary>
    public class CapturedArticlePack : ArticlePack
    {
        Gl.Units.Quantity quantity;

        public CapturedArticlePack(ArticlePack articlePack, Gl.Units.Quantity eQuantity)
            : base(articlePack)
        {
            quantity = eQuantity;
        }

        /// <summary>
        /// Выбранное количество
        /// </summary>
        public Gl.Units.Quantity Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        /// <summary>
        /// Стоимость по цене пакета: количество * цена
        /// </summary>
        public virtual Gl.Units.Money AccuratePrice
        {
            get { return this.quantity * this.PackPrice; }
        }
    }
}
