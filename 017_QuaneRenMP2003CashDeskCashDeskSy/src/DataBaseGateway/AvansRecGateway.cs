/*
 * Binds the base Gateway to the AvansRec table in its constructor and adds no queries of its own.
 */
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {
    public class AvansRecGateway : Gateway {
        public AvansRecGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.AvansRec.TableName) { }
    }
}
