/*
 * Primary key for a hall row: the hall table name plus one integer item under the hall id column.
 * The value is read back as HallId, and the key clones through an empty private instance.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public class HallPrimaryKey : PrimaryKey, ICloneableTo<HallPrimaryKey> {
        //--------------------------------------------------------------------
        private HallPrimaryKey() {
        }
        //--------------------------------------------------------------------
        public HallPrimaryKey(int hallId) {
            TableName = SyncConst.Hall.TableName;
            // HallId reads through GetItem<int>, so the value must be stored under this same
            // column constant.
            AddItem(SyncConst.Hall.HallId, hallId);
        }
        //--------------------------------------------------------------------
        public int HallId {
            get { return GetItem<int>(SyncConst.Hall.HallId); }
        }
        //--------------------------------------------------------------------
        #region ICloneableTo<HallPrimaryKey> Members

        public void CloneTo(HallPrimaryKey target) {
            base.CloneTo(target);
        }

        /// <summary>
        /// Starts from the private empty constructor; CloneTo hands the copying to the base
        /// PrimaryKey.
        /// </summary>
        public HallPrimaryKey Clone() {
            HallPrimaryKey target = new HallPrimaryKey();
            CloneTo(target);
            return target;
        }

        #endregion
    }
}
