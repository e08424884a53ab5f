using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// базовая реализация позиции номенклатуры
    /// </summary>
    public class ArticleBase : DeletableEntity<ArticleBase>
    {
        #region POLA

        /// <summary>
        /// первичный ключ номенклатуры
        /// </summary>
        private ArticlePrimaryKey articlePrimaryKey;

        /// <summary>
        /// название
        /// </summary>
        private string name;

        /// <summary>
        /// первичный ключ пакета номенклатуры по умолчанию
        /// </summary>
        private PackPrimaryKey defaultPackPrimaryKey;
        #endregion

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        protected ArticleBase()
        {
        }

        /// <summary>
        /// конструктор для позиции номенклатуры
        /// </summary>
        /// <param name="articleId">код позиции номенклатуры </param>
        /// <param name="eName">назнвание позиции номенклатуры</param>
        /// <param name="defaultPackId">код пакета по умолчанию</param>
        public ArticleBase(int articleId, string eName, int defaultPackId)
        {
            // Only the name is checked; keys are built from the plain integer codes.
            if (eName == null) throw new ArgumentNullException("eName");

            this.articlePrimaryKey = new ArticlePrimaryKey(articleId);

            this.name = eName;
            this.defaultPackPrimaryKey = new PackPrimaryKey(defaultPackId);
        }

        #region properties
        /// <summary>
        /// первичный ключ номенклатуры
        /// </summary>
        public ArticlePrimaryKey ArticlePrimaryKey
        {
            get
            {
                return this.articlePrimaryKey;
            }
        }

        /// <summary>
        /// название
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// первичный ключ пакета номенклатуры по умолчанию
        /// </summary>
        public PackPrimaryKey DefaultPackPrimaryKey
        {
            get
            {
                return this.defaultPackPrimaryKey;
            }
        }
        #endregion

        #region implementation of EntityBaseObject

        /// <summary>
        /// первичный ключ
        /// </summary>
        public override PrimaryKey PrimaryKey
        {
            get
            {
                return this.ArticlePrimaryKey;
            }
        }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public override ArticleBase Clone()
        {
            // The protected constructor leaves every field null; CloneTo fills them in.
            ArticleBase copy = new ArticleBase();
            this.CloneTo(copy);
            return copy;
        }

        /// <summary>
        /// 1. Клонирует содержимое объекта в переданный в целевой объект
        /// 2. вызывает "OnPropertyChanged(string.Empty);"
        /// </summary>
        /// <param name="target">целевой объект</param>
        public override void CloneTo(ArticleBase target)
        {
            // The key is cloned, not shared, so the copy owns its own key object.
            target.articlePrimaryKey = this.articlePrimaryKey.Clone();
            target.name = this.name;
            // The default pack key may be null on objects built through the protected constructor,
            // so it is cloned only when present.
            target.defaultPackPrimaryKey = this.defaultPackPrimaryKey != null ? ((this.defaultPackPrimaryKey.Clone())) : null;

            // The base call comes last so its change notification fires after all fields are
            // filled.
            base.CloneTo(target);
        }

        /// <summary>
        /// сравнение по содержанию
        /// </summary>
        public override bool EqualsByContent(ArticleBase target)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
