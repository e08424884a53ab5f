/*
 * Loads all string property rows in one property group from the SyncConst table. It builds a
 * one-parameter filter and calls the inherited LoadData, which fills the DataSet given to the
 * constructor.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class StrPropertyGateway : Gateway
    {
        public StrPropertyGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.StrProperty.TableName)
        {
        }


        public void LoadByPropertyGrpId(Int32 propertyGrpId)
        {
            // With prefix P and group column G, the format produces "G=PG".
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.StrProperty.PropertyGrpID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.StrProperty.PropertyGrpID, 
                SyncConst.StrProperty.PropertyGrpID, propertyGrpId));

            LoadData(where, parameters);
        }

    }
}
