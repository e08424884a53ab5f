using System;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    /// <summary>
    /// Позиция номенклатуры вместе с её пакетом по умолчанию (с остатком и ценой).
    /// </summary>
    public class ExtendedArticleBase : ArticleBase
    {
        StockArticlePack defaultPack;
        bool hasSeveralPacks;

        public ExtendedArticleBase(ArticleBase articleBase, StockArticlePack eDefaultPack, bool eHasSeveralPacks)
            : base(articleBase.PrimaryKey, articleBase.SalesAreaPrimaryKey, articleBase.Name, articleBase.DefaultPackPrimaryKey)
        {
            if (eDefaultPack == null)
            {
                throw new ArgumentNullException("eDefaultPack");
            }
            defaultPack = eDefaultPack;
            hasSeveralPacks = eHasSeveralPacks;
        }

        public StockArticlePack DefaultPack
        {
            get { return this.defaultPack; }
        }

        /// <summary>
        /// Если false, у позиции один пакет - пакет по умолчанию
        /// </summary>
        public bool HasSeveralPacks
        {
            get { return this.hasSeveralPacks; }
        }
    }
}
