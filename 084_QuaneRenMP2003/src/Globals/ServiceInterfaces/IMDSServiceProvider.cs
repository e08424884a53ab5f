using QuaneRen.MP2003.Globals.LicManager;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Entry point of a MobileDataServer service plug-in: the host finds it in the DLLs beside it,
	/// hands it the host's services and runs its RunableService.
	/// </summary>
	public interface IMDSServiceProvider
	{
		/// <summary>
		/// Log event code ranges of the service.
		/// </summary>
		ErrorBounds[] ErrorBounds { get; }

		/// <summary>
		/// Fixed identifier under which the host knows the service.
		/// </summary>
		string ServiceID { get; }

		string ServiceFriendlyName { get; }

		/// <summary>
		/// Settings dialog of the service, or null.
		/// </summary>
		IServiceSettingsProvider ServiceSettingsProvider { get; }

		/// <summary>
		/// Data export of the service, or null.
		/// </summary>
		IServiceExportProvider ServiceExportProvider { get; }

		IRunableService RunableService { get; }

		/// <summary>
		/// Hands the host's services to the plug-in before it is started.
		/// </summary>
		void RegisterServiceContainer(IServiceContainer serviceContainer);

		/// <summary>
		/// Licences the service needs, or null where it needs none.
		/// </summary>
		ILicConsumer LicConsumer { get; }
	}
}
