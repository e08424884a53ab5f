/*
 * Loads the printer-to-printer-group link rows for one printer group id. Several printers can come
 * back for that group through the inherited LoadData.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PrnPrnGrpGateway : Gateway
    {
        public PrnPrnGrpGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.PrnPrnGrp.TableName)
        {
        }

        public void LoadByPrnGrpId(Int32 prnGrpId)
        {
            // With prefix P and group column G, the filter text is "G=PG".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.PrnPrnGrp.PrnGrpId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.PrnPrnGrp.PrnGrpId, Const.Tables.PrnPrnGrp.PrnGrpId, prnGrpId));

            LoadData(where, parameters);
        }
    }
}
