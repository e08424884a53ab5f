/*
 * Adds Tare table rows by TareId. AddByTareId builds a TareId equality filter with a matching
 * QueryParam and hands the pair to the inherited AddData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Tare;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class TareGateway: Gateway
    {
        public TareGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}


        public void AddByTareId(int tareId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, TareId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, TareId, TareId, tareId) );
            AddData(filterExpression, queryParams);
        }

    }


}
