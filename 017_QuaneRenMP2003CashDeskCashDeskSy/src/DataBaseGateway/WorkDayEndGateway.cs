/*
 * Loads WorkDayEnd table rows by WorkDayId. LoadByWorkDayId pairs a WorkDayId equality filter with
 * a QueryParam holding the argument and hands both to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.WorkDayEnd;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class WorkDayEndGateway: Gateway
    {
        public WorkDayEndGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void LoadByWorkDayId(int workDayId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, WorkDayId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, WorkDayId, WorkDayId, workDayId) );
            LoadData(filterExpression, queryParams);
        }

    }

}
