using QuaneRen.MP2003.WebGate.Plugin.DbSupport;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Пакет номенклатуры с остатком на точке реализации.
    /// </summary>
    public class StockArticlePack : ArticlePack
    {
        Gl.Units.Quantity quantity;
        string remark;

        public StockArticlePack(PrimaryKey eArticlePrimaryKey, PrimaryKey eSalesAreaPrimaryKey, string eName, string eFullName,
            PrimaryKey ePackPrimaryKey, string ePackName, Gl.Units.Money ePackPrice, Gl.Units.Quantity eQuantity,
            string eRemark, Gl.Units.Quantity.QuantityTypes eQuantityType, Gl.Units.Quantity.PartialTypes ePartialType)
            : base(eArticlePrimaryKey, eSalesAreaPrimaryKey, eName, eFullName, ePackPrimaryKey, ePackName, ePackPrice,
                eQuantityType, ePartialType)
        {
            quantity = eQuantity;
            remark = eRemark;
        }

        /// <summary>
        /// Остаток
        /// </summary>
        public Gl.Units.Quantity Quantity
        {
            get { return this.quantity; }
        }

        public string Remark
        {
            get { return this.remark; }
        }
    }
}
