/*
 * Loads pack rows for one article or one pack id, keeping only packs that are not deleted and
 * whose unit is either not deleted or missing from the unit table. Both methods build the same
 * left-join query with a different filter column and one parameter, and run it in a short-lived
 * context from the injected manager.
 */
using System;

using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;

using S = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbExecutors
{
    public sealed class PackDbExecutor
    {
        private IDbContextManager   contextManager;

        public PackDbExecutor (IDbContextManager contextManager)
        {
            if (contextManager == null)
                throw new ArgumentNullException ("contextManager");
            this.contextManager = contextManager;
        }

        public DataTable LoadByArticleId (int articleId)
        {
            // AND binds tighter than OR, so the unit test reads as: unit flag 0, or (no unit row
            // matched and the pack has a UnitID). A pack with a NULL UnitID therefore fails both
            // branches and is dropped, while a pack pointing at a nonexistent unit is kept.
            string  sql = "SELECT {0}.* FROM {0} LEFT JOIN {1}"
                        + " ON {0}.{2} = {1}.{3}"
                        + " WHERE ({1}.{4} = 0 OR {1}.{3} IS NULL AND {0}.{2} IS NOT NULL) AND {0}.{4} = 0"
                        + " AND {0}.{5} = {6}{5}";
            // Only the pack's columns are returned; the unit table is used solely for filtering.
            sql = string.Format (sql, S.Pack.TableName, S.Unit.TableName,
                                 S.Pack.UnitID, S.Unit.UnitID, S.DelFlagField,
                                 S.Pack.ArtID, QueryParam.ParamsPref);
            QueryParamCollection    queryParams = new QueryParamCollection ();
            queryParams.Add (new QueryParam (S.Pack.TableName, S.Pack.ArtID,
                                             S.Pack.ArtID, articleId));
            PrepQuery   query = new PrepQuery (sql, queryParams);
            using (IDbAccessContext context = contextManager.CreateContext ())
            {
                return context.ExecSql (query);
            }
        }

        public DataTable LoadByPackId (int packId)
        {
            // Same filter as LoadByArticleId, but keyed on the pack id.
            string  sql = "SELECT {0}.* FROM {0} LEFT JOIN {1}"
                        + " ON {0}.{2} = {1}.{3}"
                        + " WHERE ({1}.{4} = 0 OR {1}.{3} IS NULL AND {0}.{2} IS NOT NULL) AND {0}.{4} = 0"
                        + " AND {0}.{5} = {6}{5}";
            sql = string.Format (sql, S.Pack.TableName, S.Unit.TableName,
                                 S.Pack.UnitID, S.Unit.UnitID, S.DelFlagField,
                                 S.Pack.PackID, QueryParam.ParamsPref);
            QueryParamCollection    queryParams = new QueryParamCollection ();
            queryParams.Add (new QueryParam (S.Pack.TableName, S.Pack.PackID,
                                             S.Pack.PackID, packId));
            PrepQuery   query = new PrepQuery (sql, queryParams);
            using (IDbAccessContext context = contextManager.CreateContext ())
            {
                return context.ExecSql (query);
            }
        }
    }
}
