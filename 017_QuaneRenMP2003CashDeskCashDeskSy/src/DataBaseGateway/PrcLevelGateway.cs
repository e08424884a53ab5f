/*
 * Works on PrcLevel table rows by PrcLevelId through two entry points. Both build the same filter
 * and parameter. AddByPrcLevelId passes them to the inherited AddData and LoadByPrcLevelId to
 * LoadData, so the methods differ only in the base call they end with.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.PrcLevel;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class PrcLevelGateway: Gateway
    {
        public PrcLevelGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void AddByPrcLevelId(int prcLevelId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, PrcLevelId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, PrcLevelId, PrcLevelId, prcLevelId) );
            AddData(filterExpression, queryParams);
        }
    
        /// <summary>
        /// The filter and QueryParam match AddByPrcLevelId exactly. Changing the column here
        /// without changing it there would make the two entry points select different rows.
        /// </summary>
        public void LoadByPrcLevelId(int prcLevelId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, PrcLevelId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, PrcLevelId, PrcLevelId, prcLevelId) );
            LoadData(filterExpression, queryParams);
        }
    }


}
