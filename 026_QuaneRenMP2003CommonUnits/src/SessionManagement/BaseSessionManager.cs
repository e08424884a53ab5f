/*
 * Tracks opened sessions. OpenSession subscribes to the session's OnClosed event, opens the
 * session, adds it to the list and raises OnSessionOpened. When the session later closes, the
 * handler removes it from the list and raises OnSessionClosed.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    /// <summary>
    /// Represents base session manager.
    /// </summary>
    public abstract class BaseSessionManager
    {
        #region Fields

        protected List<BaseSession> openedSessions;

        #endregion

        #region Constructor

        public BaseSessionManager()
        {
            openedSessions = new List<BaseSession>();
        }

        #endregion

        #region Properties

        public IList<BaseSession> OpenedSessions
        {
            // AsReadOnly wraps the live list, so callers see later opens and closes but cannot
            // modify the list.
            get { return openedSessions.AsReadOnly(); }
        }

        #endregion

        #region Session Management Operations

        public virtual void OpenSession(BaseSession session)
        {
            // The handler is attached to the session itself, so a Close call from any caller, not
            // only from this manager, removes the session from the list.
            session.OnClosed += new EventHandler(session_OnClosed);

            session.Open();

            openedSessions.Add(session);

            if (OnSessionOpened != null)
            {
                OnSessionOpened(this, new BaseSessionManagerEventArgs(session));
            }
        }

        #endregion

        #region Events

        public event EventHandler<BaseSessionManagerEventArgs> OnSessionOpened;

        public event EventHandler<BaseSessionManagerEventArgs> OnSessionClosed;

        #endregion

        #region Event Handlers

        private void session_OnClosed(object sender, EventArgs e)
        {
            BaseSession session = (BaseSession)sender;
            // If the session is not in the list, Remove returns false and the handler throws
            // instead of raising OnSessionClosed.
            if (!openedSessions.Remove(session))
            {
                throw new InvalidOperationException(
                    "Closed session was not in the list of the opened sessions!");
            }

            if (OnSessionClosed != null)
            {
                OnSessionClosed(this, new BaseSessionManagerEventArgs(session));
            }
        }

        #endregion

        #region Protected Session Management Operations

        protected virtual void OnOpeningSession(BaseSession session)
        {

        }

        #endregion
    }
}
