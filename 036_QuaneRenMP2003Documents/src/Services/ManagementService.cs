using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace QuaneRen.MP2003.Documents.Services
{
    /// <summary>
    /// Обеспечивет создание и удаление сессий пользователя к БД Авторизации. 
    /// Особенностью этого класса является то, что он реализует паттерн Именнованный Синглетон
    /// </summary>
    /// <remarks>
    /// Паттерн "Именнованный Синглетон" позволяет создавать один экземпляр класса, при 
    /// чём у данного типа(в случае простого паттерна не "Именованного Синглетона" данное ограничение распространялось 
    /// бы на несколько типов) 
    /// существует либо ноль, либо только один экземпляр. Для того, чтобы этого добиться, в данном случае 
    /// необходимо создание глобально уникальной ссылки на данный объект (Объект класса Singleton).
    /// Такая глобально уникальная ссылка (экземпляр прозрачного и примитивного класса) создаётся один раз в 
    /// критической секции, и её уникальность гарантируется заблокированными функциями. Данный объект посылает запросы
    /// объекту класса Singleton. Данный объект является дополнительным.
    /// </remarks>
    public sealed class ManagementService
    {
        /// <summary>
        /// the single instance of the class
        /// </summary>
        private static ManagementService managementService;

        /// <summary>
        /// the list of the sessions(typed list of <see cref="Session" />)
        /// </summary>
        private List<Session> sessions = new List<Session>();

        /// <summary>
        /// defines the mode of work with session
        /// </summary>
        /// <remarks>While IsServerMode is false the class should not try of
        /// reading/writing session data from/to database
        /// </remarks>
        private bool isServerMode = true;

        /// <summary>
        /// Инициализация данного Singleton-объекта.
        /// </summary>
        private ManagementService()
        {
        }

        /// <summary>
        /// Получение экзепляра класса
        /// </summary>
        /// <returns>instance of the class</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static ManagementService GetUniqueInstance()
        {
            // MethodImplOptions.Synchronized locks the whole static method, so two threads cannot
            // both see null and create two instances.
            if (managementService == null)
            {
                managementService = new ManagementService();   
            }
            return managementService;
        }

        /// <summary>
        /// defines the mode of work with session
        /// </summary>
        public bool IsServerMode
        {
            get
            {
                return isServerMode;
            }
            // The mode is read only when a session is opened, so changing it does not affect
            // sessions that are already open.
            set 
            {
                isServerMode = value;
            }
        }

        /// <summary>
        /// opens the session by login name and password
        /// </summary>
        /// <param name="psw">password</param>
        /// <param name="usePool">true if database connection should be got from pool,
        /// false if database connection should be created
        /// </param>
        /// <returns>created session</returns>
        public Session OpenSession(string psw, bool  usePool)
        {
            Session newSession = new Session(psw, true, usePool, IsServerMode);
            // The list is shared across threads; every add, remove, count and close is done under
            // a lock on the list itself.
            lock (sessions)
            {
                sessions.Add(newSession);
                // The handler is attached so that a session closed directly by its owner also
                // drops out of this list.
                newSession.SessionClosed += OnSessionClosed;
            }
            return newSession;
        }

        /// <summary>
        /// opens the session as a guest
        /// </summary>
        /// <param name="usePool">true if database connection should be got from pool,
        /// false if database connection should be created
        /// </param>
        /// <returns>created session</returns>
        public Session OpenGuestSession(bool usePool)
        {
            // Guest and system sessions are built without IsServerMode, unlike the two user
            // sessions.
            Session newSession = new Session(false, usePool);
            lock (sessions)
            {
                sessions.Add(newSession);
                newSession.SessionClosed += OnSessionClosed;
            }
            return newSession;
        }

        /// <summary>
        /// opens the session by user id
        /// </summary>
        /// <param name="userID">user code</param>
        /// <param name="usePool">true if database connection should be got from pool,
        /// false if database connection should be created
        /// </param>
        /// <returns>created session</returns>
        public Session OpenSession(int userID, bool usePool)
        {
            Session newSession = new Session(userID, true, usePool, IsServerMode);
            lock (sessions)
            {
                sessions.Add(newSession);
                newSession.SessionClosed += OnSessionClosed;
            }
            return newSession;
        }

        /// <summary>
        /// Closes all sessions
        /// </summary>
        public void CloseAllSessions()
        {
            lock (sessions)
            {
                foreach (Session session in sessions)
                {
                    // The handler is detached before Close, so the SessionClosed handler cannot
                    // call DeleteSession and change the list during this foreach.
                    session.SessionClosed -= OnSessionClosed;
                    session.Close();
                }
                sessions.Clear();
            }
        }

        /// <summary>
        /// квличество открытых сессий
        /// </summary>
        public int SessionsCount
        {
            get
            {
                int res;
                lock (sessions)
                {
                    res = 0;
                    foreach (Session session in sessions)
                    {
                        // Sessions that are still listed but no longer opened are not counted.
                        if (session.IsOpened)
                        {
                            res++;
                        }
                    }
                }

                return res;
            }
        }

        /// <summary>
        /// opens the system session
        /// </summary>
        /// <returns>created session</returns>
        internal Session OpenSystemSession()
        {
            Session newSession =
                new Session(true, false);
            lock (sessions)
            {
                sessions.Add(newSession);
                newSession.SessionClosed += OnSessionClosed;
            }
            return newSession;
        }

        /// <summary>
        /// the SessionClosed event handler
        /// </summary>
        /// <param name="senser">event sender</param>
        /// <param name="args">event arguments</param>
        private void OnSessionClosed(Object senser, EventArgs args)
        {
            // The sender must be a Session; the handler is attached only to Session objects.
            DeleteSession((Session)senser);
        }

        /// <summary>
        /// removes the session from the session list
        /// </summary>
        /// <param name="session">session to remove</param>
        private void DeleteSession(Session session)
        {
            lock (sessions)
            {
                for (int i = 0; i < sessions.Count; i++)
                {
                    // Matching is by reference, and a session that is not listed is ignored.
                    if (session == sessions[i])
                    {
                        session.SessionClosed -= OnSessionClosed;
                        // Close is called again here after the handler is detached, so a session
                        // closed by its owner is also closed through this path and does not raise
                        // the event again.
                        session.Close();
                        sessions.RemoveAt(i);
                        break;
                    }
                }
            }
        }
    }
}
