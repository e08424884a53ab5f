using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Дисконтная карта (DCARD) и её клиент.
    /// </summary>
    public class DCard : SessionContextObject
    {
        private string dCardCode;
        private Client client;

        private DCard(DataRow row, Client client, Session session)
            : base(session)
        {
            this.dCardCode = Convert.ToString(row["DCARDCODE"]);
            this.client = client;
        }

        /// <summary>
        /// Найти неудалённую карту по коду.
        /// </summary>
        /// <returns>Карта или пустая ссылка, если карты с таким кодом нет или у неё нет клиента.</returns>
        public static DCard FindByCode(string code, Session session)
        {
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            DataRow row = FindAliveRow(session, "DCARD", "DCARDCODE", code);
            if (row == null || row["CLNTID"] is DBNull)
                return null;
            Client client = Client.Find(Convert.ToInt32(row["CLNTID"]), session);
            if (client == null)
                return null;
            return new DCard(row, client, session);
        }

        /// <summary>Код карты</summary>
        public string DCardCode
        {
            get { return dCardCode; }
        }

        /// <summary>Клиент карты</summary>
        public Client Client
        {
            get { return client; }
        }

        /// <summary>
        /// Первая неудалённая строка таблицы с данным значением поля или пустая ссылка.
        /// </summary>
        internal static DataRow FindAliveRow(Session session, string tableName, string fieldName, object value)
        {
            QueryParamCollection paramCollection = new QueryParamCollection();
            string query = string.Format("select * from {1} where {2}={0}{2} and {3}=0",
                QueryParam.ParamsPref, tableName, fieldName, SyncConst.DelFlagField);
            paramCollection.Add(new QueryParam(tableName, fieldName, fieldName));
            PrepQuery prepQuery = new PrepQuery(query, paramCollection);
            prepQuery.Parameters.SetValue(fieldName, value);

            DataTable table;
            lock (session.DataProvider)
            {
                table = session.DataProvider.LoadData(prepQuery, false);
            }
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }
    }
}
