/*
 * Loads the MSGSUBPARAM rows for one MsgSubCondID into the shared DataSet. MsgSubCondGateway
 * filters on the same id value.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class MsgSubParamGateway : Gateway
    {
        public MsgSubParamGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.MSGSUBPARAM.TableName) { }

        public void LoadByMsgSubCondId(int msgSubCondId)
        {
            // Uses this table's own MsgSubCondID constant from SyncConst.MSGSUBPARAM for both the
            // clause and the parameter.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.MSGSUBPARAM.MsgSubCondID);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, SyncConst.MSGSUBPARAM.MsgSubCondID, SyncConst.MSGSUBPARAM.MsgSubCondID, msgSubCondId));
            LoadData(where, parameters);
        }
    }
}
