/*
 * Builds and runs a parameterized query that lists the orders for one hall and place, joined with
 * the cashier row for each order.
 */
using System;
using System.Data;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers {
    internal class OrderBaseDbExecutor {
        public OrderBaseDbExecutor() {
        }
        
        public DataTable LoadTableOrders(int hallId, int tableId, IDbAccessContext context) {
            if (context == null) {
                throw new ArgumentNullException("context");
            }

            // In the format string, {0} is the parameter prefix, {1} the order table and {2} the
            // cashier table. {3} and {4} are the join columns, {5} and {6} the hall and place
            // columns, and {7} to {14} the order columns selected, where {8} repeats the cashier
            // id column. The WHERE clause names its parameters as the prefix plus the column name,
            // and these match the column names given to the QueryParam entries below.
            const string queryText = @"SELECT {1}.{7}, {1}.{5}, {1}.{6}, {1}.{8}, {1}.{9}, {1}.{10}, {1}.{11}, {1}.{12}, {1}.{13}, {1}.{14}, {2}.* FROM {1}
 INNER JOIN {2} ON {1}.{3} = {2}.{4}
 WHERE {1}.{5}={0}{5} AND {1}.{6}={0}{6}";

            string cmdText = string.Format(queryText, 
                QueryParam.ParamsPref,
                SyncConst.RSOrder.TableName,
                SyncConst.Cashier.TableName,
                SyncConst.RSOrder.RSOrderCashierId,
                SyncConst.Cashier.CashierID,
                SyncConst.RSOrder.RSHallId,
                SyncConst.RSOrder.RSPlaceId,
                SyncConst.RSOrder.RSOrderNum,
                SyncConst.RSOrder.RSOrderCashierId,
                SyncConst.RSOrder.RSOrderSum,
                SyncConst.RSOrder.RSOrderDiscountSum,
                SyncConst.RSOrder.RSOrderGuestCount,
                SyncConst.RSOrder.RSOrderStatus,
                SyncConst.RSOrder.RSOrderOpenTime,
                SyncConst.RSOrder.RSOrderChangeTime);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSHallId, SyncConst.RSOrder.RSHallId, hallId));
            parameters.Add(new QueryParam(SyncConst.RSOrder.TableName, SyncConst.RSOrder.RSPlaceId, SyncConst.RSOrder.RSPlaceId, tableId));

            PrepQuery query = new PrepQuery(cmdText, parameters);
            return context.ExecSql(query);
        }
    }
}
