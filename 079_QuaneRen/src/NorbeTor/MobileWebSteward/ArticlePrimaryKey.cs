/*
 * Primary key for an article row: the article table name plus one integer item under the article
 * id column, with typed read access and cloning.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public class ArticlePrimaryKey : PrimaryKey, ICloneableTo<ArticlePrimaryKey> {
        //-------------------------------------------------------------------------
        private ArticlePrimaryKey() {
        }
        //-------------------------------------------------------------------------
        public ArticlePrimaryKey(int articleId) {
            TableName = SyncConst.ART.TableName;
            // ArticleId reads this value back through GetItem<int>, so the value must be stored
            // under this same column constant.
            AddItem(SyncConst.ART.ArtID, articleId);
        }
        //-------------------------------------------------------------------------
        public int ArticleId {
            get { return GetItem<int>(SyncConst.ART.ArtID); }
        }
        //-------------------------------------------------------------------------
        #region ICloneableTo<ArticlePrimaryKey> Members

        public void CloneTo(ArticlePrimaryKey target) {
            base.CloneTo(target);
        }

        /// <summary>
        /// Clone builds an empty key with the private constructor and lets base.CloneTo copy this
        /// key's contents into it.
        /// </summary>
        public ArticlePrimaryKey Clone() {
            ArticlePrimaryKey target = new ArticlePrimaryKey();
            base.CloneTo(target);
            return target;
        }

        #endregion
    }
    //-------------------------------------------------------------------------
}
