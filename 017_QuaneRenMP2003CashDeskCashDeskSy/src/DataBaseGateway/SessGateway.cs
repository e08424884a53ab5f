/*
 * Gateway over the Sess table that combines lookups with key handling. Its two Load methods filter
 * on SessId or WorkDayId in the usual single-column way. MaxSessId and ReservePK both pass the
 * SessId column to inherited helpers, GetMaxId and a ReservePK overload. Their behaviour beyond
 * that comes from the base class.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Sess;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class SessGateway: Gateway
    {
        public SessGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        /// <summary>
        /// Evaluated through GetMaxId on every read, so two reads can return different values if
        /// the table changes in between.
        /// </summary>
        public int MaxSessId
        {
            get
            {
                return GetMaxId(SessId);
            }
        }
    
        public void LoadBySessId(int sessId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SessId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, SessId, SessId, sessId) );
            LoadData(filterExpression, queryParams);
        }

        public void LoadByWorkDayId(int workDayId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, WorkDayId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, WorkDayId, WorkDayId, workDayId) );
            LoadData(filterExpression, queryParams);
        }

        /// <summary>
        /// Parameterless wrapper that chooses SessId as the key column and forwards to the
        /// inherited ReservePK overload, returning its int unchanged.
        /// </summary>
        public int ReservePK()
        {
            return ReservePK(SessId);
        }
    }

}
