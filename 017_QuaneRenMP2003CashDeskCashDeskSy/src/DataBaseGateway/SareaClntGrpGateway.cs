/*
 * Loads the rows linking a client group to a sales area that match both a client group id and an
 * area id. Two parameters are added in the same order as the placeholders and passed to the
 * inherited LoadData.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class SareaClntGrpGateway : Gateway
    {
        public SareaClntGrpGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.SareaClntGrp.TableName)
        {
        }


        public void LoadByClntGrpIdAndSareaId(Int32 clntGrpId, Int32 sareaId)
        {
            // With prefix P, group column G and area column S, the text becomes "G=PG AND S=PS",
            // so a row must match both ids.
            String where = String.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, 
                Const.Tables.SareaClntGrp.ClntGrpId, 
                Const.Tables.SareaClntGrp.SareaId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                Const.Tables.SareaClntGrp.ClntGrpId, 
                Const.Tables.SareaClntGrp.ClntGrpId, clntGrpId));

            // The area parameter is added second, matching its place in the filter.
            parameters.Add(new QueryParam(tableName, 
                Const.Tables.SareaClntGrp.SareaId, 
                Const.Tables.SareaClntGrp.SareaId, sareaId));

            LoadData(where, parameters);
        }

    }
}
