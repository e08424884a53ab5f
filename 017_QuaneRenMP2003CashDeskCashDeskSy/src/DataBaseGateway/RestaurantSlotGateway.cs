/*
 * Loads the whole restaurant slot table with no filter, by overriding LoadAllData to call the
 * DataHolder directly.
 */
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class RestaurantSlotGateway : Gateway
    {
        public RestaurantSlotGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.RestaurantSlot.TableName)
        {
        }


        public override void LoadAllData()
        {
            // The empty filter and empty parameter collection add no row condition in this code.
            dataHolder.LoadData(tableName, "",
                new QueryParamCollection(),
                dataSet, false, true);
        }
    }
}
