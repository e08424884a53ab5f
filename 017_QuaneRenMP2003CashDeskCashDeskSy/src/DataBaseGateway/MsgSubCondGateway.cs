/*
 * Loads MSGSUBCOND rows with one MsgSubCondID into the shared DataSet, taking table and column
 * names from SyncConst rather than the cash-desk Tables constants.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class MsgSubCondGateway : Gateway
    {
        public MsgSubCondGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.MSGSUBCOND.TableName) { }

        public void LoadByMsgSubCondId(int msgSubCondId)
        {
            // The marker and the QueryParam both use SyncConst.MSGSUBCOND.MsgSubCondID, so the
            // integer binds by that name.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.MSGSUBCOND.MsgSubCondID);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, SyncConst.MSGSUBCOND.MsgSubCondID, SyncConst.MSGSUBCOND.MsgSubCondID, msgSubCondId));
            LoadData(where, parameters);
        }
    }
}
