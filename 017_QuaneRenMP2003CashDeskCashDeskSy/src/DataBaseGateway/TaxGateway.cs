/*
 * Loads Tax table rows by TaxGrpId, a group column rather than the table's own key. The filter and
 * QueryParam are built the usual way and passed to the inherited LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Tax;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class TaxGateway: Gateway
    {
        public TaxGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void LoadByTaxGrpId(int taxGrpId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, TaxGrpId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, TaxGrpId, TaxGrpId, taxGrpId) );
            LoadData(filterExpression, queryParams);
        }
    
    }

}
