/*
 * Gateway for the SalesExt table. Its one query selects rows by the four-part key of SareaId,
 * SystemId, SessId and SalesNum and hands the condition to the base AddData rather than LoadData.
 */
using QuaneRen.MP2003.DataProviders;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {
    public class SalesExtGateway : Gateway {

        public SalesExtGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.SalesExt.TableName) { }

        public void AddBySalesKey(int sareaId, int systemId, int sessId, int salesNum) {
            // Each clause has the form C=PC for column C and prefix P, and the four are joined
            // with AND, so a row must match all four values; each placeholder name is the column
            // name passed as the third QueryParam argument.
            string cond = string.Format("{1}={0}{1} AND {2}={0}{2} AND {3}={0}{3} AND {4}={0}{4}", QueryParam.ParamsPref, Tables.SalesExt.SareaId,
Tables.SalesExt.SystemId, Tables.SalesExt.SessId, Tables.SalesExt.SalesNum);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.SalesExt.SareaId, Tables.SalesExt.SareaId, sareaId));
            queryParams.Add(new QueryParam(this.tableName, Tables.SalesExt.SystemId, Tables.SalesExt.SystemId, systemId));
            queryParams.Add(new QueryParam(this.tableName, Tables.SalesExt.SessId, Tables.SalesExt.SessId, sessId));
            queryParams.Add(new QueryParam(this.tableName, Tables.SalesExt.SalesNum, Tables.SalesExt.SalesNum, salesNum));
            this.AddData(cond, queryParams);
        }
    }
}
