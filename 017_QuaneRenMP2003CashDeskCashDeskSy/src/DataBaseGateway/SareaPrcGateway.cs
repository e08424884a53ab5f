/*
 * Loads SareaPrc table rows by SareaId. It builds the same single-column filter and QueryParam
 * pair used elsewhere in these gateways and passes them to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.SareaPrc;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class SareaPrcGateway: Gateway
    {
        public SareaPrcGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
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
