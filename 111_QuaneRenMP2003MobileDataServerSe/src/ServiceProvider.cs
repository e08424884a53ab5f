using System;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.Globals.LicManager;

namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant
{
	/// <summary>
	/// Plug-in entry point for the restaurant service. It has no settings, export or licensing
	/// support, so those members return null and callers must handle null.
	/// </summary>
	public class ServiceProvider : IMDSServiceProvider
	{
		public ServiceProvider()
		{
		}

		#region Implementation of IMDSServiceProvider
		#region Required by interface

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
				// The host identifies the service by this value, so changing it makes it a
				// different service.
				return "13487328-E383-4ea2-B9A2-8BEF14C4633E";
			}
		}

		public string ServiceFriendlyName
		{
			get
			{
				return CultureStrings.ServiceFriendlyName;
			}
		}

		public IServiceSettingsProvider ServiceSettingsProvider
		{
			get
			{
				return null;
			}
		}

		public IServiceExportProvider ServiceExportProvider
		{
			get
			{
				return null;
			}
		}

		public IRunableService RunableService
		{
			get
			{
				// There is a single running service object,
				// and the service manages its own instances.
				lock( guard )
				{
					// The check sits inside the lock so that two threads asking at once still
					// store only one instance and never call GetUniqueInstance twice.
					if( runableService == null )
						runableService = RestaurantServiceManager.GetUniqueInstance();

					return runableService;
				}
			}
		}

		#endregion
		#region Useful to the running service
		
		public void RegisterServiceContainer( IServiceContainer serviceContainer )
		{
			// not required by this service
		}

		#endregion
		#region Specific to Restaurant

		public ILicConsumer LicConsumer
		{
			get
			{
				return null;
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// The static constructor initializes the error bounds of this server service.
		/// </summary>
		static ServiceProvider()
		{
			errorBoundsList = new ErrorBounds[]{};
		}

		#region Private data

		/// <summary>
		/// Empty rather than null, so callers can enumerate the bounds without a null check; the
		/// array is shared by every provider instance.
		/// </summary>
		static private ErrorBounds[] errorBoundsList;
		/// <summary> reference to the single running service instance </summary>
		private IRunableService runableService;
		/// <summary> object used to synchronise access to the runableService </summary>
		private Object guard = new Object();

		#endregion
	}
}
