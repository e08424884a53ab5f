/*
 * Reads disc rows with a given ID through the base ExecSql, which receives the select and the
 * where clause as separate strings.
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
  public class DiscDbExecutor : DbExecutor
  {
    public DiscDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords): base(contextManager, loadDeletedRecords)
    {
 
    }

    public DataTable Load(int discID)
    {
      string prepSql = string.Format("select * from {0}", SyncConst.Disc.TableName);
      // The clause holds no WHERE keyword and no delete-flag test, only the disc ID column
      // compared with ParamsPref plus that column name.
      string sqlWhere = string.Format("{1}={0}{1}",
        QueryParam.ParamsPref, SyncConst.Disc.DiscID);

      var queryParams = new QueryParamCollection();
      queryParams.Add(new QueryParam(SyncConst.Disc.TableName,
        SyncConst.Disc.DiscID, SyncConst.Disc.DiscID, discID));

      return ExecSql(prepSql, sqlWhere, queryParams);
    }
  }
}
