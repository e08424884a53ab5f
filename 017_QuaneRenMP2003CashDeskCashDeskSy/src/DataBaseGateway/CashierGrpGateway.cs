/*
 * Loads the cashier-group rows for one group id into the shared DataSet, replacing what the table
 * held and leaving out rows flagged as deleted.
 */
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    /// <summary>
    /// Группы кассиров
    /// </summary>
    public class CashierGrpGateway: Gateway
    {
        public CashierGrpGateway(DataHolder dataHolder, System.Data.DataSet dataSet) :
            base(dataHolder, dataSet, Tables.CashierGrp.TableName)
        {
        }
        public void LoadByGroupId(int groupId)
        {
            // Compares the group id column with a parameter named after that same column, which
            // the QueryParam below fills with groupId.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, 
                Tables.CashierGrp.CashierGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.CashierGrp.CashierGrpId, 
                Tables.CashierGrp.CashierGrpId, groupId));
            LoadData(where, parameters);
        }
    }
}
