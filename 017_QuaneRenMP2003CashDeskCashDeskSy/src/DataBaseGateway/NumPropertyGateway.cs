/*
 * Loads numeric property rows either for a whole property group, or for one key within that group.
 * The filter text and the parameter collection are built in matching order and handed to the
 * inherited LoadData, which fills the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class NumPropertyGateway : Gateway
    {
        public NumPropertyGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.NumProperty.TableName)
        {
        }


        public void LoadByPropertyGrpId(Int32 propertyGrpId)
        {
            // With prefix P and group column G, the filter reads "G=PG".
            String where = String.Format("{1}={0}{1}",
                QueryParam.ParamsPref,
                SyncConst.NumProperty.PropertyGrpID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName,
                SyncConst.NumProperty.PropertyGrpID,
                SyncConst.NumProperty.PropertyGrpID, propertyGrpId));

            LoadData(where, parameters);
        }
        public void LoadByPropertyGrpIdAndKey(Int32 propertyGrpId, Int32 key)
        {
            // Because the prefix is shared by both placeholders, group column G and key column K
            // give "G=PG AND K=PK". Rows must match both values.
            String where = String.Format("{1}={0}{1} AND {2}={0}{2}",
                QueryParam.ParamsPref,
                SyncConst.NumProperty.PropertyGrpID,
                SyncConst.NumProperty.NumPropertyKey);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName,
                SyncConst.NumProperty.PropertyGrpID,
                SyncConst.NumProperty.PropertyGrpID, propertyGrpId));

            // The key parameter comes second, matching its position in the filter text.
            parameters.Add(new QueryParam(tableName,
                SyncConst.NumProperty.NumPropertyKey,
                SyncConst.NumProperty.NumPropertyKey,
                key));

            LoadData(where, parameters);
        }
    }
}
