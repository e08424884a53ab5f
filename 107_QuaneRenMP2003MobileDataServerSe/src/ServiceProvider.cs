/*
 * Describes the service to its host: a fixed identifier, a display name, two ranges of log codes,
 * a lazily created settings provider and the ServiceManager singleton as the runnable part. It
 * offers no export provider or license consumer and ignores the service container.
 */
using System.Data.SqlClient;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.DataProviders;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.LicManager;

namespace QuaneRen.MP2003.MobileDataServer.Service.iCheck
{
	/// <summary>
	/// Сервис-провайдер.
	/// </summary>
	public sealed class ServiceProvider : IMDSServiceProvider
	{
		//--------- fields
		private object guard = new object();
		private SettingsProvider settingsProvider = null;
		private IRunableService runableService = null;
		/// <summary>
		/// Static and filled once in the static constructor; every instance returns this same
		/// array.
		/// </summary>
		private static ErrorBounds[] errorBoundsList = new ErrorBounds[2];

		/// <summary>
		/// Each range splits into message, error and warning bands; e.g. code 145250 lies in the
		/// first range's error band 145200–145399, code 120000 in the second range's error band.
		/// </summary>
		static ServiceProvider()
		{
			//ошибки, сообщения и предупреждения, связанные с функциями сервиса
			errorBoundsList[0] = new ErrorBounds
			{
				LowBound = 145001,
				HiBound = 145600,
				ErrorMax = 145399,
				ErrorMin = 145200,
				WarningMax = 145500,
				WarningMin = 145400,
				MessageMax = 145199,
				MessageMin = 145001
			};
			//ошибочки сервиса
			errorBoundsList[1] = new ErrorBounds
			{
				LowBound = 100000,
				HiBound = 145000,
				ErrorMax = 129999,
				ErrorMin = 115000,
				WarningMax = 144999,
				WarningMin = 130000,
				MessageMax = 114999,
				MessageMin = 100000
			};
		}
		// IDataServiceProvider Members
		//-------- ErrorBounds
		public ErrorBounds[] ErrorBounds
		{
			get
			{
				return errorBoundsList;
			}
		}
		//-------- ServiceID
		public string ServiceID
		{
			get
			{
				return "0249D3C6-9CC4-49ae-AEF7-96BC5F53AAD3";
			}
		}
		//--------- ServiceFriendlyName
		public string ServiceFriendlyName
		{
			get
			{
				return CultureStrings.ServiceFriendlyName;
			}
		}
		//-------- ServiceSettingsProvider
		public IServiceSettingsProvider ServiceSettingsProvider
		{
			get
			{
				lock (guard)
				{
					// Created on first access under guard, then reused.
					if (settingsProvider == null)
						settingsProvider = new SettingsProvider();
					return settingsProvider;
				}
			}
		}
		//-------- ServiceExportProvider
		public IServiceExportProvider ServiceExportProvider
		{
			get
			{
				return null;
			}
		}
		//------- RunableService
		public IRunableService RunableService
		{
			get
			{
				lock (guard)
				{
					// Every provider instance hands out the same ServiceManager singleton.
					if (runableService == null)
						runableService = ServiceManager.GetUniqueInstance();
					return runableService;
				}
			}
		}

		/// <summary>
		/// Left empty; the container is not used.
		/// </summary>
		public void RegisterServiceContainer(IServiceContainer serviceContainer)
		{
		}

		public ILicConsumer LicConsumer { get { return null; } }
	}
}
