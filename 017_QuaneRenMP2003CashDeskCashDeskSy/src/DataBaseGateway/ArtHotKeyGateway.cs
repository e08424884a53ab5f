/*
 * Loads the rows of the art hot key table that belong to one hot key set. It builds a
 * parameterised filter on the set id column and passes it to the inherited LoadData, which fills
 * the DataSet given to the constructor.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ArtHotKeyGateway : Gateway
    {
        public ArtHotKeyGateway(DataHolder dataHolder
            , DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.ArtHotKey.TableName)
        {
        }


        public void LoadByArtHotKeySetId(Int32 artHotKeySetId)
        {
            // With parameter prefix P and column C, the format gives the filter "C=PC".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.ArtHotKey.ArtHotKeySetId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.ArtHotKey.ArtHotKeySetId, Const.Tables.ArtHotKey.ArtHotKeySetId, artHotKeySetId));

            LoadData(where, parameters);
        }

    }
}
