/*
 * Loads TrfDayTrfTime rows for one TrfSchemeId and one TrfDayOfWeek value together into the shared
 * DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class TrfDayTrfTimeGateway : Gateway
    {
        public TrfDayTrfTimeGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.TrfDayTrfTime.TableName) { }

        /// <summary>
        /// The key is the pair of scheme id and day-of-week value. trDayOfWeek is compared exactly
        /// as given, so the caller's day numbering must match the column's.
        /// </summary>
        public void LoadByTrfDayId(int trfSchemeId, int trDayOfWeek)
        {
            // Both conditions must hold. Each marker is ParamsPref plus its column name, matched
            // by the two QueryParams added below.
            string where = string.Format("{1}={0}{1} AND {2}={0}{2}", QueryParam.ParamsPref, Tables.TrfDayTrfTime.TrfSchemeId, Tables.TrfDayTrfTime.TrfDayOfWeek);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.TrfDayTrfTime.TrfSchemeId, Tables.TrfDayTrfTime.TrfSchemeId, trfSchemeId));
            parameters.Add(new QueryParam(tableName, Tables.TrfDayTrfTime.TrfDayOfWeek, Tables.TrfDayTrfTime.TrfDayOfWeek, trDayOfWeek));
            LoadData(where, parameters);
        }
    }
}
