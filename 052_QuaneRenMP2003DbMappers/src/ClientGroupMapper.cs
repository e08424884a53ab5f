using System;
using System.Data;

namespace QuaneRen.MP2003.DbMappers
{
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.Entities;
    using QuaneRen.MP2003.Globals;

    /// <summary>
    /// Производит маппинг строк данных из базы данных в группы клиентов.
    /// </summary>
    public static class ClientGroupMapper
    {
        /// <summary>
        /// Создает группу клиентов на основе строки данных из базы данных.
        /// </summary>
        /// <param name="clientGroupRow">Строка данных базы данных с информацией о группе клиентов.</param>
        /// <param name="clientGroupLoader">Объект, реализующий загрузку дополнительной информации к группам клиентов.</param>
        /// <returns>Группа клиентов, созданная на основе данных.</returns>
        public static ClientGroup CreateFromRow(DataRow clientGroupRow, IClientGroupLoader clientGroupLoader)
        {
            // Discount and bonus links are optional; DBNull leaves them null instead of throwing.
            int? discID = null, bonusID = null;
            if (!Convert.IsDBNull(clientGroupRow[SyncConst.ClntGrp.DiscID]))
                discID = Convert.ToInt32(clientGroupRow[SyncConst.ClntGrp.DiscID]);
            if (!Convert.IsDBNull(clientGroupRow[SyncConst.ClntGrp.BonusID]))
                bonusID = Convert.ToInt32(clientGroupRow[SyncConst.ClntGrp.BonusID]);

            // The group id is required and goes to the constructor together with the loader.
            ClientGroup result = new ClientGroup(Convert.ToInt32(clientGroupRow[SyncConst.ClntGrp.ClntGrpID]),
                                                 discID, bonusID, clientGroupLoader);

            // ToString turns a DBNull name into an empty string; the manual flag and type must be
            // present.
            result.ClientGroupName = clientGroupRow[SyncConst.ClntGrp.ClntGrpName].ToString();
            result.ClientGroupManual = DataMapperHelper.DbDataToBool(clientGroupRow[SyncConst.ClntGrp.ClntGrpManual]);
            result.ClientGroupType = Convert.ToInt32(clientGroupRow[SyncConst.ClntGrp.ClntGrpType]);
            
            return result;
        }
    }
}
