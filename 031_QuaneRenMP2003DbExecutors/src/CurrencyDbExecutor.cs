using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DbExecutors
{
    /// <summary>
    /// »сполнитель дл€ доступа данных валют.
    /// </summary>
    public class CurrencyDbExecutor : DbExecutor
    {
        /// <summary>
        /// Both loads below skip rows whose deleted flag is nonzero. LoadByID binds currencyID
        /// through a parameter named after the CurrencyID column, matching its {0}{3} placeholder.
        /// LoadAll has no placeholder, so it builds an empty parameter collection and returns every
        /// non-deleted currency row. Each call opens its own context and disposes it when the
        /// method returns.
        /// </summary>
        public CurrencyDbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
            : base(contextManager, loadDeletedRecords)
        {
        }


        /// <summary>
        /// «агрузить видимые записи по идентификатору валюты.
        /// </summary>
        /// <param name="currencyID">»дентификатор записи.</param>
        /// <returns>¬ыборка из таблицы.</returns>
        public DataTable LoadByID(int currencyID)
        {
            // SQL-запрос
            string sql = string.Format
                (
                    @"select * from {2}" +
                    @" where {3} = {0}{3}" +
                    @" and {1} = 0 ",
                    QueryParam.ParamsPref,
                    DataMapperHelper.DelFlag,
                    SyncConst.Currency.TableName,
                    SyncConst.Currency.CurrencyID
                );
            // Ёто единственно правильный способ.
            // —оздаем формировшик запроса.
            QueryParamCollection collParams = new QueryParamCollection();
            // ƒобавл€ем параметр
            collParams.Add(
                    new QueryParam(
                            SyncConst.Currency.TableName // »м€ таблицы
                            ,SyncConst.Currency.CurrencyID // »м€ пол€ в таблице
                            ,SyncConst.Currency.CurrencyID // »м€ пол€ в запросе.
                            ,currencyID // "¬густим" сюда еще и значение параметра.
                        )
                );
            // —оздаем обьект который св€зывает запрос с его параметрами.
            PrepQuery prepSql = new PrepQuery(sql, collParams);

            // ƒобываемс€ до контекста доступа.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql( prepSql );
        }


        /// <summary>
        /// ¬ернуть все записи из базы.
        /// </summary>
        /// <returns>ƒанные.</returns>
        public DataTable LoadAll()
        {
            // SQL-запрос
            string sql = string.Format
                (
                    @"select * from {1} where {0} = 0 ",
                    DataMapperHelper.DelFlag,
                    SyncConst.Currency.TableName
                );
            // —оздаем формировшик запроса.
            PrepQuery prepSql = new PrepQuery(sql, new QueryParamCollection());
            // ƒобываемс€ до контекста доступа и получаем данные.
            using (IDbAccessContext dbContext = this.ContextManager.CreateContext())
                return dbContext.ExecSql( prepSql );
        }
    }
}
