/*
 * Mutable holder for one poll result: HTTP status, message text and decoded body. A new instance
 * and Reset both give NoContent with empty strings, which MonitorForm shows as an empty encoded
 * message until the first poll finishes.
 */
using System.Net;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor
{
    internal class ReportContent
    {
        private HttpStatusCode statusCode = HttpStatusCode.NoContent;
        private string resultMessage = string.Empty;
        private string body = string.Empty;

        public HttpStatusCode StatusCode
        {
            get { return this.statusCode; }
            set { this.statusCode = value; }
        }

        public string ResultMessage
        {
            get { return this.resultMessage; }
            set { this.resultMessage = value; }
        }

        public string Body
        {
            get { return this.body; }
            set { this.body = value; }
        }

        public void Reset()
        {
            this.statusCode = HttpStatusCode.NoContent;
            this.resultMessage = string.Empty;
            this.body = string.Empty;
        }
    }
}
