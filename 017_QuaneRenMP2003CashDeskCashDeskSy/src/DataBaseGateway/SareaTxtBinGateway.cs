/*
 * Loads the SareaTxtBin rows of one sarea id into the shared DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class SareaTxtBinGateway : Gateway
    {
        public SareaTxtBinGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.SareaTxtBin.TableName) { }

        public void LoadBySareaId(int sareaId)
        {
            // The sarea id is bound as a parameter named after the SareaId column, not spliced
            // into the clause.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.SareaTxtBin.SareaId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.SareaTxtBin.SareaId, Tables.SareaTxtBin.SareaId, sareaId));
            LoadData(where, parameters);
        }
    }
}
