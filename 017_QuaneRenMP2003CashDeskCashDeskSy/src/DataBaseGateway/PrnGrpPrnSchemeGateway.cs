/*
 * Loads the PrnGrpPrnScheme rows for one PrnSchemeId into the shared DataSet.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PrnGrpPrnSchemeGateway : Gateway
    {
        public PrnGrpPrnSchemeGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.PrnGrpPrnScheme.TableName) { }

        public void LoadByPrnSchemeId(int prnSchemeId)
        {
            // The clause takes its column name from the PrnScheme constants, while the parameter
            // uses the PrnGrpPrnScheme ones. The marker only binds while both hold the same name.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.PrnScheme.PrnSchemeId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.PrnGrpPrnScheme.PrnSchemeId, Tables.PrnGrpPrnScheme.PrnSchemeId, prnSchemeId));
            LoadData(where, parameters);
        }
    }
}
