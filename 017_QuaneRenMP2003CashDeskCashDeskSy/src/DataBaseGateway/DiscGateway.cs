/*
 * Loads discount rows with a given discount id. It builds a one-parameter filter and passes it to
 * the inherited LoadData on the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class DiscGateway : Gateway
    {
        public DiscGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.Disc.TableName)
        {
        }


        public void LoadByDiscId(Int32 discId)
        {
            // With prefix P and id column D, the text is "D=PD".
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.Disc.DiscId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.Disc.DiscId, Const.Tables.Disc.DiscId, discId));

            LoadData(where, parameters);
        }



    }
}
