/*
 * Loads a client's sales rows joined with article data. DoWork opens a context from the inherited
 * ContextManager, builds the query text from SyncConst names and the client id, runs it, and
 * returns the table after the context is disposed.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
    {
    public class SalesDbExecutor : DbExecutor
        {
        public SalesDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
            {
            }

        public DataTable DoWork(int clientId)
            {
            DataTable dt;

            using (IDbAccessContext context = ContextManager.CreateContext())
                {
                QueryParamCollection paramCollection = new QueryParamCollection();

                // Keeps rows whose tag, cancel and refund flags are 0 and whose time occurs among
                // tag-2 rows for the client; ORDER BY uses result column positions.
                string strSQl = "select * from {0} s LEFT OUTER JOIN {9} a ON s.{1} = a.{2} where s.{3} = 0 and s.{4} = 0 and s.{5} = 0 and s.{6} IN (SELECT {6} FROM {0} WHERE {3} = 2 and {7} = {8} ) order by 4,2,3,1";

                // clientId is formatted into the text, so 15 yields "= 15"; the parameter
                // collection stays empty.
                string strSQL = string.Format(strSQl,
                    SyncConst.Sales.TableName,
                    SyncConst.Sales.SalesCode,
                    SyncConst.ART.ArtID,
                    SyncConst.Sales.SalesTag,
                    SyncConst.Sales.SalesCanc,
                    SyncConst.Sales.SalesRefund,
                    SyncConst.Sales.SalesTime,
                    SyncConst.Clnt.ClntID,
                    clientId,
                    SyncConst.ART.TableName
                    );

                PrepQuery cmd = new PrepQuery(strSQL, paramCollection);
                dt = context.ExecSql(cmd);
                }

            return dt;
            }
        }
    }
