using System;
using System.Threading;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution
{
	/// <summary>
	/// Класс позволяет выполнять функции, представленные объектами ExecutableFunction.
	/// </summary>
    /// <remarks>В связи с тем, что при создании подключения к БД разными пользователями
    /// в процессе вызова функций, важно не допустить повторного использования соединения. 
    /// Указанные в настройках группы пользователей соединения используются 
    /// повторно для разных вызовов функций и в процессе использования этой группы 
    /// не допускается параллельная работа с ними. Для этого организован пул используемых 
    /// соединений sessionsPool. Если происходит обращение к соединению и оно в пуле 
    /// присутствует, то производится выполнение запроса, иначе выполнение запроса 
    /// происходит после создания нового в пул добавляется новый элемент.
    /// При возникновении ошибки выполнения SQL-запроса выполняется проверка на то, не
    /// были ли ошибки вызваны проблемами подключения к БД, если проблемы подключения 
    /// возникли, то соединение разрывается, чтобы при следующем использовании сессии 
    /// соединение бы восстановилось заново.
    /// Класс является потокобезопасным.</remarks>
    public sealed class ExecutableSession
    {
        /// <summary>
        /// Also the pool key used when the timer removes this session.
        /// </summary>
        private Connection pluginConncetion;

        /*
		 * Пул сессий используемых в настоящий момент. Ключем выступает плагиновское подключение
		 * к БД
		 */
        private static Dictionary<Connection, ExecutableSession> sessionsPool =
            new Dictionary<Connection, ExecutableSession>();

        private static object poolLocker = new object();

        /* 
         * Для каждого подключения и соответствующей сессии создается таймер, который 
         * по окончании outOfDateInterval выполняет DeleteSessionFromPool(...) и, если нет выполнение 
         * запросов для этой сессии,  удаляет данную сессию из пула и закрывает подключение к БД.
         */ 
        private Timer timer;

        /// <summary>
        /// Cleared while a pooled session is reused, so a timer callback that fires during that
        /// call leaves it in the pool; set again after each shared Execute.
        /// </summary>
        private bool needToRemoveFromPool = true;
        /// <summary>
        /// Milliseconds of idle time before a pooled session is dropped; 10000 means 10 seconds,
        /// applied to timers created after a change.
        /// </summary>
        private static int timerPeriod = 10000;

        private object sessionLocker = new object();

        private DataProvider dataProvider = new DataProvider();

        private ExecutableSession()
        {
            throw new NotSupportedException();
        }

        private ExecutableSession(Connection eConnection)
        {
            pluginConncetion = eConnection;
        }

        /// <summary>
        /// Время активности соединения в пуле
        /// </summary> 
        public static int TimerPeriod
        {
            get { return ExecutableSession.timerPeriod; }
            set 
            {
                if (value <= 0)
                    throw new ArgumentException("TimerPeriod"); 
                timerPeriod = value; 
            }
        }

        /// <summary>
        /// Выполняет запрос производимый функцией. В зависимости от параметров eIsShared запрос может
        /// быть создан как с использованием пула соединений, так и без него.
        /// </summary>
        /// <param name="eQueryType">Тип выполняемого SQL-запроса</param>
        /// <param name="ePrepQuery">Выполняемый SQL-запрос</param>
        /// <param name="eConnection">Плагиновское соединение с БД</param>
        /// <param name="eIsShared">В случае true всоединении будет использоваться пул соединений с БД</param>
        /// <param name="functionName">Название функции, вызывающей запрос</param>
        /// <returns>В зависимости от параметра eQueryType выполняет метод класса PrepQuery 
        /// ExecuteNonQuery(), ExecuteScalar(), LoadQueryIntoTable(...), в результате произведения одного из этих 
        /// методов возвращается результат запроса in, out параметров.</returns>
        /// <exception cref="PluginException">Если по какой-либо причине не может быть выполнен запрос <paramref name="ePrepQuery"/>.</exception>
        public static object ExecuteQuery(SQLQueryType eQueryType, PrepQuery ePrepQuery, Connection eConnection, 
			bool eIsShared, string functionName)
        {
            ExecutableSession session = null;
            
            // A non-shared call uses a throwaway session whose connection is always closed in
            // finally, even when Execute throws.
            if (!eIsShared)
            {
                session = new ExecutableSession(eConnection);
                try
                {
                    return session.Execute(eQueryType, ePrepQuery, eIsShared, functionName);
                }
                finally
                {
                    session.dataProvider.Disconnect();
                }
            }
            else
            {
                // Lookup and insert happen under poolLocker so two threads cannot add sessions for
                // the same key; the query itself runs outside this lock and is serialized by
                // sessionLocker instead.
                lock (poolLocker)
                {
                    if (sessionsPool.ContainsKey(eConnection))
                    {
                        session = sessionsPool[eConnection];
                        session.StopTimer(); //т.к. выполняется обращение к сессии, то таймер этой сессии останавливается					
                        session.needToRemoveFromPool = false; //после нового обращения к сессии она не должна быть удалена из пула
                    }
                    else
                    {
                        session = new ExecutableSession(eConnection);
                        sessionsPool.Add(eConnection, session);
                    }
                } 
                return session.Execute(eQueryType, ePrepQuery, eIsShared, functionName);
            }		
        }

        /// <summary>
        /// Очищает пул сессий с подключениями
        /// </summary>
        public static void Dispose()
        {
            // Sessions are disconnected on background threads, so the pool is emptied before those
            // disconnects finish.
            lock (poolLocker)
            {
                foreach (ExecutableSession session in sessionsPool.Values)
                {
                    session.DisposeInstance();
                }
                sessionsPool.Clear();
            }
        }

        /// <summary>
        /// Выполняет запрос, созданный dbProvider'ом с учетом параметров каждой функции
        /// </summary>
        /// <param name="eQueryType">Тип выполняемого SQL-запроса</param>
        /// <param name="ePrepQuery">Выполняемый SQL-запрос</param>
        /// <param name="eIsShared">В случае true соединении будет использоваться пул соединений с БД</param>
        /// <param name="functionName">Название функции, вызывающей запрос</param>
        /// <returns>В зависимости от параметра queryType выполняет метод класса DBProvider 
        /// ExecuteNonQuery(), GetQueryIntoScalar(), ExecuteQuery(out dataTable) от серверного соединения module,
        /// в результате произведения одного из этих методов возвращается результат запроса in, out параметров.
        /// </returns>
        /// <exception cref="PluginException">Если по какой-либо причине не может быть выполнен запрос <paramref name="ePrepQuery"/>.</exception>
        private object Execute(SQLQueryType eQueryType, PrepQuery ePrepQuery, 
			bool eIsShared, string functionName)
        {
            // Serializes all queries on one session, so a pooled database connection is never used
            // by two requests at once.
            lock (sessionLocker)
            {
                SQLQueryType queryType = eQueryType;
                PrepQuery prepQuery = ePrepQuery;
                bool isShared = eIsShared;

                Hashtable paramHash = new Hashtable();
                paramHash[DBConst.dbType] = pluginConncetion.DataBaseType.ToString();
                paramHash[DBConst.srvLocation] = pluginConncetion.ServerLocation;
                paramHash[DBConst.dbName] = pluginConncetion.DataBaseName;
                paramHash[DBConst.login] = pluginConncetion.Login;
                // The password is passed to Connect but masked as "***" in the connection error
                // message below.
                paramHash[DBConst.psw] = pluginConncetion.Password;                

                try
                {
                    StopTimer(); //таймер сессии останавливается перед выполнением запроса

                    // Connects lazily, which also reconnects after a database error dropped the
                    // connection.
                    if (!dataProvider.IsConnected)
                    {
                        try
                        {
                            dataProvider.Connect(paramHash, pluginConncetion.UseConnectionPool, false);
                        }
                        catch (Exception ex)
                        {
                            throw RequestExecutor.GetPluginException(
                                    string.Format(
                                            CultureStrings.UnableToConnectToDB
                                            , pluginConncetion.DataBaseType.ToString()
                                            , pluginConncetion.ServerLocation
                                            , pluginConncetion.DataBaseName
                                            , pluginConncetion.Login
                                            , "***") 
                                    , ex); 
                        }
                    }

                    try
                    {
                        switch (queryType)
                        {
                            case SQLQueryType.NonQuerySQL:
                                return dataProvider.ExecuteNonQuery(prepQuery);
                            case SQLQueryType.SelectScalarQuerySQL:
                                return dataProvider.GetScalar(prepQuery);
                            case SQLQueryType.SelectQuerySQL:
                                DataTable dataTable = new DataTable();
                                dataProvider.LoadQueryIntoTable(ref dataTable, prepQuery);
                                return dataTable; 
                            default:
                                throw new NotSupportedException(queryType.ToString() + " is not supportable db format!");
                        }
                    }
                    catch (MPDbException ex)
                    {
                        dataProvider.Disconnect();
                        throw GetExecutingQueryException(prepQuery.QueryText, ex);
                    }
                    catch (Exception ex)
                    {
                        throw GetExecutingQueryException(prepQuery.QueryText, ex);
                    }
                }
                finally
                {
                    // Runs on success and failure alike, so a failed shared query still restarts
                    // the idle timer and the session can still expire.
                    if (isShared) //в случае работы с пулом соединений, таймер запускается заново из-за того, что при 
                    {             //каждом запросе к пулу он сбрасывалется.
                        ResetTimer();
                        needToRemoveFromPool = true; //поскольку выполнение завершилось, то сессия может быть удалена
                    }                                //из пула, если вдруг таймер не был сброшен контроллером
                }
            }
        }

        private static Exception GetExecutingQueryException(string queryText, Exception innerException)
        {
            string message = string.Format(CultureStrings.QueryExecuteError, queryText);

            return RequestExecutor.GetPluginException(message, innerException);
        }
          
        // обновление таймера сессии
        private void ResetTimer()
        {
            StopTimer();
            // Due time and period are both timerPeriod, so if the first removal is skipped the
            // callback retries every period.
            timer = new Timer(DeleteSessionFromPool, null, timerPeriod, timerPeriod);
        }

        // остановка таймера сессии
        private void StopTimer()
        {
            // The field is not nulled, so a later StopTimer disposes the same timer again.
            if (timer != null)
                timer.Dispose();
        }
       
        // удаляет сессию из пула, если таймер активнен
        private void DeleteSessionFromPool(object state)
        {
            // The callback runs on a thread-pool thread under sessionLocker; errors are
            // swallowed because nothing can observe them there.
            lock (sessionLocker)
            {
                try
                {
                    lock (poolLocker)
                    {
                        if (!needToRemoveFromPool)
                            return;
                        ExecutableSession pooled;
                        if (sessionsPool.TryGetValue(pluginConncetion, out pooled) && pooled == this)
                            sessionsPool.Remove(pluginConncetion); //из пула удаляется данная сессия 
                    }
                    StopTimer();
                    dataProvider.Disconnect();
                }
                catch 
                { }
            }
        }

        /*
		 * Закрывает подключение к БД.
		 */
        private void DisposeInstance()
        {
            // Waits on sessionLocker on a separate thread so Dispose does not block behind a
            // running query while it holds poolLocker.
            Thread disposeThread = new Thread(delegate()
            {
                try
                {
                    lock (sessionLocker)
                    {
                        StopTimer();
                        dataProvider.Disconnect();
                    }
                }
                catch
                {}
            });
            disposeThread.Start();
        }
    }
}
