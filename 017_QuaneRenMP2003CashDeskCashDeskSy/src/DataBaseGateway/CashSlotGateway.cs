/*
 * Loads the cash slot table with no filter, through its own override of LoadAllData that calls the
 * DataHolder directly.
 */
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class CashSlotGateway : Gateway
    {
        public CashSlotGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.CashSlot.TableName)
        {
        }

        public override void LoadAllData()
        {
            // The empty filter string and empty parameter collection give no row condition from
            // this code.
            dataHolder.LoadData(tableName, "",
                new QueryParamCollection(),
                dataSet, false, true);
        }


    }
}
