/*
 * Carries one session, set once in the constructor, to handlers of the manager's OnSessionOpened
 * and OnSessionClosed events.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    public class BaseSessionManagerEventArgs : EventArgs
    {
        private BaseSession session;

        public BaseSessionManagerEventArgs(BaseSession session)
        {
            this.session = session;
        }

        public BaseSession Session
        {
            get { return session; }
        }
    }
}
