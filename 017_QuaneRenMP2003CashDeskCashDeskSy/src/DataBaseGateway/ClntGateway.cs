/*
 * Loads client rows with a given client id. It builds a one-parameter filter and passes it to the
 * inherited LoadData, which fills the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ClntGateway : Gateway
    {
        public ClntGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.Clnt.TableName)
        {
        }

        public void LoadByClntId(Int32 clntId)
        {
            // With prefix P and client id column C, the format gives "C=PC".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.Clnt.ClntId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.Clnt.ClntId, Const.Tables.Clnt.ClntId, clntId));

            LoadData(where, parameters);
        }

    }
}
