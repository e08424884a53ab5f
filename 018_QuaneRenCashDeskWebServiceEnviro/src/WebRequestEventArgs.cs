/*
 * Event data for one incoming request: a fixed request id, a request object, and a response object
 * that handlers may fill in.
 */
using System;

namespace QuaneRen.CashDesk.WebService.Environment
{
    public class WebRequestEventArgs : EventArgs
    {
        private int requestID;
        private object requestData;
        private object responseData;

        public WebRequestEventArgs(int requestID) : this(requestID, null)
        {
        }

        public WebRequestEventArgs(int requestID, object requestData)
        {
            this.requestID = requestID;
            this.requestData = requestData;
        }

        public int RequestID
        {
            get { return requestID; }
        }

        public object RequestData
        {
            get { return requestData; }
            set { requestData = value; }
        }

        /// <summary>
        /// Null until assigned. The code that raises the event holds the same args instance, so it
        /// can read a value that a handler stores here once the event returns.
        /// </summary>
        public object ResponseData
        {
            get { return responseData; }
            set { responseData = value; }
        }
    }
}
