/*
 * Converts form items between objects and two DataTable layouts. The full layout holds form id,
 * item id, client id, item text, mandatory flag, order number and value; the base layout holds
 * only the ids and value. The static constructor builds one empty template of each, and every
 * writer and both properties hand out a Copy, so the templates stay empty. Both layouts use the
 * same names for the four shared columns, which lets SetClietnFormBaseRow fill either kind of row
 * and CreateBaseItemFromRow read either, while CreateItemFromRow needs the full layout. The
 * readers return lists filled eagerly, one item per row.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities
{
    public static class ClientFormItemMapper
    {
        private static System.Data.DataTable clientFormItemsTable;
        private static System.Data.DataTable clientFormItemBaseTable;
        private readonly static string ClientFormItemsTableName = "ClientFormItemsTable";

        private static System.Data.DataColumn clientFormIdColumn;
        private static System.Data.DataColumn clientFormItemIdColumn;
        private static System.Data.DataColumn clientIdColumn;
        private static System.Data.DataColumn formItemColumn;
        private static System.Data.DataColumn isMandatoryColumn;
        private static System.Data.DataColumn orderNumColumn;
        private static System.Data.DataColumn valueColumn;
        private readonly static string ClientFormIdColumnName = "ClientFormId";
        private readonly static string ClientFormItemIdColumnName = "ClientFormItemId";
        private readonly static string ClientIdColumnName = "ClientId";
        private readonly static string FormItemColumnName = "FormItem";
        private readonly static string IsMandatoryColumnName = "IsMandatory";
        private readonly static string OrderNumColumnName = "OrderNum";
        private readonly static string ValueColumnName = "Value";

        private readonly static string ClientFormItemBaseTableName="ClientFormItemBaseTable";
        private static System.Data.DataColumn clientFormBaseIdColumn;
        private static System.Data.DataColumn clientFormItemBaseIdColumn;
        private static System.Data.DataColumn clientBaseIdColumn;
        private static System.Data.DataColumn valueBaseColumn;
        static ClientFormItemMapper()
        {
            clientFormIdColumn = new System.Data.DataColumn(ClientFormIdColumnName, typeof(System.Int32));
            clientFormItemIdColumn = new System.Data.DataColumn(ClientFormItemIdColumnName, typeof(System.Int32));
            clientIdColumn = new System.Data.DataColumn(ClientIdColumnName, typeof(System.Int32));
            formItemColumn = new System.Data.DataColumn(FormItemColumnName, typeof(System.String));
            isMandatoryColumn = new System.Data.DataColumn(IsMandatoryColumnName, typeof(System.Int32));
            orderNumColumn = new System.Data.DataColumn(OrderNumColumnName, typeof(System.Int32));
            valueColumn = new System.Data.DataColumn(ValueColumnName, typeof(System.String));

            clientFormItemsTable=new System.Data.DataTable(ClientFormItemsTableName);

            clientFormItemsTable.Columns.Add(clientFormIdColumn);
            clientFormItemsTable.Columns.Add(clientFormItemIdColumn);
            clientFormItemsTable.Columns.Add(clientIdColumn);
            clientFormItemsTable.Columns.Add(formItemColumn);
            clientFormItemsTable.Columns.Add(isMandatoryColumn);
            clientFormItemsTable.Columns.Add(orderNumColumn);
            clientFormItemsTable.Columns.Add(valueColumn);

            // A second set of column objects with the same names, because a DataColumn can belong
            // to only one table, and adding it to another throws ArgumentException.
            clientFormBaseIdColumn = new System.Data.DataColumn(ClientFormIdColumnName, typeof(System.Int32));
            clientFormItemBaseIdColumn = new System.Data.DataColumn(ClientFormItemIdColumnName, typeof(System.Int32));
            clientBaseIdColumn = new System.Data.DataColumn(ClientIdColumnName, typeof(System.Int32));
            valueBaseColumn=new System.Data.DataColumn(ValueColumnName, typeof(System.String));
            clientFormItemBaseTable = new System.Data.DataTable(ClientFormItemBaseTableName);
            clientFormItemBaseTable.Columns.Add(clientFormBaseIdColumn);
            clientFormItemBaseTable.Columns.Add(clientFormItemBaseIdColumn);
            clientFormItemBaseTable.Columns.Add(clientBaseIdColumn);
            clientFormItemBaseTable.Columns.Add(valueBaseColumn);

        }
        /// <summary>
        /// Writes one full row per item, in input order; items is not checked, so a null sequence
        /// throws NullReferenceException at the foreach.
        /// </summary>
        public static System.Data.DataTable CreateClientFormItemTable(IEnumerable<ClientFormItem> items)
        {
            System.Data.DataTable result = clientFormItemsTable.Copy();
            System.Data.DataRow row;

            foreach (ClientFormItem item in items)
            {
                row = result.NewRow();
                // Fills the ids and value; the lines below add the three columns that only the
                // full layout has.
                SetClietnFormBaseRow(row,item);
                row[FormItemColumnName] = item.FormItem;
                // Stored as 1 or 0; CreateItemFromRow reads any value above 0 as mandatory.
                row[IsMandatoryColumnName] = item.IsMandatory?1:0;
                row[OrderNumColumnName] = item.OrderNum;
                
                result.Rows.Add(row);
            }
            return result;
        }
        /// <summary>
        /// Takes full ClientFormItem objects but writes only their ids and value; item text, flag
        /// and order number are dropped.
        /// </summary>
        public static System.Data.DataTable CreateClientFormItemBaseTable(IEnumerable<ClientFormItem> items)
        {
            System.Data.DataTable result = clientFormItemBaseTable.Copy();
            System.Data.DataRow row;
            foreach (ClientFormItem item in items)
            {
                row = result.NewRow();
                SetClietnFormBaseRow(row, item);
                result.Rows.Add(row);
            }
            return result;
        }
        /// <summary>
        /// Accepts a row of either layout, since it only touches the four shared column names; item
        /// is not checked for null.
        /// </summary>
        private static void SetClietnFormBaseRow(System.Data.DataRow row, ClientFormItemBase item)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            row[ClientFormIdColumnName] = item.ClientFormId;
            row[ClientFormItemIdColumnName] = item.ClientFormItemId;
            row[ClientIdColumnName] = item.ClientId;
            row[ValueColumnName] = item.Value;
        }
        /// <summary>
        /// Needs the full layout; a row without FormItem, IsMandatory or OrderNum makes
        /// CreateItemFromRow throw ArgumentException from the DataRow indexer.
        /// </summary>
        public static IEnumerable<ClientFormItem> CreateItemsFromTable(System.Data.DataTable table)
        {
            if (table==null)
            {
                throw new ArgumentNullException("table");
            }
            List<ClientFormItem> result = new List<ClientFormItem>(table.Rows.Count);

            foreach (System.Data.DataRow row in table.Rows)
            {
                result.Add(CreateItemFromRow(row));
            }
            return result;
        }
        /// <summary>
        /// Works on tables of either layout, reading only the four shared columns and ignoring any
        /// others.
        /// </summary>
        public static IEnumerable<ClientFormItemBase> CreateBaseItemsFromTable(System.Data.DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            List<ClientFormItemBase> result = new List<ClientFormItemBase>(table.Rows.Count);

            foreach (System.Data.DataRow row in table.Rows)
            {
                result.Add(CreateBaseItemFromRow(row));
            }
            return result;
        }


        public static ClientFormItem CreateItemFromRow(System.Data.DataRow row)
        {
            if (row==null)
            {
                throw new ArgumentNullException("row");
            }
            // Reads the ids and value through CreateBaseItemFromRow, then hands that object to the
            // ClientFormItem constructor, which copies from it.
            ClientFormItemBase itemBase=CreateBaseItemFromRow(row);
            string formItem=row[FormItemColumnName].ToString();
            // Any value above 0 counts as mandatory: for example, 1 or 2 give true, and 0 or -1
            // give false. A DBNull cell makes Convert.ToInt32 throw InvalidCastException.
            bool isMandatory = Convert.ToInt32(row[IsMandatoryColumnName]) > 0;
            int orderNum = Convert.ToInt32(row[OrderNumColumnName]);

            
                return new ClientFormItem(itemBase, orderNum, formItem, isMandatory);
            
        }

        public static ClientFormItemBase CreateBaseItemFromRow(System.Data.DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // The ids must be present, because Convert.ToInt32 throws InvalidCastException on
            // DBNull, while a DBNull value cell reads as an empty string.
            int clientFormId=Convert.ToInt32(row[ClientFormIdColumnName]);
            int clientFormItemId=Convert.ToInt32(row[ClientFormItemIdColumnName]);
            int clientId=Convert.ToInt32(row[ClientIdColumnName]);
            string value=row[ValueColumnName].ToString();

            // The argument order is client id, form id, item id, value, which differs from the
            // column order in the tables.
            return new ClientFormItemBase(clientId, clientFormId, clientFormItemId, value);
        }

        /// <summary>
        /// Returns a new empty copy on each call, so a caller can add rows without touching the
        /// shared template.
        /// </summary>
        public static System.Data.DataTable ClientFormItemsTable
        {
            get
            {
                return clientFormItemsTable.Copy();
            }
        }
        /// <summary>
        /// Same as above, for the base layout.
        /// </summary>
        public static System.Data.DataTable ClientFormItemsBaseTable
        {
            get
            {
                return clientFormItemBaseTable.Copy();
            }

        }
    }
}
