/*
 * A web-gate plugin that passes HTTP requests to the cash-desk query executor and runs the session
 * manager. Init must succeed once before Execute will accept requests. Init gets the executor,
 * sets the settings encoding from the host's codepage and restarts the session manager. Execute
 * works out a method name, merged parameters and a session GUID taken from a cookie, runs the
 * query, and returns the result in a 200 response that may set a new session cookie. Dispose
 * releases the executor and stops the session manager.
 */
using System;
using System.Text;
using QuaneRen.MP2003.WebGate;
using System.Collections.Specialized;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using System.Web;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using System.Net;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.Globals.LicManager;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk
{
    public sealed class WGCashDeskPlugin : IWebGatePlugin
    {
        #region Fields

        /// <summary>
        /// Once Dispose sets this, Init, Execute and PluginSettingsProvider all throw
        /// ObjectDisposedException.
        /// </summary>
        private bool isDisposed;
        /// <summary>
        /// This is set only at the end of a successful Init and is cleared by Dispose. Execute
        /// refuses requests while it is false.
        /// </summary>
        private bool isInitialized;
        //не блокирует объект, а используется для его синхронизации
        private readonly object guard = new object();
        private SettingsProvider settingsProvider;
        private QueryExecutor queryExecutor;
        private IServiceContainer serviceContainer;

        #endregion

        #region IWebGatePlugin Members

        public string PluginID
        {
            get { return PluginConst.PluginID; }
        }

        public string PluginFriendlyName
        {
            get { return CultureStrings.PluginName; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        public void Init(IServiceContainer serviceContainer)
        {
            try
            {
                // Holding the guard makes the checks and the setup a single step, so two Init
                // calls running at the same time cannot both pass the already-initialized check.
                lock (guard)
                {
                    if (IsDisposed)
                    {
                        throw new ObjectDisposedException("PluginObject");
                    }
                    
                    if (IsInitialized)
                    {
                        throw new MPException(String.Format(CultureStrings.PluginAlreadyInitialized, PluginID));
                    }
                    
                    queryExecutor = QueryExecutor.GetInstance(PluginID);
                    
                    this.serviceContainer = serviceContainer;
                    
                    // When the container is null, the encoding step is skipped and the settings
                    // manager's entry encoding is left as it was.
                    if (this.serviceContainer != null)
                    {
                        SettingsManager settingsManager = SettingsManager.GetInstance(PluginID);
                        //установка кодировки для обработки строковых параметров пакетов
                        IWGSettingParams settingsParams = this.serviceContainer.GetService<IWGSettingParams>();

                        if (settingsParams != null)
                        {
                            // The host's codepage number chooses the encoding used to decode
                            // string parameters. An unknown codepage makes GetEncoding throw, and
                            // Init then fails.
                            settingsManager.EntryEncoding = Encoding.GetEncoding(settingsParams.Codepage);
                        }
                    }

                    //если сессия запущена, сначала корректно завершается
                    if (SessionManager.GetInstance().IsRunning)
                    {
                        //останавливает плагин и менеджер сессий
                        SessionManager.GetInstance().Stop();
                    }

                    IWorkdayManager iService = serviceContainer.GetService<IWorkdayManager>();
                    //запускает сессию
                    SessionManager.GetInstance().Start(PluginID, iService);
                    
                    // This is set last, so an exception anywhere above leaves the plugin
                    // uninitialized, and a later Init is not rejected as a repeat.
                    isInitialized = true;
                }
            }
            catch (Exception e)
            {
                // The error is logged with the plugin's friendly name and the exception message,
                // then rethrown to the host unchanged.
                Log.Write(String.Format(CultureStrings.PluginInitError, PluginFriendlyName, e.Message),
                    Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.WebCache));
                
                throw;
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public IHttpResponsePacket Execute(IHttpRequestPacket packet)
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("PluginObject");
            }
            
            if (!IsInitialized)
            {
                throw new MPException(CultureStrings.PluginNotInitialized);
            }
            
            try
            {
                String methodName = HttpHelper.GetMethodName(packet.Url);

                // When no method name can be taken from the URL, the request is rejected as a bad
                // request before any query runs.
                if (methodName == String.Empty)
                {
                    throw new WebGateBadRequestException(CultureStrings.QueryNotObtain);
                }

                // The URL parameters are copied, so body parameters can be added without changing
                // the request packet.
                NameValueCollection queryParams =
                    new NameValueCollection(packet.UrlParameters);

                // Only a POST body whose content type differs from the response content type is
                // also parsed as name=value pairs. The raw body is passed to the executor in every
                // case.
                if (packet.HttpMethod == "POST" && packet.Headers[HttpConst.ContentType] != HttpConst.ResponseContentType)
                {
			//обрабатываем тело пакета как коллекцию пар параметр_системы=значение
                    NameValueCollection bodyParams =
                        GetQueryParamsFromBody(packet.EntityBody);

                    if (bodyParams != null)
                    {
                        // Add appends values, so a name that appears in both the URL and the body
                        // keeps both values; the body does not replace the URL value.
                        queryParams.Add(bodyParams);
                    }
                }

                Guid lastSessionGuid = Guid.Empty;

                //получает Id сессии из дополнительного параметра "обещания" (cookie)
                Guid newSessionGuid = GetSessionGuid(packet);
                byte[] entityBody = new byte[0];

                // The executor gets the GUID from the cookie, or Guid.Empty if there is none.
                // Through lastSessionGuid it reports the session that goes back to the client in a
                // cookie.
                entityBody = queryExecutor.Perform(methodName, queryParams, packet.EntityBody, newSessionGuid, out lastSessionGuid);

                HttpResponsePacketBase httpResponsePacket =
                    GetResponsePacket((int)HttpStatusCode.OK, packet); //200

                if(lastSessionGuid != Guid.Empty)
                {
                    Cookie sessionCookie = new Cookie(PluginConst.SessionGuidCookieName, lastSessionGuid.ToString());
                    httpResponsePacket.Cookies.Add(sessionCookie);
                }

                // если метод HEAD, тогда не добавляем тело пакета
                if (packet.HttpMethod == "HEAD")
                {
                    // For HEAD only the length is sent. For example, a 512-byte result gives
                    // Content-Length 512 and no body.
                    httpResponsePacket.Headers.Add(HttpConst.ContentLength, entityBody.Length.ToString());
                }
                else
                {
                    httpResponsePacket.EntityBody = entityBody;
                }
                
                return httpResponsePacket;
            }
            catch (WebGateBadRequestException bre)
            {
                // Bad-request and service-unavailable errors are logged as warnings and rethrown
                // as they are, so the host still sees their own types.
                Log.Write(bre, Log.MessageType.Warning);
                throw;
            }
            catch (WebGateServiceUnavailableException sue)
            {
                Log.Write(sue, Log.MessageType.Warning);
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is logged as an error and wrapped in a plugin exception that
                // carries the plugin ID, with the original kept as the inner exception.
                Log.Write(e, Log.MessageType.Error);
                throw new WebGatePluginException(CultureStrings.PluginInternalError,
                    e, PluginID);
            }
        }
        

        public IWebGatePluginSettingsProvider PluginSettingsProvider
        {
            get
            {
                // The provider is created lazily under the guard, so callers reading it for the
                // first time at the same moment all get one shared instance.
                lock (guard)
                {
                    if (IsDisposed)
                    {
                        throw new ObjectDisposedException("PluginObject");
                    }

                    if (settingsProvider == null)
                    {
                        settingsProvider = new SettingsProvider(PluginID);
                    }

                    return settingsProvider;
                }
            }
        }

        #endregion

        #region ILicenceConsumer Members

        public ILicConsumer LicConsumer
        {
            // The session manager singleton is also the licence consumer, so licence checks go
            // through the same object that Init starts.
            get { return SessionManager.GetInstance(); }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // No disposed check comes before these steps, so every call releases the executor and
            // stops the session manager again.
            QueryExecutor.Release();

            //менеджер сессий останавливается вне зависмиости
            //от запщенности плагина, т.к. это вспомогательные сервисы
            SessionManager.GetInstance().Stop();

            isInitialized = false;
            isDisposed = true;
        }

        #endregion

        #region IWebGatePlugin Members


        public IServiceContainer ServiceContainer
        {
            get { return this.serviceContainer; }
        }

        #endregion

        #region Private Methods
               
        /// <summary>
        /// Парсинг тела пакета
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private NameValueCollection GetQueryParamsFromBody(byte[] body)
        {
            // A missing or empty body gives null, and Execute treats null as having no body
            // parameters.
            if (body == null || body.Length == 0)
            {
                return null;
            }

            // The body is read as text in the executor's entry encoding and then trimmed, so
            // trailing whitespace stays out of the last value: "a=1&b=2\r\n" gives a=1, b=2.
            return HttpUtility.ParseQueryString(queryExecutor.EntryEncoding.GetString(body).Trim(), queryExecutor.EntryEncoding);
        }

        /// <summary>
        /// Подготавливает пакет ответа
        /// </summary>
        /// <param name="statusCode">Код ответа</param>
        /// <param name="request">Пакет - запрос</param>
        /// <returns>пакет - ответ</returns>
        private HttpResponsePacketBase GetResponsePacket(int statusCode, IHttpRequestPacket request)
        {
            HttpResponsePacketBase response = new HttpResponsePacketBase(statusCode);
            response.Headers.Add(HttpConst.Date, DateTime.Now.ToString("r"));
            response.Headers.Add(HttpConst.ContentType, HttpConst.ResponseContentType);

            // добавляем id запроса (в случае если запрос выполняется в ASYNHTTP)
            if (request.UrlParameters[UrlSysParameter.CallId] != null)
            {
                // The call ID from the URL is sent back in a response header of the same name.
                response.Headers.Add(UrlSysParameter.CallId,
                    request.UrlParameters[UrlSysParameter.CallId]);
            }

            return response;
        }

        /// <summary>
        /// Получает Id сессии из дополнительного параметра "обещания" (cookie)
        /// </summary>
        /// <param name="requestPacket">пакет, в котором проверяется наличие "обещания"</param>
        /// <returns></returns>
        private Guid GetSessionGuid(IHttpRequestPacket requestPacket)
        {
            foreach (Cookie cookie in requestPacket.Cookies)
            {
                // Both names are lowercased before they are compared, so the cookie name can be in
                // any letter case. The first matching cookie decides the result.
                if (cookie.Name.ToLower() == PluginConst.SessionGuidCookieName.ToLower())
                {
                    Guid result = Guid.Empty;

                    try
                    {
                        result = new Guid(cookie.Value);
                    }
                    catch
                    {
                        // A value that is not a valid GUID is logged as a warning and treated as
                        // having no session, so the request does not fail.
                        result = Guid.Empty;
                        Log.Write(CultureStrings.SessionGuidIncorrect,
                            Log.MessageType.Warning, this);
                    }

                    return result;
                }
            }

            // With no matching cookie, the request runs with Guid.Empty as its session ID.
            return Guid.Empty;
        }

        #endregion
    }
}
