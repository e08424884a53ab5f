/*
 * Loads rows of the strings table for one string id. It builds a single-parameter filter and hands
 * it to the inherited LoadData on the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class StringsGateway : Gateway
    {
        public StringsGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.Strings.TableName)
        {
        }


        public void LoadByStringID(Int32 stringID)
        {
            // For prefix P and id column S, the filter is "S=PS".
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.Strings.StringID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.Strings.StringID, 
                SyncConst.Strings.StringID, stringID));

            LoadData(where, parameters);
        }


    }
}
