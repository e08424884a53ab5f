/*
 * Reads the Grp table, which ParentGrpId links into a tree. A caller can fetch one group by id,
 * the root groups, or the direct children of a parent, and so walk the tree one level at a time.
 * Each method builds a condition and its parameters and passes them to the base LoadData.
 */
using QuaneRen.MP2003.DataProviders;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class GrpGateway : Gateway
    {

        public GrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.Grp.TableName) { }

        public void LoadByGrpId(int grpId)
        {
            string cond = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Grp.GrpId);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Grp.GrpId, Tables.Grp.GrpId, grpId));
            LoadData(cond, queryParams);
        }

        public void LoadRootGrp()
        {
            // Roots are rows whose ParentGrpId is null. The test uses is null and binds no
            // parameter, because in SQL an equality test never matches null.
            string cond = string.Format("{0} is null", Tables.Grp.ParentGrpId);
            QueryParamCollection queryParams = new QueryParamCollection();
            LoadData(cond, queryParams);
        }

        public void LoadByParentGrpId(int parentGrpId)
        {
            // Only direct children match; deeper levels need one call per parent.
            string cond = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Grp.ParentGrpId);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Grp.ParentGrpId, Tables.Grp.ParentGrpId, parentGrpId));
            LoadData(cond, queryParams);
        }
    }
}
