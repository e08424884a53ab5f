/*
 * Gateway over the WorkDay table. It loads rows by WorkDayId, reads MaxWorkDayId through the
 * inherited GetMaxId, and reserves a key with the inherited ReservePK. All three work on the
 * WorkDayId column.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.WorkDay;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class WorkDayGateway: Gateway
    {
        public WorkDayGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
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

    
        public int MaxWorkDayId
        {
            get
            {
                return GetMaxId(WorkDayId);
            }
        }
    
    
        public int ReservePK()
        {
            // The fully qualified name refers to the same WorkDayId constant that the static
            // import makes available unqualified elsewhere in this class.
            return ReservePK(QuaneRen.MP2003.CashDesk.Globals.Const.Tables.WorkDay.WorkDayId);
        }
    }

}
