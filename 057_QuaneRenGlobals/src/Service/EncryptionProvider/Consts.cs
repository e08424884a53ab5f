/*
 * Shared string keys for the encryption channel sink: one names the provider property, and the
 * others name the transport headers that carry the session key, IV, provider ID and an encryption
 * flag.
 */
using System.Runtime.Remoting.Channels;

namespace QuaneRen.Globals.Service.EncryptionProvider
{
	#region Consts

	public class Consts
	{
		public Consts()
		{
		}
				
		public class EncryptionSinkProperties
		{
			public EncryptionSinkProperties()
			{
			}
			public static readonly string EncryptionProvider = "MPESEncryptionProvider";			
		}
		public class TransportHeaderProperties
		{
			public TransportHeaderProperties()
			{
			}
			public static readonly string SessionKey  					  = "MPESSessKey";
			public static readonly string InitializationVector			  = "MPESIV";
			public static readonly string EncryptionProviderID			  = "MPESProviderID";
			public static readonly string IsEncrypt						  = "MPESIsEncrypt";
		}
	}
	#endregion Consts
}
