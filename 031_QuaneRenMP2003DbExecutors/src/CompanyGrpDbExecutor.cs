/*
 * Reads one company group by ID, skipping rows whose delete flag is set, through a parameterised
 * query on a context created and disposed inside the call.
 */
#region
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

#endregion

namespace QuaneRen.MP2003.DbExecutors
{
  public class CompanyGrpDbExecutor : DbExecutor
  {
    public CompanyGrpDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
    {
    }

    /// <summary>
    /// Loads company group by id
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    public DataTable LoadById(int groupId)
    {
      // {1}{2} and {1}{3} are parameter names, ParamsPref plus the column name, and must match the
      // two parameters added below. The delete flag is bound as 0 rather than written into the
      // text.
      string sql = String.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3}",
                                 SyncConst.CompanyGrp.TableName,
                                 QueryParam.ParamsPref, SyncConst.CompanyGrp.CompanyGrpID,
                                 SyncConst.DelFlagField);
      var queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(SyncConst.CompanyGrp.TableName,
                                     SyncConst.CompanyGrp.CompanyGrpID,
                                     SyncConst.CompanyGrp.CompanyGrpID, groupId));
      queryParams.Add(new QueryParam(SyncConst.CompanyGrp.TableName,
                                     SyncConst.DelFlagField,
                                     SyncConst.DelFlagField, 0));
      var prepQuery = new PrepQuery(sql, queryParams);
      // The context is disposed even if ExecSql throws.
      using (IDbAccessContext context = ContextManager.CreateContext())
      {
        return context.ExecSql(prepQuery);
      }
    }
  }
}
