using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// первичный ключ группы
    /// </summary>
    public class GroupPrimaryKey : PrimaryKey, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<GroupPrimaryKey>
    {
        private GroupPrimaryKey(): base(){}

        /// <summary>
        /// создаёт ключ группы
        /// </summary>
        /// <param name="groupId">код группы</param>
        public GroupPrimaryKey(int groupId)
        {
            // The table name and the group code item together form the group key.
            TableName = SyncConst.Grp.TableName;
            this.AddItem(SyncConst.Grp.GrpID, groupId);
        }

        /// <summary>
        /// код группы
        /// </summary>
        public int GroupId
        {
            get
            {
                return GetItem<int>(SyncConst.Grp.GrpID);
            }
        }

        /// <summary>
        /// клонирует ключ в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public new void CloneTo(GroupPrimaryKey target)
        {
            base.CloneTo(target);
        }

        /// <summary>
        /// создаёт копию ключа
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new GroupPrimaryKey Clone()
        {
            // The empty key is filled only by CloneTo.
            GroupPrimaryKey copy = new GroupPrimaryKey();
            this.CloneTo(copy);
            return copy;
        }
    }
}
