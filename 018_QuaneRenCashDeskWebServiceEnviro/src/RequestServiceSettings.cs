/*
 * Mutable settings passed to IWebRequestService.Start: a local port, the content encoding, an IP
 * address filter, and the remote address, port and timeout. Each property starts from an
 * EnvironmentConst value, or an empty array for the filter, so no property starts null.
 */
using System.Net;
using System.Text;

namespace QuaneRen.CashDesk.WebService.Environment
{
    public sealed class RequestServiceSettings
    {
        public RequestServiceSettings()
        {
            localServerPort = EnvironmentConst.DefaultLocalServerPort;
            encoding = EnvironmentConst.DefaultContentEncoding;
            // Starts empty rather than null. The setters accept any value, including null, without
            // a check.
            ipFilter = new IPAddress[0];
            remoteServerAddress = EnvironmentConst.DefaultRemoteServerAddress;
            remoteServerPort = EnvironmentConst.DefaultRemoteServerPort;
            remoteServerTimeout = EnvironmentConst.DefaultRemoteServerTimeout;
        }

        private int localServerPort;
        public int LocalServerPort
        {
            get { return localServerPort; }
            set { localServerPort = value; }
        }

        private Encoding encoding;
        public Encoding ContentEncoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        private IPAddress[] ipFilter;
        public IPAddress[] IPFilter
        {
            get { return ipFilter; }
            set { ipFilter = value; }
        }

        private string remoteServerAddress;
        public string RemoteServerAddress
        {
            get { return remoteServerAddress; }
            set { remoteServerAddress = value; }
        }

        private int remoteServerPort;
        public int RemoteServerPort
        {
            get { return remoteServerPort; }
            set { remoteServerPort = value; }
        }

        private int remoteServerTimeout;
        public int RemoteServerTimeout
        {
            get { return remoteServerTimeout; }
            set { remoteServerTimeout = value; }
        }
    }
}
