/*
 * Loads article rows as DataTables by article group, by article ID or by external group.
 * LoadArticleByGroupId and LoadByExtGroupID build a full SQL text with placeholders and run it as
 * a PrepQuery on a context created and disposed per call. LoadById instead hands a bare select and
 * a separate filter to the base class ExecSql. Each placeholder is the parameter prefix followed
 * by a column name, and the matching QueryParam is built with that same column name.
 */
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
	/// <summary>
	/// SQL executor for Article objects.
	/// </summary>
	public sealed class ArticleDbExecutor : DbExecutor
	{
        #region ctor(IDbContextManager contextManager)
        /// <summary>
        /// Creates new SQL executor.
        /// You must provide DB context manager for executor at construction time.
        /// </summary>
        /// <param name="contextManager">DB context manager that execuor will use for operation.</param>
        public ArticleDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) 
            : 
            base(contextManager, loadDeletedRecords) {}
        #endregion

        /// <summary>
        /// Loads Article records by the group ID
        /// </summary>
        /// <param name="groupId">ID of the article group</param>
        public DataTable LoadArticleByGroupId(int groupId)
        {            
            // The WHERE test on the tax group's delete flag drops articles whose LEFT JOIN found
            // no tax group, because that flag is then NULL. Only articles with a tax group flagged
            // 0 are returned.
            string sql = "SELECT {0}.* " +
                "FROM {0} " +
                "LEFT JOIN {1} ON " +
                "{0}.{2} = {1}.{3} " +
                "WHERE {1}.{4} = 0 AND {0}.{4} = 0 AND {0}.{5} = {6}{5}";

            // Argument order matters: index 6 is the prefix and index 5 the group column, so the
            // last condition reads "<group column> = <prefix><group column>".
            sql = string.Format(sql,
                SyncConst.ART.TableName,
                SyncConst.TaxGrp.TableName,
                SyncConst.ART.TaxGrpID,
                SyncConst.TaxGrp.TaxGrpID,
                SyncConst.DelFlagField,
                SyncConst.ART.GrpID,
                QueryParam.ParamsPref);

            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(
                SyncConst.ART.TableName, SyncConst.ART.GrpID,
                SyncConst.ART.GrpID, groupId));

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }    

        /// <summary>
        /// Загружает Article по eго ID
        /// </summary>        
        public DataTable LoadById(int artId)
        {
            string sql = string.Format("select * from {0}", SyncConst.ART.TableName);
            // Unlike the other methods, no delete-flag condition is written here; only the ID
            // condition is passed to the base ExecSql as a filter.
            string filter = string.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, SyncConst.ART.ArtID);
            
            QueryParamCollection qparams = new QueryParamCollection();
            qparams.Add(new QueryParam(SyncConst.ART.TableName, 
                SyncConst.ART.ArtID, 
                SyncConst.ART.ArtID, 
                artId));

            return ExecSql(sql, filter, qparams);
         }

        ///<summary>
        ///<para>Загружает Article по extGroupID</para>
        ///</summary>
        public DataTable LoadByExtGroupID(int extGroupID)
        {
            string sql;
            QueryParamCollection queryParams;
            string tableName;
            string tableExtName;
            string fieldExt;

            tableName = SyncConst.ART.TableName;
            tableExtName = SyncConst.ArtExtGrp.TableName;
            fieldExt = SyncConst.ArtExtGrp.ExtGrpID;

            // Only article columns are selected, yet an article linked more than once to the same
            // external group appears once per link row. Link rows whose delete flag isn't 0 are
            // excluded in the join condition.
            sql = "select {2}.* from {2} inner join {3} " +
                    " on {3}.{4} = {2}.{5} and {3}.{1} = 0 " +
                    " where {3}.{6} = {0}{6} AND {2}.{1} = 0 ";
            sql = string.Format(sql,
                QueryParam.ParamsPref,
                DataMapperHelper.DelFlag,
                tableName,
                tableExtName,
                SyncConst.ArtExtGrp.ArtID,
                SyncConst.ART.ArtID,
                fieldExt);

            queryParams = new QueryParamCollection();
            // The parameter is tied to the link table and its external group column, matching the
            // placeholder in the WHERE clause.
            queryParams.Add(new QueryParam(tableExtName, fieldExt, fieldExt, extGroupID));

            PrepQuery query = new PrepQuery(sql, queryParams);

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                return context.ExecSql(query);
            }                        
        }      
	}
}
