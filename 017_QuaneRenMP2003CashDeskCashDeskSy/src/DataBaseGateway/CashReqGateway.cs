/*
 * Gateway for the CashReq table. Its LoadAllData override skips the base version and calls
 * DataHolder.LoadData directly with an empty condition, no parameters, and the flags false and
 * true.
 */
using QuaneRen.MP2003.DataProviders;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {
    public class CashReqGateway : Gateway {

        public CashReqGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.CashReq.TableName) { }

        public override void LoadAllData() {
            dataHolder.LoadData(tableName, "", new QueryParamCollection(), dataSet, false, true);
        }
    }
}
