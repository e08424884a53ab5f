/*
 * Loads rows of the numbers table for one number id. It builds a single-parameter filter and
 * passes it to the inherited LoadData on the DataSet supplied at construction.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class NumbersGateway : Gateway
    {
        public NumbersGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            SyncConst.Numbers.TableName)
        {
        }


        public void LoadByNumberID(Int32 numberID)
        {
            // With prefix P and id column N, the format gives "N=PN".
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.Numbers.NumberID);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.Numbers.NumberID, 
                SyncConst.Numbers.NumberID, numberID));

            LoadData(where, parameters);
        }


    }
}
