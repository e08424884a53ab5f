/*
 * Loads the TrfDay rows of one TrfSchemeId into the shared DataSet. TrfSchemeGateway reads the
 * scheme table by the same id.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class TrfDayGateway : Gateway
    {
        public TrfDayGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.TrfDay.TableName) { }

        public void LoadByTrfSchemeId(int trfSchemeId)
        {
            // One equality on TrfSchemeId, with a parameter of the same name carrying the value.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.TrfDay.TrfSchemeId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.TrfDay.TrfSchemeId, Tables.TrfDay.TrfSchemeId, trfSchemeId));
            LoadData(where, parameters);
        }
    }
}
