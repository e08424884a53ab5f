using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    /// <summary>
    /// Производит маппинг строк данных из БД в пункты формы анкеты клиента
    /// </summary>
    public static class ClientFormItemsMapper
    {
        /// <summary>
        /// Создает пункт анкеты клиента на основе строки данных из БД
        /// </summary>
        /// <param name="clientFormItemsRow">Строка данных из БД</param>
        /// <returns></returns>
        public static ClientFormItems CreateFromRow(DataRow clientFormItemsRow)
        {
            // All columns are required; a DBNull in an id, order number or flag throws from
            // Convert.
            ClientFormItems result = new ClientFormItems();
            result.ClientFormID = Convert.ToInt32(clientFormItemsRow[SyncConst.ClntFormItems.ClntFormID]);
            result.ClientFormItemID = Convert.ToInt32(clientFormItemsRow[SyncConst.ClntFormItems.ClntFormItemID]);
            result.OrderNumber = Convert.ToInt32(clientFormItemsRow[SyncConst.ClntFormItems.OrderNum]);
            // ToString on DBNull gives an empty string, so a missing item text does not throw.
            result.ClientFormItem = clientFormItemsRow[SyncConst.ClntFormItems.ClntFormItem].ToString();
            result.IsRequired = DataMapperHelper.DbDataToBool(clientFormItemsRow[SyncConst.ClntFormItems.IsRequired]);
            return result;
        }

        /// <summary>
        /// Создает коллекцию пунктов анкеты клиента из таблицы DataTable
        /// </summary>
        /// <param name="table">Таблица данных с информацией о пунктах анкеты клиента</param>
        /// <returns></returns>
        public static IEnumerable<ClientFormItems> CreateFromTable(DataTable table)
        {
            // Checked up front so a null table gives ArgumentNullException rather than
            // NullReferenceException.
            if (table == null)
                throw new ArgumentNullException("table");

            // Capacity is preset to the row count to avoid resizing; an empty table gives an empty
            // list.
            List<ClientFormItems> result = new List<ClientFormItems>(table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                result.Add(CreateFromRow(row));
            }

            return result;
        }
    }
}
