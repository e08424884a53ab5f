namespace QuaneRen.MP2003.Globals {
	public class ServiceConst {
		public ServiceConst() {}
		
		/// <summary>
		/// Windows service name of the IrDA data service; renaming it changes which service
		/// installs and starts.
		/// </summary>
		public static readonly string IrDAServiceName="MDSIRSERVICE";

		/// <summary>
		/// Remoting URIs under which the processing server publishes its account service and the
		/// account sync service that client servers connect to.
		/// </summary>
		public static readonly string RemoteAccountServiceName="AccountService.rem";
		public static readonly string RemoteAccountSyncServiceName="AccountSyncService.rem";
	}
}
