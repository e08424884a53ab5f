using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Группа клиентов (CLNTGRP): бонус и скидка по умолчанию и по торговым точкам (SAREACLNTGRP).
    /// </summary>
    public class ClientGrp : SessionContextObject
    {
        private int clientGrpID;
        private string clientGrpName;
        private int? defaultDiscID;
        private int? defaultBonusID;

        private ClientGrp(DataRow row, Session session)
            : base(session)
        {
            this.clientGrpID = Convert.ToInt32(row["CLNTGRPID"]);
            this.clientGrpName = row["CLNTGRPNAME"] is DBNull ? "" : (string)row["CLNTGRPNAME"];
            this.defaultDiscID = row["DISCID"] is DBNull ? (int?)null : Convert.ToInt32(row["DISCID"]);
            this.defaultBonusID = row["BONUSID"] is DBNull ? (int?)null : Convert.ToInt32(row["BONUSID"]);
        }

        internal static ClientGrp Find(int clientGrpID, Session session)
        {
            DataRow row = DCard.FindAliveRow(session, "CLNTGRP", "CLNTGRPID", clientGrpID);
            return row == null ? null : new ClientGrp(row, session);
        }

        /// <summary>Название группы</summary>
        public string ClientGrpName
        {
            get { return clientGrpName; }
        }

        /// <summary>Бонус группы по умолчанию</summary>
        public Bonus DefaultBonus
        {
            get { return defaultBonusID == null ? null : Bonus.Find(defaultBonusID.Value, Session); }
        }

        /// <summary>Скидка группы по умолчанию</summary>
        public Disc DefaultDisc
        {
            get { return defaultDiscID == null ? null : Disc.Find(defaultDiscID.Value, Session); }
        }

        /// <summary>Бонус группы в торговой точке или пустая ссылка.</summary>
        public Bonus FindBonus(SArea sarea)
        {
            object bonusID = FindSAreaValue(sarea, "BONUSID");
            return bonusID == null ? null : Bonus.Find(Convert.ToInt32(bonusID), Session);
        }

        /// <summary>Скидка группы в торговой точке или пустая ссылка.</summary>
        public Disc FindDisc(SArea sarea)
        {
            object discID = FindSAreaValue(sarea, "DISCID");
            return discID == null ? null : Disc.Find(Convert.ToInt32(discID), Session);
        }

        private object FindSAreaValue(SArea sarea, string fieldName)
        {
            QueryParamCollection paramCollection = new QueryParamCollection();
            string query = string.Format("select {1} from SAREACLNTGRP where CLNTGRPID={0}CLNTGRPID and SAREAID={0}SAREAID and {2}=0",
                QueryParam.ParamsPref, fieldName, SyncConst.DelFlagField);
            paramCollection.Add(new QueryParam("SAREACLNTGRP", "CLNTGRPID", "CLNTGRPID"));
            paramCollection.Add(new QueryParam("SAREACLNTGRP", "SAREAID", "SAREAID"));
            PrepQuery prepQuery = new PrepQuery(query, paramCollection);
            prepQuery.Parameters.SetValue("CLNTGRPID", clientGrpID);
            prepQuery.Parameters.SetValue("SAREAID", sarea.SAreaID);

            DataTable table;
            lock (Session.DataProvider)
            {
                table = Session.DataProvider.LoadData(prepQuery, false);
            }
            if (table.Rows.Count == 0 || table.Rows[0][0] is DBNull)
                return null;
            return table.Rows[0][0];
        }
    }

    /// <summary>Бонус (BONUS)</summary>
    public class Bonus
    {
        private string bonusName;

        private Bonus(string bonusName)
        {
            this.bonusName = bonusName;
        }

        internal static Bonus Find(int bonusID, Session session)
        {
            DataRow row = DCard.FindAliveRow(session, "BONUS", "BONUSID", bonusID);
            return row == null ? null : new Bonus(Convert.ToString(row["BONUSNAME"]));
        }

        public string BonusName
        {
            get { return bonusName; }
        }
    }

    /// <summary>Скидка (DISC)</summary>
    public class Disc
    {
        private string discName;

        private Disc(string discName)
        {
            this.discName = discName;
        }

        internal static Disc Find(int discID, Session session)
        {
            DataRow row = DCard.FindAliveRow(session, "DISC", "DISCID", discID);
            return row == null ? null : new Disc(Convert.ToString(row["DISCNAME"]));
        }

        public string DiscName
        {
            get { return discName; }
        }
    }
}
