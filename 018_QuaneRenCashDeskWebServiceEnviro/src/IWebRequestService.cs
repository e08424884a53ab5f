/*
 * Contract for a request service: start it with settings, stop it, raise InputRequest for incoming
 * requests, and send outgoing requests as hashtables.
 */
using System;
using System.Collections;

namespace QuaneRen.CashDesk.WebService.Environment
{
    public interface IWebRequestService
    {
        void Start(RequestServiceSettings settings);
        void Stop();
        bool IsRunning { get; }
        event EventHandler<WebRequestEventArgs> InputRequest;
        Hashtable SendRequest(int requestID, Hashtable requestParams);
    }
}
