/*
 * Loads MSGSUB rows whose MsgSubID equals a given Guid into the shared DataSet.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class MsgSubGateway : Gateway
    {
        public MsgSubGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.MSGSUB.TableName) { }

        public void LoadByMsgSubId(Guid msgSubId)
        {
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.MSGSUB.MsgSubID);
            QueryParamCollection parameters = new QueryParamCollection();
            // The Guid is bound in its default string form, lowercase hex groups joined by hyphens
            // such as xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx. The column must hold that text form to
            // match.
            parameters.Add(new QueryParam(tableName, SyncConst.MSGSUB.MsgSubID, SyncConst.MSGSUB.MsgSubID, msgSubId.ToString()));
            LoadData(where, parameters);
        }
    }
}
