/*
 * Fetches Barc table rows by BarcId. LoadByBarcId builds a filter comparing the BarcId column with
 * a prefixed parameter of the same name, supplies the value through a matching QueryParam, and
 * passes both to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Barc;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class BarcGateway: Gateway
    {
        public BarcGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

        public void LoadByBarcId(int barcId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, BarcId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, BarcId, BarcId, barcId) );
            LoadData(filterExpression, queryParams);
        }
    
    }

}
