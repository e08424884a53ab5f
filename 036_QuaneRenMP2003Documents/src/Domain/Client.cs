using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Клиент (CLNT) с группой и накоплениями в клубе лояльности.
    /// </summary>
    public class Client : SessionContextObject
    {
        private int clientID;
        private string clientName;
        private ClientGrp clientGrp;

        private Client(DataRow row, Session session)
            : base(session)
        {
            this.clientID = Convert.ToInt32(row["CLNTID"]);
            this.clientName = row["CLNTNAME"] is DBNull ? "" : (string)row["CLNTNAME"];
            if (!(row["CLNTGRPID"] is DBNull))
            {
                this.clientGrp = ClientGrp.Find(Convert.ToInt32(row["CLNTGRPID"]), session);
            }
        }

        /// <summary>Неудалённый клиент или пустая ссылка.</summary>
        internal static Client Find(int clientID, Session session)
        {
            DataRow row = DCard.FindAliveRow(session, "CLNT", "CLNTID", clientID);
            return row == null ? null : new Client(row, session);
        }

        /// <summary>Имя клиента</summary>
        public string ClientName
        {
            get { return clientName; }
        }

        /// <summary>Группа клиента</summary>
        public ClientGrp ClientGrp
        {
            get { return clientGrp; }
        }

        /// <summary>
        /// Обороты и бонусы клиента в клубе лояльности (CLNTSUM) или пустая ссылка.
        /// </summary>
        public ClientSum LoadClientSum(int? loyaltyClubID)
        {
            if (loyaltyClubID == null)
                return null;
            QueryParamCollection paramCollection = new QueryParamCollection();
            string query = string.Format("select * from CLNTSUM where CLNTID={0}CLNTID and LOYALTYCLUBID={0}LOYALTYCLUBID and {1}=0",
                QueryParam.ParamsPref, SyncConst.DelFlagField);
            paramCollection.Add(new QueryParam("CLNTSUM", "CLNTID", "CLNTID"));
            paramCollection.Add(new QueryParam("CLNTSUM", "LOYALTYCLUBID", "LOYALTYCLUBID"));
            PrepQuery prepQuery = new PrepQuery(query, paramCollection);
            prepQuery.Parameters.SetValue("CLNTID", clientID);
            prepQuery.Parameters.SetValue("LOYALTYCLUBID", loyaltyClubID.Value);

            DataTable table;
            lock (Session.DataProvider)
            {
                table = Session.DataProvider.LoadData(prepQuery, false);
            }
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new ClientSum(row["CLNTSUM"] is DBNull ? 0m : Convert.ToDecimal(row["CLNTSUM"]),
                row["CLNTBONUS"] is DBNull ? 0m : Convert.ToDecimal(row["CLNTBONUS"]));
        }
    }

    /// <summary>
    /// Обороты (Sum) и бонусный счёт (BonusSum) клиента.
    /// </summary>
    public class ClientSum
    {
        private decimal sum;
        private decimal bonusSum;

        internal ClientSum(decimal sum, decimal bonusSum)
        {
            this.sum = sum;
            this.bonusSum = bonusSum;
        }

        public decimal Sum
        {
            get { return sum; }
        }

        public decimal BonusSum
        {
            get { return bonusSum; }
        }
    }
}
