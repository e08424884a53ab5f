/*
 * Loads TrfScheme rows with one TrfSchemeId into the shared DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class TrfSchemeGateway : Gateway
    {
        public TrfSchemeGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.TrfScheme.TableName) { }

        public void LoadByTrfSchemeId(int trfSchemeId)
        {
            // The id is bound under a parameter named after TrfScheme.TrfSchemeId, matching the
            // marker in the clause.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.TrfScheme.TrfSchemeId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.TrfScheme.TrfSchemeId, Tables.TrfScheme.TrfSchemeId, trfSchemeId));
            LoadData(where, parameters);
        }
    }
}
