/*
 * Loads ExtGrp rows into the shared DataSet by parent group, by group id, or as top-level groups
 * of one sarea. Each method builds a WHERE clause with bound parameters and hands it to the base
 * LoadData. Top-level groups are those whose parent column is null. The two-argument overloads
 * narrow the one-argument ones with an extra equality on SareaId, so the same parent or id can
 * match fewer rows.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class ExtGrpGateway : Gateway
    {
        public ExtGrpGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.ExtGrp.TableName) 
        {
        }
        /// <summary>
        /// Загрузить корневую группу
        /// </summary>
        public void LoadRootGrp(int parentExtGrpId)
        {
            // Filters on ParentExtGrpId equal to the argument, the same clause
            // LoadByParentExtGrpId(int) builds. An equality never matches a null parent, so the
            // groups LoadRootGrpBySareaId returns are not among these.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ExtGrp.ParentExtGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.ParentExtGrpId, Tables.ExtGrp.ParentExtGrpId, parentExtGrpId));
            LoadData(where, parameters);
        }

        public void LoadRootGrpBySareaId(int sareaId)
        {
            // IS NULL needs no parameter, so only SareaId is bound. For sarea 4 the clause reads
            // parent-is-null AND SareaId equals its marker, with 4 bound to that marker.
            string where = string.Format("{1} is null AND {2}={0}{2}", QueryParam.ParamsPref, Tables.ExtGrp.ParentExtGrpId, Tables.ExtGrp.SareaId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.SareaId, Tables.ExtGrp.SareaId, sareaId));
            LoadData(where, parameters);
        }

        public void LoadByParentExtGrpId(int parentExtGrpId, int sareaId)
        {
            // Both markers use the one ParamsPref followed by their own column name. The two
            // QueryParams below must use those same names, so adding a condition means adding to
            // the clause and the collection together.
            string where = string.Format("{1}={0}{1} AND {2}={0}{2}", QueryParam.ParamsPref, 
                Tables.ExtGrp.ParentExtGrpId, Tables.ExtGrp.SareaId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.ParentExtGrpId, Tables.ExtGrp.ParentExtGrpId, parentExtGrpId));
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.SareaId, Tables.ExtGrp.SareaId, sareaId));
            LoadData(where, parameters);
        }

        public void LoadByParentExtGrpId(int parentExtGrpId)
        {
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ExtGrp.ParentExtGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.ParentExtGrpId, Tables.ExtGrp.ParentExtGrpId, parentExtGrpId));
            LoadData(where, parameters);
        }

        public void LoadByExtGrpId(int extGrpId, int sareaId)
        {
            // Ties a group id to one sarea. An id that exists only under another sarea matches no
            // row.
            string where = string.Format("{1}={0}{1} AND {2}={0}{2}", QueryParam.ParamsPref,
                Tables.ExtGrp.ExtGrpId, Tables.ExtGrp.SareaId);
            
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.ExtGrpId, Tables.ExtGrp.ExtGrpId, extGrpId));
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.SareaId, Tables.ExtGrp.SareaId, sareaId));
            LoadData(where, parameters);
        }

        public void LoadByExtGrpId(int extGrpId)
        {
            // The unrestricted form of the lookup above, with no sarea condition.
            string where = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.ExtGrp.ExtGrpId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.ExtGrp.ExtGrpId, Tables.ExtGrp.ExtGrpId, extGrpId));
            LoadData(where, parameters);
        }
    }
}
