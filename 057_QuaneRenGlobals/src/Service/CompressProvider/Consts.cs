/*
 * Shared string keys for the compression channel sink: one names the provider property, and the
 * others name transport headers whose flag values are "1" or "0".
 */
using System.Runtime.Remoting.Channels;

namespace QuaneRen.Globals.Service.CompressProvider
{
	#region Consts

	public class Consts
	{
		public Consts()
		{
		}
				
		public class CompressSinkProperties
		{
			public CompressSinkProperties()
			{
			}

			public static readonly string CompressProviderID = "MPCSProviderID";
		}

		public class TransportHeaderProperties
		{
			public TransportHeaderProperties()
			{
			}

			public static readonly string CompressProviderID	= "MPCSProviderID";
			public static readonly string IsCompressed			= "MPCSIsCompressed";
			public static readonly string True					= "1";
			public static readonly string False					= "0";
		}

	}
	#endregion Consts
}
