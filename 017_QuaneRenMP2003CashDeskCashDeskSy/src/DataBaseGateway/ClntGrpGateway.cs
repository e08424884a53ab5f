/*
 * Loads client group rows either by group id through a parameter, or all groups whose manual flag
 * column equals 1. Both paths go through the inherited LoadData on the DataSet passed to the
 * constructor.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ClntGrpGateway : Gateway
    {
        public ClntGrpGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.ClntGrp.TableName)
        {
        }


        public void LoadByClntGrpId(Int32 clntGrpId)
        {
            String where = String.Format("{1}={0}{1}", QueryParam.ParamsPref, Const.Tables.ClntGrp.ClntGrpId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Const.Tables.ClntGrp.ClntGrpId, Const.Tables.ClntGrp.ClntGrpId, clntGrpId));

            LoadData(where, parameters);
        }



        public void LoadManualClntGrp()
        {
            // The constant 1 is written straight into the text, so the filter reads "M=1" for
            // manual column M and needs no parameters.
            string strQuery = String.Format("{0}=1",
                Const.Tables.ClntGrp.ClntGrpManual);

            // An empty collection is still passed, because LoadData takes a parameter collection
            // alongside the filter.
            QueryParamCollection parameters = new QueryParamCollection();

            LoadData(strQuery, parameters);
        } // LoadManualClntGrp
    }
}
