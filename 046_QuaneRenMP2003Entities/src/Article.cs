/*
 * Represents a product record with ids, names, a tax group and a pack list, where the tax group
 * and packs are fetched lazily through an IArticleLoader the first time they are read. SetPacks
 * stores the packs and picks the default one as the current pack. CloneTo copies the scalar
 * fields, clones the pack collection and points the current pack at the matching copy. Equality
 * uses only dbId, while CompareByContent checks every scalar field. CheckFillData reads the fields
 * directly and loads nothing, so it belongs after the related data is in place.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Товар
    /// </summary>
    [Serializable]
    public class Article : ICloneable
    {
        /// <summary>
        /// Database key; it is the only field used by Equals and GetHashCode.
        /// </summary>
        int dbId;
        int grpId;
        /// <summary>
        /// Nullable: an article may have no offer id.
        /// </summary>
        int? offerId = null;
        /// <summary>
        /// Fallback tax group id; TaxGrpId returns it only while no TaxGroup object has been set or
        /// loaded.
        /// </summary>
        int taxGrpId;
        string name;
        string sName;
        int artCode;
        bool isDeleted;

        int updateNumber = 0;

        /// <summary>
        /// Null until SetPacks runs or a read of Packs or CurrentPack triggers a load through
        /// articleLoader.
        /// </summary>
        private PackCollection packs;


        /// <summary>
        /// Excluded from serialization, so it is null on a deserialized article.
        /// </summary>
        [NonSerialized]
        private IArticleLoader articleLoader;

        private TaxGroup taxGroup;

        /// <summary>
        /// Set by SetPacks to the first pack flagged IsDefault; it stays as it was if no pack
        /// carries the flag.
        /// </summary>
        private Pack currentPack;

        /// <summary>
        /// Leaves every field at its default and the loader null; Clone uses it and then fills the
        /// instance through CloneTo.
        /// </summary>
        public Article()
        {
 
        }

        /// <summary>
        /// Copies the scalar fields of another article through the main constructor, which also
        /// checks name, sName and the loader, then installs the given packs.
        /// </summary>
        public Article(IArticleLoader articleLoader, Article article, IEnumerable<Pack> packs)
            : this(articleLoader, article.dbId, article.grpId, article.offerId, article.taxGrpId, 
            article.name, article.sName, article.artCode, article.isDeleted, article.updateNumber)
        {
            // This check runs only after the chained constructor has finished assigning fields.
            if (packs == null)
            {
                throw new ArgumentNullException("Packs");
            }

            this.SetPacks(packs);            
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="articleLoader">Загрузчик товаров</param>
        /// <param name="dbId">DB идентификатор товара</param>
        /// <param name="grpId">Идентификатор группы товара</param>
        /// <param name="offerId">Идентификатор оффера</param>
        /// <param name="taxGrpId">Идентификатор группы налога</param>
        /// <param name="name">Имя товара</param>
        /// <param name="sName">Sale name товара</param>
        /// <param name="artCode">Код товара</param>
        /// <param name="isDeleted">Пометка что товар удален</param>
        /// <param name="updateNumber">Идентификатор обновления</param>
        public Article(IArticleLoader articleLoader, int dbId, int grpId, int? offerId, int taxGrpId, string name, string sName, int artCode, bool isDeleted, int updateNumber)
        {
            // Name, sale name and loader are required; offerId may be null and the numeric ids are
            // not checked.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (sName == null)
            {
                throw new ArgumentNullException("sName");
            }

            if (articleLoader == null)
            {
                throw new ArgumentNullException("articleLoader");
            }

            this.dbId = dbId;
            this.grpId = grpId;
            this.offerId = offerId;
            this.taxGrpId = taxGrpId;
            this.name = name;
            this.sName = sName;
            this.artCode = artCode;
            this.isDeleted = isDeleted;
            this.updateNumber = updateNumber;
            this.articleLoader = articleLoader;
        }


        #region Verification
        #endregion

        #region Properties
        #region general



        public int DbId
        {
            get { return dbId; }
            set { dbId = value; }
        }



        



        public int GrpId
        {
            get { return grpId; }
            set { grpId = value; }
        }



        





        public int? OfferId
        {
            get { return offerId; }
            set { offerId = value; }
        }

        /// <summary>
        /// Возвращает идентификатор группы НДС
        /// </summary>
        public int TaxGrpId
        {
            get
            {
                // Once a TaxGroup is assigned or loaded, its id takes precedence: taxGrpId 3 with
                // a loaded group of id 5 returns 5.
                if (this.taxGroup == null)
                {
                    return taxGrpId;
                }
                return this.taxGroup.TaxGroupID;
            }
        }
        #endregion
        #region general
        #endregion
        #region general
        #endregion
        #region Naming
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string SName
        {
            get { return sName; }
            set { sName = value; }
        }



        #region Numbering
        public int ArtCode
        {
            get { return artCode; }
            set { artCode = value; }



        }

        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        public int UpdateNumber
        {
            get { return updateNumber; }
            set { updateNumber = value; }
        }


        public PackCollection Packs
        {
            get 
            {
                // On the first read, the packs are loaded and SetPacks also chooses currentPack.
                if (this.packs == null)
                {
                    SetPacks(this.articleLoader.GetPacks(this));
                }
                return this.packs; 
            }
        }

        public TaxGroup TaxGroup
        {
            get 
            {
                // Loaded once and then cached; setting null through the setter makes the next read
                // load it again.
                if (this.taxGroup == null)
                {
                    this.taxGroup = this.articleLoader.GetTaxGroup(this);
                }
                return this.taxGroup; 
            }
            set { this.taxGroup = value; }
        }

        public Pack CurrentPack
        {
            get
            {
                // Forces the pack load so that the default pack has been chosen before currentPack
                // is returned.
                if (this.packs == null)
                {
                    SetPacks(this.articleLoader.GetPacks(this));
                }
                return currentPack;
            }
            set { currentPack = value; }
        }

        #endregion
        #endregion
        #endregion

        #region Methods
        #region public
        /// <summary>
        /// Two articles with the same dbId are equal even if their names or packs differ;
        /// GetHashCode uses the same key so the two agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            Article target = obj as Article;
            if (target == null)
            {
                return false;
            }
            return target.dbId == dbId;
        }

        public override int GetHashCode()
        {
            return dbId.GetHashCode();
        }

        public virtual object Clone()
        {
            Article target;
            // Built with the parameterless constructor, so all of its state comes from CloneTo.
            target = new Article();
            CloneTo(target);
            return target;
        }
        #endregion
        #region internal

        public bool CompareByContent(Article target)
        {
            // Compares the raw taxGrpId field rather than the TaxGrpId property, and ignores
            // packs, the current pack and the tax group.
            return target.DbId == this.DbId &&
                   target.GrpId == this.GrpId &&
                   target.OfferId == this.OfferId &&
                   target.taxGrpId == this.taxGrpId &&
                   target.Name == this.Name &&
                   target.SName == this.SName &&
                   target.ArtCode == this.ArtCode &&
                   target.IsDeleted == this.IsDeleted &&
                   target.UpdateNumber == this.UpdateNumber;
        }

        /// <summary>
        /// The tax group is not copied, so the target falls back to taxGrpId
        /// and reloads the tax group through the loader.
        /// </summary>
        public void CloneTo(Article target)
        {
            target.dbId = this.dbId;
            target.grpId = this.grpId;
            target.offerId = this.offerId;
            target.taxGrpId = this.taxGrpId;
            target.name = this.name;
            target.sName = this.sName;
            target.artCode = this.artCode;
            target.isDeleted = this.isDeleted;
            target.updateNumber = this.updateNumber;
            target.articleLoader = this.articleLoader;
            // The pack collection is cloned so the copy can change its list without touching the
            // source.
            target.packs = this.packs==null ? null : (PackCollection)this.packs.Clone();
            // The current pack is found by position. If it is the third entry (index 2), the
            // target gets the third entry of its cloned list. When packs are null, or currentPack
            // is not in the list, the same Pack instance is shared.
            int currentIndex = this.packs == null ? -1 : this.packs.IndexOf(this.currentPack);
            target.currentPack = currentIndex < 0 ? this.currentPack : target.packs[currentIndex];
        }

        /// <summary>
        /// Устанавливает наборы Packs и выбирает набор по умолчанию как текущий
        /// Выбор набора по умолчанию производится автоматически
        /// </summary>
        public void SetPacks(IEnumerable<Pack> packs)
        {
            // The collection is built first, then the sequence is enumerated a second time to find
            // the default pack.
            this.packs = new PackCollection(packs);
            // The first pack with IsDefault wins; later default packs are ignored.
            foreach (Pack pack in packs)
            {
                if (pack.IsDefault)
                {
                    this.currentPack = pack;
                    break;
                }
            }

        }

        /// <summary>
        /// Проверяет, должны ли соблюдаться инварианты
        /// Если объект связан с какой-либо информацией, его целостность должна быть проверена
        /// </summary>
        public void CheckFillData()
        {
            // Checks run in this order: tax group, current pack, pack list, then the current
            // pack's own CheckFillData. The first failure throws MPEntityException with its
            // localized message.
            if (taxGroup == null)
            {
                throw new MPEntityException(CultureStrings.TaxGroupFailure);
            }
            if (currentPack == null)
            {
                throw new MPEntityException(CultureStrings.DefaultPackFailure);
            }
            if (packs == null)
            {
                throw new MPEntityException(CultureStrings.PacksFailure);
            }
            currentPack.CheckFillData();
        }
        #endregion
        #region private
        #endregion
        #endregion
    }
}
