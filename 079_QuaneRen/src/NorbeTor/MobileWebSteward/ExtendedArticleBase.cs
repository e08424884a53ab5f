using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - расширенная номенклатура
    /// </summary>
    public class ExtendedArticleBase : ArticleBase, ICloneableTo<ExtendedArticleBase>
    {
        #region POLA
        private StockArticlePack defaultPack;
        private bool hasSeveralPacks;
        #endregion

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        protected ExtendedArticleBase()
            : base()
        {
        }
        /// <summary>
        /// конструктор
        /// </summary>
        public ExtendedArticleBase(ArticleBase articleBase, StockArticlePack eDefaultPack, bool eHasSeveralPacks)
            : base(articleBase.ArticlePrimaryKey.ArticleId, articleBase.Name, articleBase.DefaultPackPrimaryKey.PackId)
        {
            // The default pack must belong to this same article; a pack of another article is
            // rejected.
            if (!articleBase.PrimaryKey.Equals(eDefaultPack.ArticlePrimaryKey))
                throw new ArgumentException("articleBase.PrimaryKey should have the same value as eDefaultPack.ArticlePrimaryKey");

            // The pack is stored as given, not copied, so later changes to it show here.
            this.defaultPack = eDefaultPack;
            this.hasSeveralPacks = eHasSeveralPacks;
        }

        #region properties
        /// <summary>
        /// default pack of the article
        /// </summary>
        public StockArticlePack DefaultPack
        {
            get { return this.defaultPack; }
        }

        /// <summary>
        /// если false, то использовать articleBase.DefaultPackPrimaryKey
        /// </summary>
        public bool HasSeveralPacks
        {
            get { return this.hasSeveralPacks; }
        }
        #endregion

        #region members of ExtendedArticleBase
            /// <summary>
            /// clone object to target object
            /// </summary>
        public new void CloneTo(ExtendedArticleBase target)
        {
            // Because this CloneTo hides the base one, it runs only when called through an
            // ExtendedArticleBase reference; a call through ArticleBase skips the pack fields
            // below.
            base.CloneTo(target);
            // Assumes a default pack is set; the public constructor always sets one.
            target.defaultPack = defaultPack.Clone();
            target.hasSeveralPacks = hasSeveralPacks;
        }
        /// <summary>
        /// Clones this instance and gives us new instance
        /// </summary>
        /// <returns>new cloned instance</returns>
        public ExtendedArticleBase Clone()
        {
            // Clone is not an override, so ArticleBase.Clone on this instance returns a plain
            // ArticleBase.
            ExtendedArticleBase target = new ExtendedArticleBase();
            CloneTo(target);
            return target;
        }
        #endregion members of ExtendedArticleBase
    }
}
