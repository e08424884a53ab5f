/*
 * Reads rows from the table named by S.Grp.TableName through a context taken from the injected
 * IDbContextManager. Each public method forwards to a private overload with loadDeletedRecords
 * false, which builds a parameterised SQL string and its matching QueryParamCollection, wraps both
 * in a PrepQuery and runs it. No state beyond the manager is kept, and every call opens and
 * disposes its own context, so calls need no set order.
 */
using System;

using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;

using S = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbExecutors
{
    public sealed class GroupDbExecutor
    {
        private IDbContextManager   contextManager;

        /// <summary>
        /// Null is rejected here so that the later CreateContext calls cannot fail on a missing
        /// manager.
        /// </summary>
        public GroupDbExecutor (IDbContextManager contextManager)
        {
            if (contextManager == null)
                throw new ArgumentNullException ("contextManager");
            this.contextManager = contextManager;
        }

        /// <summary>
        /// Always passes false, so rows whose delete flag is not 0 are never returned through this
        /// method.
        /// </summary>
        public DataTable LoadById (int id)
        {
            return LoadById (id, false);
        }

        public DataTable LoadAllGroups ()
        {
            return LoadAllGroups (false);
        }

        private DataTable LoadById (int id, bool loadDeletedRecords)
        {
            // The parameter placeholder is the prefix followed by the column name (for column
            // GrpID, prefix then GrpID), which is why the QueryParam below is registered under
            // that same name; {2} and {3} both take GrpID.
            string sql = "select {3}, {4}, {5}, {6}, {7}, {8} from {1}"
                        + " where {2} = {0}{2}";
            sql = string.Format (sql, QueryParam.ParamsPref, S.Grp.TableName,
                                 S.Grp.GrpID, S.Grp.GrpID, S.Grp.OfferID,
                                 S.Grp.ParentGrpID, S.Grp.GrpName,
                                 S.DelFlagField, S.UpdateNumField);
            QueryParamCollection    queryParams = new QueryParamCollection ();
            queryParams.Add (new QueryParam (S.Grp.TableName, S.Grp.GrpID,
                                             S.Grp.GrpID, id));
            // With the flag false, the filter is appended after the id condition and gets its own
            // parameter with value 0, so only rows flagged 0 come back.
            if (!loadDeletedRecords)
            {
                sql += string.Format (" AND {0} = {1}{0}",
                                      DataMapperHelper.DelFlag,
                                      QueryParam.ParamsPref);
                queryParams.Add (new QueryParam (S.Grp.TableName,
                                                 DataMapperHelper.DelFlag,
                                                 DataMapperHelper.DelFlag, 0));
            }
            PrepQuery   query = new PrepQuery (sql, queryParams);
            // The context lives only for this one query; the returned DataTable is used after the
            // context has been disposed.
            using (IDbAccessContext context = contextManager.CreateContext ())
            {
                return context.ExecSql (query);
            }
        }

        private DataTable LoadAllGroups (bool loadDeletedRecords)
        {
            // With no filter applied every column and row of the table is selected; the public
            // overload always adds the delete-flag filter.
            string  sql = string.Format ("SELECT * FROM {0}",
                                          S.Grp.TableName);
            QueryParamCollection    queryParams = new QueryParamCollection ();
            if (!loadDeletedRecords)
            {
                // WHERE rather than AND, because this query has no earlier condition.
                sql += string.Format (" WHERE {0} = {1}{0}",
                                      DataMapperHelper.DelFlag,
                                      QueryParam.ParamsPref);
                queryParams.Add (new QueryParam (S.Grp.TableName,
                                                 DataMapperHelper.DelFlag,
                                                 DataMapperHelper.DelFlag, 0));
            }
            PrepQuery   query = new PrepQuery (sql, queryParams);
            using (IDbAccessContext context = contextManager.CreateContext ())
            {
                return context.ExecSql (query);
            }
        }
    }
}
