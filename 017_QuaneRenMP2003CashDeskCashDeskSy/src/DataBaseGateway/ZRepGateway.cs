/*
 * Extends the ZRep table gateway with MaxZRepId. This property forwards the ZRepId column to the
 * inherited GetMaxId each time it is read.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.ZRep;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class ZRepGateway: Gateway
    {
        public ZRepGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public int MaxZRepId
        {
            get
            {
                return GetMaxId(ZRepId);
            }
        }
    }

}
