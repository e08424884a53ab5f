using System;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
    /// <summary>
    /// первичный ключ стола
    /// </summary>
    public class TablePrimaryKey : PrimaryKey, QuaneRen.MP2003.CommonUnits.EntityBase.ICloneableTo<TablePrimaryKey>
    {
        #region POLA
        /// <summary>
        /// Both names come from the place constants, so a table key reads its items under the place
        /// column names.
        /// </summary>
        private static string tableIdField = SyncConst.Place.PlaceId;
        private static string hallIdField = SyncConst.Place.HallId;
        #endregion

        private TablePrimaryKey(): base(){}

        /// <summary>
        /// создаёт ключ стола
        /// </summary>
        /// <param name="tableId">код стола</param>
        /// <param name="hallId">код зала</param>
        public TablePrimaryKey(int tableId, int hallId)
        {
            // TableName is set before the items are added.
            TableName = SyncConst.Place.TableName;
            this.AddItem(tableIdField, tableId);
            this.AddItem(hallIdField, hallId);
        }

        #region properties
        /// <summary>
        /// код стола
        /// </summary>
        public int TableId
        {
            get
            {
                return GetItem<int>(tableIdField);
            }
        }

        /// <summary>
        /// код зала
        /// </summary>
        public int HallId
        {
            get
            {
                return GetItem<int>(hallIdField);
            }
        }
        #endregion

        /// <summary>
        /// клонирует ключ в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public new void CloneTo(TablePrimaryKey target)
        {
            // A null target is refused before the base copy runs.
            if (target == null) throw new ArgumentNullException("target");
            base.CloneTo(target);
        }

        /// <summary>
        /// создаёт копию ключа
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public new TablePrimaryKey Clone()
        {
            // The private constructor leaves the key empty until CloneTo copies the items.
            TablePrimaryKey copy = new TablePrimaryKey();
            this.CloneTo(copy);
            return copy;
        }
    }
}
