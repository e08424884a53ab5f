using System.Data;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess
{
    /// <summary>
    /// Stores separate <see cref="HttpDataAccessor"/> object for each session 
    /// (to pool connections to the remote site)
    /// </summary>
    internal class SessionHttpDataAccessor : SessionSingleton<SessionHttpDataAccessor>
    {
        /// <summary>
        /// IP Address of the remote site.
        /// </summary>
        private static string _ipAddress;

        /// <summary>
        /// Remote port.
        /// </summary>
        private static int _port;

        /// <summary>
        /// Request timeout in seconds.
        /// </summary>
        private static int _timeout;

        /// <summary>
        /// <see cref="HttpDataAccessor"/> instance.
        /// </summary>
        private readonly HttpDataAccessor _instance;

        /// <summary>
        /// Object for syncronisation
        /// </summary>
        private readonly object _locker = new object();

        // --------------------------------------------------------------------

        /// <summary>
        /// Constructor of the <see cref="SessionHttpDataAccessor"/> class.
        /// </summary>
        public SessionHttpDataAccessor()
        {
            // Built from the static settings at construction time, so Initialize must run before a
            // session first uses this class. Later Initialize calls do not change accessors that
            // already exist.
            _instance = new HttpDataAccessor(_ipAddress, _port, _timeout);
        }

        // --------------------------------------------------------------------
        
        /// <summary>
        /// Initializes static parameters of the class
        /// </summary>
        /// <param name="ipAddress">
        /// IP Address of the remote site.
        /// </param>
        /// <param name="port">
        /// Remote port.
        /// </param>
        /// <param name="timeout">
        /// Request timeout in seconds.
        /// </param>
        public static void Initialize(string ipAddress, int port, int timeout)
        {
            // These values are static and shared by all sessions; only accessors created
            // afterwards pick them up.
            _ipAddress = ipAddress;
            _port = port;
            _timeout = timeout;
        }

        // --------------------------------------------------------------------

        /// <summary>
        /// Gets response from remote site for current session.
        /// </summary>
        /// <param name="request">
        /// <see cref="HttpClientRequest"/> request.
        /// </param>
        /// <param name="resultCode">
        /// Result code; -1 means error.
        /// </param>
        /// <param name="resultQuery">
        /// Result <see cref="DataTable"/>.
        /// </param>
        public void GetResponse(HttpClientRequest request, out int resultCode, out DataTable resultQuery)
        {
            // Serialises requests within one session over its single accessor. Each session has
            // its own lock object, so different sessions do not block each other.
            lock (_locker)
            {
                _instance.GetResponse(request, out resultCode, out resultQuery);

                // A result code of -1 triggers a redirect to the error page; the out values are
                // still set for the caller.
                if (resultCode == -1)
                {
                    ApplicationGlobal.Instance.Redirect(UrlHelper.ErrorForm);
                }
            }
        }

        // --------------------------------------------------------------------
    } // class SessionHttpDataAccessor
}
