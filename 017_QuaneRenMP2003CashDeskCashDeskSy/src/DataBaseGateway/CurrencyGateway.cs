/*
 * Loads Currency rows with one currency id into the shared DataSet, taking table and column names
 * from SyncConst.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class CurrencyGateway : Gateway
    {
        public CurrencyGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.Currency.TableName) { }

        public void LoadByCurrencyId(int сurrencyId)
        {
            // The id is bound as an integer parameter named after the CurrencyID column, not
            // written into the clause.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.Currency.CurrencyID);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, SyncConst.Currency.CurrencyID, SyncConst.Currency.CurrencyID, сurrencyId));
            LoadData(where, parameters);
        }
    }
}
