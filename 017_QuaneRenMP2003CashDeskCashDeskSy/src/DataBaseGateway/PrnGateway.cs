/*
 * Loads printer rows with a given printer id. It builds a one-parameter filter and passes it to
 * the inherited LoadData against the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PrnGateway : Gateway
    {
        public PrnGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.Prn.TableName)
        {
        }


        public void LoadByPrnId(Int32 prnId)
        {
            // For prefix P and id column I, the filter reads "I=PI".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.Prn.PrnId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.Prn.PrnId, Const.Tables.Prn.PrnId, prnId));

            LoadData(where, parameters);
        }
    }
}
