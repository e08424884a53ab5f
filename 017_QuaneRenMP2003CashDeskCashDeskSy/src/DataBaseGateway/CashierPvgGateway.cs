/*
 * Loads CashierPvg rows for one cashier group. LoadByGroupId filters on the CashierGrpId column,
 * not on a column named GroupId. It binds the argument through a QueryParam named after that
 * column before calling the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.CashierPvg;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class CashierPvgGateway: Gateway
    {
        public CashierPvgGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

        public void LoadByGroupId(int groupId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, CashierGrpId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, CashierGrpId, CashierGrpId, groupId) );
            
            LoadData(filterExpression, queryParams);
        }

    }

}
