using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// сущьность - метаинформация номенклатуры
    /// </summary>
    public class Article : DeletableEntity<Article>
    {
        #region Поля

        /// <summary>
        /// первичный ключ номенклатуры
        /// </summary>
        private ArticlePrimaryKey articlePrimaryKey;

        /// <summary>
        /// название
        /// </summary>
        private string name;

        /// <summary>
        /// полное название
        /// </summary>
        private string fullName;

        #endregion

        /// <summary>
        /// коснтруктор экземпляра класса по умолчанию
        /// </summary>
        protected Article()
        {
        }

        /// <summary>
        /// конструктор для позиции номенклатуры
        /// </summary>
        /// <param name="articleId">код позиции номенклатуры </param>
        /// <param name="eName">назнвание позиции номенклатуры</param>
        /// <param name="eFullName">полное название</param>
        public Article(int articleId, string eName, string eFullName)
        {
            // Both names are required; the full name is compared by content, so null is kept out.
            if (eName == null) throw new ArgumentNullException("eName");
            if (eFullName == null) throw new ArgumentNullException("eFullName");

            // The article code is the whole identity used by Equals and GetHashCode.
            this.articlePrimaryKey = new ArticlePrimaryKey(articleId);
            this.name = eName;
            this.fullName = eFullName;

        }

        #region Свойства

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
        /// полное название
        /// </summary>
        public string FullName
        {
            get
            {
                return this.fullName;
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
        public override Article Clone()
        {
            // The protected constructor leaves all fields null until CloneTo fills them.
            Article copy = new Article();
            this.CloneTo(copy);
            return copy;
        }

        /// <summary>
        /// 1. Клонирует содержимое объекта в целевой объект
        /// 2. вызывает "OnPropertyChanged(string.Empty);"
        /// </summary>
        /// <param name="target">целевой объект</param>
        public override void CloneTo(Article target)
        {
            // The key is cloned so the copy does not share a mutable key object.
            target.articlePrimaryKey = this.articlePrimaryKey.Clone();
            target.name = this.name;
            target.fullName = this.fullName;

            // The base runs last, so the copy's state and deletion flag are set after the fields,
            // then one all-properties notification goes out.
            base.CloneTo(target);
        }

        /// <summary>
        /// сравнение по содержанию
        /// </summary>
        /// <param name="target">экземпляр для сравнения</param>
        /// <returns>результат сравнения</returns>
        public override bool EqualsByContent(Article target)
        {
            // A null target is unequal rather than an error.
            if (target == null) return false;

            // Deletion flag and state are not compared, so a deleted and a live copy with the same
            // data count as equal.
            return target.articlePrimaryKey.Equals(this.articlePrimaryKey)
                && target.name == this.name
                && target.fullName == this.fullName;
        }

        #endregion

    }
}
