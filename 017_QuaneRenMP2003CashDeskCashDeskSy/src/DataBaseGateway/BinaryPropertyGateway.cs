/*
 * Loads binary property rows either for a whole property group, or for one key within that group.
 * Each method builds filter text that names the parameters, fills a parameter collection in the
 * same order, and calls the inherited LoadData against the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class BinaryPropertyGateway : Gateway
    {
        public BinaryPropertyGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.BinaryProperty.TableName)
        {
        }


        public void LoadByPropertyGrpId(Int32 propertyGrpId)
        {
            // The text has the form "G=PG", where P is the parameter prefix and G is the group
            // column.
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.BinaryProperty.PropertyGrpID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.BinaryProperty.PropertyGrpID, 
                SyncConst.BinaryProperty.PropertyGrpID, propertyGrpId));

            LoadData(where, parameters);
        }

        public void LoadByPropertyGrpIdAndKey(Int32 propertyGrpId, Int32 key)
        {
            // {0} is reused for both placeholders, so with prefix P, group column G and key column
            // K the text is "G=PG AND K=PK". Only rows that match both the group and the key are
            // selected.
            String where = String.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, 
                SyncConst.BinaryProperty.PropertyGrpID,
                SyncConst.BinaryProperty.BinPropertyKey);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.BinaryProperty.PropertyGrpID, 
                SyncConst.BinaryProperty.PropertyGrpID, propertyGrpId));

            // This parameter is added after the group parameter, which keeps the collection in the
            // same order as the placeholders in the filter text.
            parameters.Add(new QueryParam(tableName, 
                SyncConst.BinaryProperty.BinPropertyKey,
                SyncConst.BinaryProperty.BinPropertyKey,
                key));

            LoadData(where, parameters);
        }

    }
}
