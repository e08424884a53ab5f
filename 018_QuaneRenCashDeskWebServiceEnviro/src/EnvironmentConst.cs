/*
 * Shared names and defaults; each new RequestServiceSettings starts from these port, encoding,
 * address and timeout values.
 */
using System.Text;

namespace QuaneRen.CashDesk.WebService.Environment
{
    public static class EnvironmentConst
    {
        /// <summary>
        /// Static readonly rather than const, so other assemblies read the current values at run
        /// time instead of copying them when compiled.
        /// </summary>
        public static readonly string ECCWebServiceName = "ECCWebService";
        public static readonly string RequestIDParamName = "RequestID";

        public static readonly int DefaultLocalServerPort = 8001;
        public static readonly Encoding DefaultContentEncoding = Encoding.UTF8;
        public static readonly string DefaultRemoteServerAddress = "127.0.0.1";
        public static readonly int DefaultRemoteServerPort = 8002;
        public static readonly int DefaultRemoteServerTimeout = 30000;
    }
}
