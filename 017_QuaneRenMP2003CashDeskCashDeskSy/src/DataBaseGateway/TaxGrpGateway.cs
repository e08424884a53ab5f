/*
 * Loads TaxGrp table rows by TaxGrpId. It uses the same filter and parameter shape as
 * TaxGateway.LoadByTaxGrpId, but against this gateway's own TableName through the inherited
 * LoadData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.TaxGrp;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class TaxGrpGateway: Gateway
    {
        public TaxGrpGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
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
