/*
 * Carries a cash-desk event code and a Hashtable of parameters to event handlers. The table is
 * stored as passed, so it may be null, and both values stay settable after construction.
 */
using System;
using System.Collections;

namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    public class EventRecivedEventArgs : EventArgs
    {
        private CashDeskEvents eventCode;
        private Hashtable parameters;

        public EventRecivedEventArgs(CashDeskEvents eventCode, Hashtable parameters)
        {
            this.eventCode = eventCode;
            this.parameters = parameters;
        }

        public CashDeskEvents EventCode { get { return eventCode; } set { eventCode = value; } }
        public Hashtable Parameters { get { return parameters; } set { parameters = value; } }
    }
}
