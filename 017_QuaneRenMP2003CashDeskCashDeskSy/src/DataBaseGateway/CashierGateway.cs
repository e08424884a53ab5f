/*
 * Loads cashier rows into the shared DataSet, either by key string or by numeric id. Both go
 * through the base gateway's loader, which clears the table first and skips rows whose DELFLAG is
 * non-zero.
 */
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;


namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    /// <summary>
    /// Кассиры
    /// </summary>
    public class CashierGateway: Gateway
    {
        public CashierGateway(DataHolder dataHolder, System.Data.DataSet dataSet) :
            base(dataHolder, dataSet, Tables.Cashier.TableName)
        {
        }

        public void LoadByKey(string cashierKey)
        {
            // Builds the column name, '=', the parameter prefix, then the column name again. The
            // parameter is named after the column, and the QueryParam below carries that name with
            // the value.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Cashier.CashierKey);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.Cashier.CashierKey, Tables.Cashier.CashierKey, cashierKey));
            LoadData(where, parameters);
        }
        public void LoadByID(int cashierID)
        {
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Cashier.CashierId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.Cashier.CashierId, Tables.Cashier.CashierId, cashierID));
            LoadData(where, parameters);
        }
    }
}
