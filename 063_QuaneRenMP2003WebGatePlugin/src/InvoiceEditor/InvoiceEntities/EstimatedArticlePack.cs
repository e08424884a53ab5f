using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Позиция корзины, оцененная сервером: сумма позиции и скидка по ней.
    /// </summary>
    public class EstimatedArticlePack : CapturedArticlePack
    {
        Gl.Units.Money accuratePrice;
        Gl.Units.Money discountValue;

        public EstimatedArticlePack(CapturedArticlePack capturedArticlePack, Gl.Units.Money eAccuratePrice, Gl.Units.Money eDiscountValue)
            : base(capturedArticlePack, capturedArticlePack.Quantity)
        {
            accuratePrice = eAccuratePrice;
            discountValue = eDiscountValue;
        }

        /// <summary>
        /// Сумма позиции без скидки (по ответу сервера)
        /// </summary>
        public override Gl.Units.Money AccuratePrice
        {
            get { return this.accuratePrice; }
        }

        public Gl.Units.Money DiscountValue
        {
            get { return this.discountValue; }
        }

        /// <summary>
        /// Сумма позиции с учетом скидки
        /// </summary>
        public Gl.Units.Money EstimatedPrice
        {
            get { return this.accuratePrice - this.discountValue; }
        }
    }
}
