/*
 * Brings PackPrc table rows into the gateway by PackId. AddByPackId builds a PackId equality
 * filter and a matching QueryParam, and passes them to the inherited AddData rather than LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.PackPrc;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class PackPrcGateway: Gateway
    {
        public PackPrcGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void AddByPackId(int packId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, PackId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, PackId, PackId, packId) );
            AddData(filterExpression, queryParams);
        }
    
    }

}
