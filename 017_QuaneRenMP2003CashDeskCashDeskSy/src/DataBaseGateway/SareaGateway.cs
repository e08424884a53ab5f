/*
 * Loads Sarea table rows by SareaId. The filter compares that column with a parameter named after
 * it, the value travels in a matching QueryParam, and the inherited LoadData runs the request.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Sarea;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class SareaGateway: Gateway
    {
        public SareaGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void LoadBySareaId(int sareaId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SareaId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, SareaId, SareaId, sareaId) );
            LoadData(filterExpression, queryParams);
        }
    
    }

}
