/*
 * Primary key for a pack row: the pack table name plus one integer item under the pack id column.
 * It offers typed read access and clones through an empty private instance.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.NorbeTor.MobileWebSteward
{
    public class PackPrimaryKey : PrimaryKey, ICloneableTo<PackPrimaryKey> {
        //----------------------------------------------------------------
        private PackPrimaryKey() {
        }      
        //----------------------------------------------------------------
        public PackPrimaryKey(int packId) {
            TableName = SyncConst.Pack.TableName;
            // The item is added through FillPackKey, which is protected so derived keys can add
            // the same column.
            FillPackKey(packId);
        }
        //----------------------------------------------------------------
        protected void FillPackKey(int packId) {
            AddItem(SyncConst.Pack.PackID, packId);
        }
        //----------------------------------------------------------------
        public int PackId {
            // Reads back the item stored under the pack id column as an int.
            get { return GetItem<int>(SyncConst.Pack.PackID); }
        }
        //----------------------------------------------------------------
        #region ICloneableTo<PackPrimaryKey> Members

        public void CloneTo(PackPrimaryKey target) {
            base.CloneTo(target);
        }

        public PackPrimaryKey Clone() {
            // Creates an empty key with the private constructor, which the base copy then fills.
            PackPrimaryKey target = new PackPrimaryKey();
            CloneTo(target);
            return target;
        }

        #endregion
    }
}
