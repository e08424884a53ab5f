/*
 * Adds Unit table rows by UnitId. AddByUnitId builds a UnitId equality filter and a matching
 * QueryParam and passes them to the inherited AddData.
 */
using static QuaneRen.MP2003.CashDesk.Globals.Const.Tables.Unit;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{

    public class UnitGateway: Gateway
    {
        public UnitGateway(DataHolder dataHolder, System.Data.DataSet dataSet)
        :base(dataHolder, dataSet, TableName)
        {}

    
        public void AddByUnitId(int unitId)
        {
            string filterExpression=string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, UnitId
                );

            QueryParamCollection queryParams=new QueryParamCollection();
            queryParams.Add( new QueryParam(tableName, UnitId, UnitId, unitId) );
            AddData(filterExpression, queryParams);
        }
    
    }

}
