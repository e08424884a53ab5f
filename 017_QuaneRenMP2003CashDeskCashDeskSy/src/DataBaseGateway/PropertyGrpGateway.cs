/*
 * Loads property group rows with a given property group id from the table named in SyncConst. It
 * builds a one-parameter filter and calls the inherited LoadData, which fills the DataSet passed
 * in.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PropertyGrpGateway : Gateway
    {
        public PropertyGrpGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.PropertyGrp.TableName)
        {
        }

        public void LoadByPropertyGrpId(Int32 propertyGrpId)
        {
            // With prefix P and group column G, the format yields "G=PG".
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.PropertyGrp.PropertyGrpID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.PropertyGrp.PropertyGrpID, 
                SyncConst.PropertyGrp.PropertyGrpID, propertyGrpId));

            LoadData(where, parameters);
        }
    }
}
