namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Data export of a service plug-in; the services in the sources have none.
	/// </summary>
	public interface IServiceExportProvider
	{
	}
}
