/*
 * Loads the art hot key set rows with a given set id. It pairs a one-column filter text with a
 * matching one-entry parameter collection and hands both to the inherited LoadData, which works on
 * the DataHolder and DataSet given at construction.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ArtHotKeySetGateway : Gateway
    {
        public ArtHotKeySetGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.ArtHotKeySet.TableName)
        {
        }

        public void LoadByArtHotKeySetId(Int32 artHotKeySetId)
        {
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.ArtHotKeySet.ArtHotKeySetId);

            QueryParamCollection parameters = new QueryParamCollection();
            // The same column constant fills both name arguments, which matches how the filter
            // text puts that constant after the prefix.
            parameters.Add(new QueryParam(tableName, Const.Tables.ArtHotKeySet.ArtHotKeySetId, Const.Tables.ArtHotKeySet.ArtHotKeySetId, artHotKeySetId));

            LoadData(where, parameters);
        }
    }
}
