/*
 * Reads the bonus rows with a given ID by handing a bare select, a separate where clause and one
 * parameter to the base ExecSql.
 */
#region
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DbExecutors;

#endregion

namespace QuaneRen.MP2003.DbExecutors
{
  public class BonusDbExecutor : DbExecutor
  {
    public BonusDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords) : base(contextManager, loadDeletedRecords)
		{
 
		}

		public DataTable Load(int bonusID)
		{
			string prepSql = string.Format("select * from {0}", SyncConst.Bonus.TableName);
			// The clause carries no WHERE keyword. It compares the bonus ID column with ParamsPref
			// plus that column name, the same name the parameter below is built from.
			string sqlWhere = string.Format("{1}={0}{1}",
              QueryParam.ParamsPref, 
              SyncConst.Bonus.BonusID);

			var queryParams = new QueryParamCollection();
			queryParams.Add(new QueryParam(SyncConst.Bonus.TableName,
				SyncConst.Bonus.BonusID, SyncConst.Bonus.BonusID, bonusID));

			return ExecSql(prepSql, sqlWhere, queryParams);
		}
	}
}
