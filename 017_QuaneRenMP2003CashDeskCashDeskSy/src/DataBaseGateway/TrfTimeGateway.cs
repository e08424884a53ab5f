/*
 * Brings TrfTime rows with one TrfTimeId into the shared DataSet, using the same
 * clause-and-parameter shape as the Load methods.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class TrfTimeGateway : Gateway
    {
        public TrfTimeGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.TrfTime.TableName) { }

        public void AddByTrfTimeId(int trfTimeId)
        {
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.TrfTime.TrfTimeId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.TrfTime.TrfTimeId, Tables.TrfTime.TrfTimeId, trfTimeId));
            // Hands the pair to the base AddData, where the other gateways call LoadData.
            AddData(where, parameters);
        }
    }
}
