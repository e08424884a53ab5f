/*
 * Maps client form rows to ClientForm entities, one row at a time or a whole table at once. The
 * ID, name, order number and sarea-use flag are always set. The active-from and active-to dates
 * are set only when their column is not DBNull and its string passes
 * DateTimeHelper.IsFormatCorrect. Otherwise those properties keep their constructor defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ClientFormMapper
    {
        /// <summary>
        /// Создает анкету клиента на основе строки данных из БД
        /// </summary>
        /// <param name="clientFormRow">Строка данных из БД</param>
        /// <returns></returns>
        public static ClientForm CreateFromRow(DataRow clientFormRow)
        {
            ClientForm result = new ClientForm();
            result.ClientFormID = Convert.ToInt32(clientFormRow[SyncConst.ClntForm.ClntFormID]);
            // Calling ToString on a DBNull name yields an empty string instead of throwing.
            result.ClientFormName = clientFormRow[SyncConst.ClntForm.ClntFormName].ToString();
            result.OrderNumber = Convert.ToInt32(clientFormRow[SyncConst.ClntForm.OrderNum]);
            result.UseSArea = DataMapperHelper.DbDataToBool(clientFormRow[SyncConst.ClntForm.UseSArea]);
            if (!Convert.IsDBNull(clientFormRow[SyncConst.ClntForm.ActiveFrom]))
            {
                string dateFrom = clientFormRow[SyncConst.ClntForm.ActiveFrom].ToString();
                // A string that fails the format check is skipped without an error, so a malformed
                // date looks the same as a missing one.
                if (DateTimeHelper.IsFormatCorrect(dateFrom))
                    result.ActiveFrom = DateTimeHelper.LogToDate(dateFrom);
            }
            if (!Convert.IsDBNull(clientFormRow[SyncConst.ClntForm.ActiveTo]))
            {
                string dateTo = clientFormRow[SyncConst.ClntForm.ActiveTo].ToString();
                if (DateTimeHelper.IsFormatCorrect(dateTo))
                    result.ActiveTo = DateTimeHelper.LogToDate(dateTo);
            }

            return result;
        }

        /// <summary>
        /// Создает коллекцию анкет клиента из таблицы DataTable
        /// </summary>
        /// <param name="table">Таблица данных с информацией о анкетах клиента</param>
        /// <returns></returns>
        public static IEnumerable<ClientForm> CreateFromTable(DataTable table)
        {
            // Null is rejected at the start; an empty table returns an empty list, presized to the
            // row count.
            if (table == null)
                throw new ArgumentNullException("table");

            List<ClientForm> result = new List<ClientForm>(table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                result.Add(CreateFromRow(row));
            }

            return result;
        }
    }
}
