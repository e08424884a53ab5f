using System;
using System.Net;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.PluginBase {
	/// <summary>
	/// Плагин WebGate на WebPartCore: метод запроса (последний сегмент URL) - имя модуля,
	/// модуль берется у ServicesFactory, сессия - из куки GetGUIDCookieName().
	/// </summary>
	public abstract class PluginBase : IWebGatePlugin {
		protected bool isInitialized;
		protected bool isDisposed;
		protected IServiceContainer serviceContainer;

		private IWebGatePluginSettingsProvider settingsProvider;
		private Encoding webGateEncoding = Encoding.UTF8;

		protected abstract string GetPluginId();
		protected abstract string GetGUIDCookieName();
		protected abstract string GetPluginFriendlyName();
		protected abstract void ProceedInitialize();
		protected abstract IWebGatePluginSettingsProvider InitializeSettingsProvider();
		protected abstract void ProceedDispose();
		protected abstract ServicesFactory ServicesFactory { get; }

		/// <summary>Кодировка параметров запросов (кодовая страница хоста).</summary>
		protected Encoding WebGateEncoding {
			get { return webGateEncoding; }
		}

		public string PluginID {
			get { return GetPluginId(); }
		}

		public string PluginFriendlyName {
			get { return GetPluginFriendlyName(); }
		}

		public bool IsInitialized {
			get { return isInitialized; }
		}

		public bool IsDisposed {
			get { return isDisposed; }
		}

		public IServiceContainer ServiceContainer {
			get { return serviceContainer; }
		}

		/// <summary>Плагины без лицензий возвращают null.</summary>
		public virtual ILicConsumer LicConsumer {
			get { return null; }
		}

		public IWebGatePluginSettingsProvider PluginSettingsProvider {
			get {
				if(settingsProvider == null) {
					settingsProvider = InitializeSettingsProvider();
				}
				return settingsProvider;
			}
		}

		public void Init(IServiceContainer eServiceContainer) {
			if(isDisposed) {
				throw new ObjectDisposedException(PluginID);
			}
			serviceContainer = eServiceContainer;
			IWGSettingParams settingParams = serviceContainer == null ? null : serviceContainer.GetService<IWGSettingParams>();
			if(settingParams != null) {
				webGateEncoding = Encoding.GetEncoding(settingParams.Codepage);
			}
			ProceedInitialize();
		}

		public IHttpResponsePacket Execute(IHttpRequestPacket packet) {
			if(isDisposed) {
				throw new ObjectDisposedException(PluginID);
			}
			if(!isInitialized) {
				throw new WebGateServiceUnavailableException(PluginID);
			}

			string moduleName = HttpHelper.GetMethodName(packet.Url);
			CommonModule module;
			try {
				module = ServicesFactory.GetModuleExecutor(moduleName, GetSessionGuid(packet));
			}
			catch(ArgumentException ex) {
				throw new WebGateBadRequestException(moduleName, ex);
			}

			string response;
			try {
				response = module.Execute(packet);
			}
			catch(WebGateException) {
				throw;
			}
			catch(Exception ex) {
				Log.Write(ex, Log.MessageType.Error, this);
				throw new WebGatePluginException(ex.Message, ex, PluginID);
			}

			HttpResponsePacketBase result = new HttpResponsePacketBase((int)HttpStatusCode.OK,
				module.EncodingParameter.Encoding.GetBytes(response));
			result.Headers.Add(HttpConst.ContentType, HttpConst.ResponseContentType);
			if(packet.UrlParameters != null && packet.UrlParameters[UrlSysParameter.CallId] != null) {
				result.Headers.Add(UrlSysParameter.CallId, packet.UrlParameters[UrlSysParameter.CallId]);
			}
			if(module.UserSessionGuid != Guid.Empty) {
				result.Cookies.Add(new Cookie(GetGUIDCookieName(), module.UserSessionGuid.ToString()));
			}
			return result;
		}

		public void Dispose() {
			ProceedDispose();
			isInitialized = false;
			isDisposed = true;
		}

		private Guid GetSessionGuid(IHttpRequestPacket packet) {
			if(packet.Cookies != null) {
				Cookie cookie = packet.Cookies[GetGUIDCookieName()];
				if(cookie != null) {
					try {
						return new Guid(cookie.Value);
					}
					catch(FormatException) {
					}
				}
			}
			return Guid.Empty;
		}
	}
}
