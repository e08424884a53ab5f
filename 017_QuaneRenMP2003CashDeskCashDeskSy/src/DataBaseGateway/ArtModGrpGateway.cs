/*
 * Holds two gateways over the shared DataSet. ArtModGrpGateway loads the ArtModGrp rows of one mod
 * group through the base LoadData. ClientInfoGateway loads ClientInfo rows for one key through its
 * own LoadData override, which calls the DataHolder directly.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders; using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ArtModGrpGateway : Gateway
    {
        public ArtModGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.ArtModGrp.TableName) { }

        public void LoadByModGrpId(int modGrpId)
        {
            // One equality on ModGrpId, with the integer bound under a parameter named after that
            // column.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ArtModGrp.ModGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ArtModGrp.ModGrpId, Tables.ArtModGrp.ModGrpId, modGrpId));
            LoadData(where, parameters);
        }
    }

    public class ClientInfoGateway : Gateway
    {
        public ClientInfoGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, SyncConst.ClientInfo.TableName) { }

        public void LoadByKey(string key)
        {
            // The key string is bound as a parameter, so its content never becomes part of the
            // clause text.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.ClientInfo.Key);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, SyncConst.ClientInfo.Key, SyncConst.ClientInfo.Key, key));
            LoadData(where, parameters);
        }

        /// <summary>
        /// Every load of this class, LoadByKey included, lands here. It passes the table, clause
        /// and parameters straight to DataHolder.LoadData with the fixed flags false and true.
        /// </summary>
        protected override void LoadData(string where, QueryParamCollection parameters)
        {
            dataHolder.LoadData(tableName, where, parameters, dataSet, false, true);
        }
    }
}
