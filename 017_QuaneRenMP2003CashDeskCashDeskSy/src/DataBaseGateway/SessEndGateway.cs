/*
 * Loads SessEnd table rows by SessId. LoadBySessId pairs a SessId equality filter with a
 * QueryParam carrying the argument and hands both to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.SessEnd;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class SessEndGateway: Gateway
    {
        public SessEndGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}


        public void LoadBySessId(int sessId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SessId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, SessId, SessId, sessId) );
            LoadData(filterExpression, queryParams);
        }

    }

}
