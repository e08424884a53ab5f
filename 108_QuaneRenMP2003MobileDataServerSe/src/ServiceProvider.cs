/*
 * Describes the kiosk service to its host through IMDSServiceProvider: a fixed ID, a localized
 * name, error code ranges, and lazily created settings and runnable-service objects. Both lazy
 * getters build their object under the instance lock, so concurrent first calls on one provider
 * get the same object. RegisterServiceContainer goes through RunableService, so it also creates
 * that service if needed. Export and licensing are not provided and return null.
 */
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
	public sealed class ServiceProvider : IMDSServiceProvider
	{
		private object guard = new object();
		
		/// <summary>
		/// Filled once by the static constructor and shared by every provider; ErrorBounds hands
		/// out this same array, not a copy.
		/// </summary>
		private static ErrorBounds[] errorBoundsList;

		static ServiceProvider()
		{
			errorBoundsList = new ErrorBounds[2];

			// Each entry splits its LowBound–HiBound span into message, error and warning
			// sub-ranges; for example code 145250 falls in this entry's error range 145200–145399.
			errorBoundsList[0].LowBound=145001;
			errorBoundsList[0].HiBound=145600;
			errorBoundsList[0].ErrorMax=145399;
			errorBoundsList[0].ErrorMin=145200;
			errorBoundsList[0].WarningMax=145500;
			errorBoundsList[0].WarningMin=145400;
			errorBoundsList[0].MessageMax=145199;
			errorBoundsList[0].MessageMin=145001;

			// This entry covers 100000–145000, ending just below the first entry's LowBound of
			// 145001.
			errorBoundsList[1].LowBound=100000;
			errorBoundsList[1].HiBound=145000;
			errorBoundsList[1].ErrorMax=129999;
			errorBoundsList[1].ErrorMin=115000;
			errorBoundsList[1].WarningMax=144999;
			errorBoundsList[1].WarningMin=130000;
			errorBoundsList[1].MessageMax=114999;
			errorBoundsList[1].MessageMin=100000;
		}

		#region IMDSServiceProvider Members

		public ErrorBounds[] ErrorBounds
		{
			get
			{
				return errorBoundsList;
			}
		}

		public string ServiceID
		{
			get
			{
				return "D6F3B256-5354-49ac-B9BE-5261F0742A12";	// never change it
			}
		}

		public string ServiceFriendlyName
		{
			get
			{
				return CultureStrings.ServiceFriendlyName;
			}
		}

		private SettingsProvider settingsProvider;

		public IServiceSettingsProvider ServiceSettingsProvider
		{
			get
			{
				lock(guard)
				{
					if(settingsProvider==null)
					{
						settingsProvider=new SettingsProvider();
					}
					return settingsProvider;
				}
			}
		}

		public IServiceExportProvider ServiceExportProvider
		{
			get
			{
				return null;
			}
		}

		private IRunableService runableService;

		public IRunableService RunableService
		{
			get
			{
				lock(guard)
				{
					if(runableService==null)
					{
						runableService=ServiceManager.GetUniqueInstance();
					}
					return runableService;
				}
			}
		}

		/// <summary>
		/// The cast relies on RunableService holding the object returned by
		/// ServiceManager.GetUniqueInstance.
		/// </summary>
		public void RegisterServiceContainer(QuaneRen.MP2003.Globals.ServiceInterfaces.IServiceContainer serviceContainer)
		{
			((ServiceManager)this.RunableService).RegisterServiceContainer(serviceContainer);
		}

		public QuaneRen.MP2003.Globals.LicManager.ILicConsumer LicConsumer
		{
			get
			{
				return null;
			}
		}
		#endregion
	}
}
