/*
 * Loads PrnScheme rows with one PrnSchemeId into the shared DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PrnSchemeGateway : Gateway
    {
        public PrnSchemeGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.PrnScheme.TableName) { }

        public void LoadByPrnSchemeId(int prnSchemeId)
        {
            // Clause marker and QueryParam both take the PrnScheme.PrnSchemeId name, so the bound
            // integer lands on that condition.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.PrnScheme.PrnSchemeId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.PrnScheme.PrnSchemeId, Tables.PrnScheme.PrnSchemeId, prnSchemeId));
            LoadData(where, parameters);
        }
    }
}
