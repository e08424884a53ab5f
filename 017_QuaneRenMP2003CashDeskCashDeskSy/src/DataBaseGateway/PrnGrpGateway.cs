/*
 * Loads PrnGrp rows with one PrnGrpId into the shared DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PrnGrpGateway : Gateway
    {
        public PrnGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.PrnGrp.TableName) { }

        public void LoadByPrnGrpId(int prnGrpId)
        {
            // One equality, with the id bound under a parameter named after the PrnGrpId column.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.PrnGrp.PrnGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.PrnGrp.PrnGrpId, Tables.PrnGrp.PrnGrpId, prnGrpId));
            LoadData(where, parameters);
        }
    }
}
