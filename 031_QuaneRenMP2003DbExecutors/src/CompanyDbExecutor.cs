/*
 * Looks up companies whose delete flag is 0, either by company ID or by the pair of registry and
 * tax numbers. Both methods bind every value as a parameter named ParamsPref plus its column,
 * including the delete-flag value 0. They then run the query on a context that is disposed when
 * the method returns.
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
	public class CompanyDbExecutor : DbExecutor
	{
		public CompanyDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
		{
 
		}

    /// <summary>
    /// Loads list of companies by passed company id
    /// </summary>
    /// <param name="companyId"></param>
    /// <returns></returns>
    public DataTable LoadById(int companyId)
    {
      // With the table as {0}, the prefix as {1} and the columns as {2} and {3}, the text reads
      // SELECT * FROM table WHERE id=prefix+id AND delflag=prefix+delflag.
      string sql = String.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3}",
                                 SyncConst.Company.TableName,
                                 QueryParam.ParamsPref, SyncConst.Company.CompanyID,
                                 SyncConst.DelFlagField);
      var queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(SyncConst.Company.TableName,
                                     SyncConst.Company.CompanyID,
                                     SyncConst.Company.CompanyID, companyId));
      // The delete flag is compared with a bound 0 rather than a literal, so only rows with flag 0
      // come back.
      queryParams.Add(new QueryParam(SyncConst.Company.TableName,
                                     SyncConst.DelFlagField,
                                     SyncConst.DelFlagField, 0));
      var prepQuery = new PrepQuery(sql, queryParams);
      using (IDbAccessContext context = ContextManager.CreateContext())
      {
        return context.ExecSql(prepQuery);
      }
    }

    /// <summary>
    /// Loads companies by registry and tax numbers
    /// </summary>
    /// <param name="registryNumer"></param>
    /// <param name="taxNumber"></param>
    /// <returns></returns>
    public DataTable LoadByRegistryAndTaxNumbers(string registryNumer, string taxNumber)
    {
      // All three conditions are joined with AND, so a company is returned only when both numbers
      // match and its delete flag is 0. The result is a table, so every row meeting the conditions
      // is returned, not just the first.
      string sql = String.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                 SyncConst.Company.TableName,
                                 QueryParam.ParamsPref, SyncConst.Company.RegistryNum,
                                 SyncConst.Company.TaxIdentNum,
                                 SyncConst.DelFlagField);
      var queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(SyncConst.Company.TableName,
                                     SyncConst.Company.RegistryNum,
                                     SyncConst.Company.RegistryNum, registryNumer));
      queryParams.Add(new QueryParam(SyncConst.Company.TableName,
                                     SyncConst.Company.TaxIdentNum,
                                     SyncConst.Company.TaxIdentNum, taxNumber));
      queryParams.Add(new QueryParam(SyncConst.Company.TableName,
                                     SyncConst.DelFlagField,
                                     SyncConst.DelFlagField, 0));
      var prepQuery = new PrepQuery(sql, queryParams);
      // Disposing the context ends this call's database use even if ExecSql throws.
      using (IDbAccessContext context = ContextManager.CreateContext())
      {
        return context.ExecSql(prepQuery);
      }
    }
  }
}
