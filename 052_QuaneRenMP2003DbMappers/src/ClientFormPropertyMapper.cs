using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ClientFormPropertyMapper
    {
        /// <summary>
        /// Создает запись свойства клиента на основе строки данных из БД
        /// </summary>
        /// <param name="clientFormPropertyRow">Строка данных из БД</param>
        /// <returns></returns>
        public static ClientFormProperty CreateFromRow(DataRow clientFormPropertyRow)
        {
            // Form, item and client ids together identify the stored answer; all three are
            // required.
            ClientFormProperty result = new ClientFormProperty();
            result.ClientFormID = Convert.ToInt32(clientFormPropertyRow[SyncConst.ClntFormProperty.ClntFormID]);
            result.ClientFormItemID = Convert.ToInt32(clientFormPropertyRow[SyncConst.ClntFormProperty.ClntFormItemID]);
            result.ClientID = Convert.ToInt32(clientFormPropertyRow[SyncConst.ClntFormProperty.ClntID]);
            // A missing value leaves ClientPropertyValue at its default instead of an empty
            // string.
            if (!Convert.IsDBNull(clientFormPropertyRow[SyncConst.ClntFormProperty.ClntPropertyVal]))
                result.ClientPropertyValue = clientFormPropertyRow[SyncConst.ClntFormProperty.ClntPropertyVal].ToString();

            return result;
        }

        /// <summary>
        /// Создает коллекцию записей свойств клиентов из таблицы DataTable
        /// </summary>
        /// <param name="table">Таблица данных с информацией о записях свойств клиентов</param>
        /// <returns></returns>
        public static IEnumerable<ClientFormProperty> CreateFromTable(DataTable table)
        {
            // A null table is rejected explicitly instead of failing inside the loop.
            if (table == null)
                throw new ArgumentNullException("table");

            List<ClientFormProperty> result = new List<ClientFormProperty>(table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                result.Add(CreateFromRow(row));
            }

            return result;
        }
    }
}
