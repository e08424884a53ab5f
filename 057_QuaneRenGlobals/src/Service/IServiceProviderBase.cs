/*
 * Names service providers and their roles; ServiceType values are separate bits, so Both equals
 * Server | Client, which is 3.
 */
namespace QuaneRen.Globals.Service
{
	public enum ServiceType
	{
		Server = 0x1,
		Client = 0x2,
		Both = Server | Client,
		CompressProviderServer = 0x4,
		CompressProviderClient = 0x8
	}

	public interface IServiceProviderBase
	{
		string ProviderID { get; }
		string ProviderFriendlyName { get; }
	}
}
