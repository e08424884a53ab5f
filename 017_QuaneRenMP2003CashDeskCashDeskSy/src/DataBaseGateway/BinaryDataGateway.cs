/*
 * Loads the binary data row or rows for one binary data id from the table named in SyncConst. The
 * filter and its single parameter are built here and passed to the inherited LoadData.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class BinaryDataGateway : Gateway
    {
        public BinaryDataGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet, SyncConst.BinaryData.TableName)
        {
        }


        public void LoadBinaryDataId(Int32 binayDataId)
        {
            // Argument {1} is used twice, so with prefix P and column C the text is "C=PC", and
            // the parameter value supplies the actual id.
            String where = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                SyncConst.BinaryData.BinaryDataId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                SyncConst.BinaryData.BinaryDataId, 
                SyncConst.BinaryData.BinaryDataId, binayDataId));

            LoadData(where, parameters);
        }


    }
}
