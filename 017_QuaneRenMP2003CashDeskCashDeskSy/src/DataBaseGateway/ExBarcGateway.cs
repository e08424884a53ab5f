/*
 * Looks up ExBarc table rows either by the ExBarcBody value or by PackId. Both methods build a
 * single equality filter on one column. Each carries the argument in a QueryParam for that column
 * and hands the pair to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.ExBarc;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class ExBarcGateway: Gateway
    {
        public ExBarcGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

        /// <summary>
        /// The only lookup in this group keyed by a string. The filter text is the same for every
        /// input, and the barcode body reaches the query only as the QueryParam value.
        /// </summary>
        public void LoadByExBarcBody(string exBarcBody)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, ExBarcBody
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, ExBarcBody, ExBarcBody, exBarcBody) );
            
            LoadData(filterExpression, queryParams);
        }
        
        /// <summary>
        /// Same pattern as LoadByExBarcBody, filtering on the integer PackId column instead.
        /// </summary>
        public void LoadByPackId(int packId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, PackId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, PackId, PackId, packId) );
            
            LoadData(filterExpression, queryParams);
        }

    }

}
