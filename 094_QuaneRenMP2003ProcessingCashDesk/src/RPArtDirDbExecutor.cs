/*
 * Reads and clears the RPArtDir table. Load returns the rows whose article key equals a given
 * string, DeleteAll empties the table, and GetMaxArtNum returns the highest article number or 0.
 * Each method builds its own SQL and parameter list, then opens and disposes its own context from
 * the inherited ContextManager, so nothing is kept between calls.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DBExecutors
{
    using System.Data;
    using QuaneRen.MP2003.CommonUnits.DataAccess;
    using QuaneRen.MP2003.DataProviders;
    using QuaneRen.MP2003.Globals;

    public class RPArtDirDbExecutor : DbExecutor
    {
        #region Construction
        public RPArtDirDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }
        #endregion

        #region Public members
        public DataTable Load(string key)
        {
            // The placeholder is the parameter prefix followed by the key column name, the same
            // name passed as the parameter name in the QueryParam below, so the SQL and the
            // binding stay in step.
            string query = string.Format("select * from {1} where {2} = {0}{2}", QueryParam.ParamsPref,
                SyncConst.RPArtDir.TableName, SyncConst.RPArtDir.ArtKey);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(SyncConst.RPArtDir.TableName, 
                SyncConst.RPArtDir.ArtKey, SyncConst.RPArtDir.ArtKey, key));
            PrepQuery prepQuery = new PrepQuery(query, parameters);
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(prepQuery);
            }
        }
        public void DeleteAll()
        {
            // There is no where clause, so every row is removed, including rows whose delete flag
            // is set.
            string query = string.Format("delete from {0}", SyncConst.RPArtDir.TableName);
            PrepQuery prepQuery = new PrepQuery(query, new QueryParamCollection());
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                context.ExecNonQuery(prepQuery);
            }
        }
        public int GetMaxArtNum()
        {
            string query = string.Format("select max({0}) from {1}", SyncConst.RPArtDir.ArtNum, SyncConst.RPArtDir.TableName);
            PrepQuery prepQuery = new PrepQuery(query, new QueryParamCollection());
            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                object obj = context.GetScalar(prepQuery);
                // MAX over an empty table yields NULL, reported as 0. Any other result must be a
                // boxed Int32 for the unboxing cast to succeed.
                if (obj is System.DBNull || obj == null)
                    return 0;
                else
                    return (int)obj;
            }
        }
        #endregion
    }
}
