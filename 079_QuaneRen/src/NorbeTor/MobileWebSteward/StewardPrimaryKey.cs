/*
 * Primary key for a steward, stored in the cashier table under the cashier id column. The id is
 * read back as StewardId, and the key clones through an empty private instance.
 */
using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public class StewardPrimaryKey : PrimaryKey, ICloneableTo<StewardPrimaryKey> {
        //------------------------------------------------------------------
        private StewardPrimaryKey() {
        }
        //------------------------------------------------------------------
        public StewardPrimaryKey(int eStewardId) {
            // Stewards share the cashier table and its id column. The column name comes from the
            // static field at the end of the class.
            TableName = SyncConst.Cashier.TableName;
            AddItem(stewardIdField, eStewardId);
        }
        //------------------------------------------------------------------
        public int StewardId {
            get { return GetItem<int>(stewardIdField); }
        }
        //------------------------------------------------------------------
        #region ICloneableTo<StewardPrimaryKey> Members

        public void CloneTo(StewardPrimaryKey target) {
            // A null target is rejected here, before the base copy runs.
            if (target == null) {
                throw new ArgumentNullException("target");
            }
            base.CloneTo(target);
        }

        public StewardPrimaryKey Clone() {
            StewardPrimaryKey target = new StewardPrimaryKey();
            CloneTo(target);
            return target;
        }
        #endregion
        //------------------------------------------------------------------
        private static readonly String stewardIdField = SyncConst.Cashier.CashierID;
    }
}
