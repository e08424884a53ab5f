/*
 * Reads tax groups, either every group not flagged as deleted or the rows of one group ID. LoadAll
 * builds the whole query itself and runs it in its own context, while LoadById passes a select and
 * condition to the inherited ExecSql.
 */
using System.Data;
using MP2005Globals;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities.Helpers;
using QuaneRen.MP2003.Entities.Interfaces;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbExecutors
{
    public class TaxGroupDbExecutor : DbExecutor
    {
        public TaxGroupDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
        {
        }

        public DataTable LoadAll()
        {
            // Only the table name and DelFlag are formatted in: {1} is the tax group table and {0}
            // the deleted-flag column. This means no parameter placeholder appears in the text.
            string cmdText = string.Format("SELECT * FROM {1} WHERE {0} = 0 ", DataMapperHelper.DelFlag,SyncConst.TaxGrp.TableName);
            QueryParamCollection queryPars = new QueryParamCollection();
            // Because the text has no placeholders, PrepQuery receives an empty parameter
            // collection.
            PrepQuery query = new PrepQuery(cmdText, queryPars);

            using(IDbAccessContext context=ContextManager.CreateContext())
                return context.ExecSql(query);
        }

        /// <summary>
        /// Unlike LoadAll, this adds no DelFlag test of its own. Any treatment of deleted rows is
        /// left to the base ExecSql.
        /// </summary>
        public DataTable LoadById(int taxGroupId)
        {
            string cmdText = string.Format("select * from {0}", SyncConst.TaxGrp.TableName);
            // The condition has the form TaxGrpID= followed by ParamsPref and TaxGrpID, and the
            // QueryParam below supplies taxGroupId for it.
            string condition = string.Format("{1}={0}{1}", QueryParam.ParamsPref, SyncConst.TaxGrp.TaxGrpID);

            QueryParamCollection queryPars = new QueryParamCollection();
            queryPars.Add(new QueryParam(SyncConst.TaxGrp.TableName, SyncConst.TaxGrp.TaxGrpID, SyncConst.TaxGrp.TaxGrpID, taxGroupId));

            return ExecSql(cmdText, condition, queryPars);
        }
    }
}
