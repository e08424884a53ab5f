/*
 * Loads the Hall rows with one hall id into the shared DataSet through the base LoadData.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class HallGateway : Gateway
    {
        public HallGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.Hall.TableName) { }

        public void LoadByHallId(int hallId)
        {
            // The parameter is named after the HallId column, matching the marker this clause
            // places after ParamsPref.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Hall.HallId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.Hall.HallId, Tables.Hall.HallId, hallId));
            LoadData(where, parameters);
        }
    }
}
