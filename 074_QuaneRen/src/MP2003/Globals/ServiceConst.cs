namespace QuaneRen.MP2003.Globals {
	public class ServiceConst {
		public ServiceConst() {}
		
		/// <summary>
		/// Windows service name of the IrDA data service; renaming it changes which service
		/// installs and starts.
		/// </summary>
		public static readonly string IrDAServiceName="MDSIRSERVICE";
	}
}
