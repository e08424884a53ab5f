/*
 * Loads SareaCashier rows for one pairing of Sarea and cashier. The filter joins two column
 * equalities with AND, and each is backed by its own QueryParam.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.SareaCashier;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class SareaCashierGateway: Gateway
    {
        public SareaCashierGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

        public void LoadBySareaAndCashier(int sareaId, int cashierId)
        {
            // The filter names CashierId before SareaId, the reverse of the method's argument
            // order. The QueryParams below follow the filter's order, so the arguments must not be
            // swapped when passed on.
            string filterExpression=string.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, CashierId, SareaId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, CashierId, CashierId, cashierId) );
            queryParams.Add( new QueryParam(tableName, SareaId, SareaId, sareaId) );
            
            LoadData(filterExpression, queryParams);
        }

    }

}
