using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
    /// <summary>
    /// »сполнитель дл€ доступа данных дисконтных карт.
    /// </summary>
    public class DCardDbExecutor : DbExecutor
    {
        /// <summary>
        /// All three loads share one shape. Each has a single equality filter on a DCard column
        /// plus the deleted-flag test. The value is bound as a parameter whose query name equals
        /// that column, so the {0}{3} placeholder and the parameter stay paired. Card ID and code
        /// are passed as strings, and the client ID as an int.
        /// </summary>
        public DCardDbExecutor( IDbContextManager contextManager, bool loadDeletedRecords )
            : base( contextManager, loadDeletedRecords )
        {
        }


        /// <summary>
        /// «агрузить видимые записи по идентификатору карты.
        /// </summary>
        /// <param name="cardID">»дентификатор записи.</param>
        /// <returns>¬ыборка из таблицы.</returns>
        public DataTable LoadByID(string cardID)
        {
            // SQL-запрос
            string sql = string.Format(
                    @"select * from {2}" +
                    @" where {3} = {0}{3}" +
                    @" and {1} = 0 ",
                    QueryParam.ParamsPref,
                    DataMapperHelper.DelFlag,
                    SyncConst.DCard.TableName,
                    SyncConst.DCard.DCardID
                );
            // Ёто единственно правильный способ.
            // —оздаем формировшик запроса.
            QueryParamCollection collParams = new QueryParamCollection();
            // ƒобавл€ем параметр
            collParams.Add(
                    new QueryParam(
                            SyncConst.DCard.TableName // »м€ таблицы
                            ,SyncConst.DCard.DCardID // »м€ пол€ в таблице
                            ,SyncConst.DCard.DCardID // »м€ пол€ в запросе.
                            ,cardID // "¬густим" сюда еще и значение параметра.
                        )
                );
            // —оздаем обьект который св€зывает запрос с его параметрами.
            PrepQuery prepSql = new PrepQuery(sql, collParams);

            // ƒобываемс€ до контекста доступа.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql(prepSql);
        }


        /// <summary>
        /// Looks cards up by code rather than by ID. The equality test returns every non-deleted
        /// row whose code equals cardCode, and nothing limits the result to one row. The query name
        /// must stay equal to the DCardCode column.
        /// </summary>
        public DataTable LoadByCode( string cardCode )
        {
            // SQL-запрос
            string sql = string.Format(
                    @"select * from {2}" +
                    @" where {3} = {0}{3}" +
                    @" and {1} = 0 ",
                    QueryParam.ParamsPref,
                    DataMapperHelper.DelFlag,
                    SyncConst.DCard.TableName,
                    SyncConst.DCard.DCardCode
                );
            // Ёто единственно правильный способ.
            // —оздаем формировшик запроса.
            QueryParamCollection collParams = new QueryParamCollection();
            // ƒобавл€ем параметр
            collParams.Add(
                    new QueryParam(
                            SyncConst.DCard.TableName // »м€ таблицы
                            ,SyncConst.DCard.DCardCode // »м€ пол€ в таблице
                            ,SyncConst.DCard.DCardCode // »м€ пол€ в запросе.
                            ,cardCode // "¬густим" сюда еще и значение параметра.
                        )
                );
            // —оздаем обьект который св€зывает запрос с его параметрами.
            PrepQuery prepSql = new PrepQuery(sql, collParams);

            // ƒобываемс€ до контекста доступа.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql( prepSql );
        }


        /// <summary>
        /// Returns every non-deleted card whose client ID equals clientID. The query does not
        /// restrict the result to a single row, so one client can yield several. The query name
        /// must stay equal to the ClntID column used at {3}.
        /// </summary>
        public DataTable LoadByClientID( int clientID )
        {
            // SQL-запрос
            string sql = string.Format(
                    @"select * from {2}" +
                    @" where {3} = {0}{3}" +
                    @" and {1} = 0 ",
                    QueryParam.ParamsPref,
                    DataMapperHelper.DelFlag,
                    SyncConst.DCard.TableName,
                    SyncConst.DCard.ClntID
                );
            // Ёто единственно правильный способ.
            // —оздаем формировшик запроса.
            QueryParamCollection collParams = new QueryParamCollection();
            // ƒобавл€ем параметр
            collParams.Add(
                    new QueryParam(
                            SyncConst.DCard.TableName // »м€ таблицы
                            ,SyncConst.DCard.ClntID // »м€ пол€ в таблице
                            ,SyncConst.DCard.ClntID // »м€ пол€ в запросе.
                            ,clientID // "¬густим" сюда еще и значение параметра.
                        )
                );
            // —оздаем обьект который св€зывает запрос с его параметрами.
            PrepQuery prepSql = new PrepQuery(sql, collParams);

            // ƒобываемс€ до контекста доступа.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql(prepSql);
        }
    }
}
