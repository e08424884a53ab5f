using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.Documents.Domain
{
    /// <summary>
    /// Профиль кассы (CASHPROFILE) с его параметрами (CASHPROFILEPVG), для служб сервера.
    /// </summary>
    public class CashProfile : SessionContextObject
    {
        private CashProfilePvgList cashProfilePvg;

        private CashProfile(CashProfilePvgList cashProfilePvg, Session session)
            : base(session)
        {
            this.cashProfilePvg = cashProfilePvg;
        }

        /// <summary>Загрузить неудалённый профиль; пустая ссылка, если его нет.</summary>
        public static CashProfile Load(int cashProfileID, Session session)
        {
            if (session == null) throw new ArgumentNullException(CultureStrings.SessionIsNull);

            if (DCard.FindAliveRow(session, SyncConst.CashProfile.TableName, SyncConst.CashProfile.CashProfileId, cashProfileID) == null)
                return null;

            QueryParamCollection paramCollection = new QueryParamCollection();
            string query = string.Format("select * from {1} where {2}={0}{2} and {3}=0",
                QueryParam.ParamsPref, SyncConst.CashProfilePvg.TableName, SyncConst.CashProfile.CashProfileId, SyncConst.DelFlagField);
            paramCollection.Add(new QueryParam(SyncConst.CashProfilePvg.TableName, SyncConst.CashProfile.CashProfileId, SyncConst.CashProfile.CashProfileId));
            PrepQuery prepQuery = new PrepQuery(query, paramCollection);
            prepQuery.Parameters.SetValue(SyncConst.CashProfile.CashProfileId, cashProfileID);

            DataTable table;
            lock (session.DataProvider)
            {
                table = session.DataProvider.LoadData(prepQuery, false);
            }
            CashProfilePvgList pvg = new CashProfilePvgList();
            foreach (DataRow row in table.Rows)
            {
                pvg.Add(Convert.ToInt32(row[SyncConst.CashProfilePvg.CashProfilePvgKey]),
                    row[SyncConst.CashProfilePvg.CashProfilePvgValue] is DBNull ? 0 : Convert.ToInt32(row[SyncConst.CashProfilePvg.CashProfilePvgValue]));
            }
            return new CashProfile(pvg, session);
        }

        /// <summary>Параметры профиля</summary>
        public CashProfilePvgList CashProfilePvg
        {
            get { return cashProfilePvg; }
        }
    }

    /// <summary>Параметры профиля кассы по ключам CashPvg.</summary>
    public class CashProfilePvgList
    {
        private Dictionary<int, int> values = new Dictionary<int, int>();

        internal void Add(int key, int value)
        {
            values[key] = value;
        }

        /// <summary>Параметр задан и не равен нулю.</summary>
        public bool GetBoolParameter(CashPvg key)
        {
            int value;
            return values.TryGetValue((int)key, out value) && value != 0;
        }
    }
}
