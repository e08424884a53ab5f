/*
 * Adds one read-only property, MaxCashIOId, to the CashIO table gateway. It calls the inherited
 * GetMaxId on the CashIOId column on every read, and nothing is cached here.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.CashIO;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class CashIOGateway: Gateway
    {
        public CashIOGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public int MaxCashIOId
        {
            get
            {
                return GetMaxId(CashIOId);
            }
        }
    
    }

}
