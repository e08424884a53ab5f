using System.IO;
using System.Text;
using QuaneRen.Globals.Service.CompressProvider.GZIP;
using Xunit;

namespace QuaneRen.Tests.CompressProvider
{
	public class GZipProviderTests
	{
		[Fact]
		public void ServerReadsWhatTheClientCompressed()
		{
			GZipCompressClientProvider client = new GZipCompressClientProvider();
			GZipCompressServerProvider server = new GZipCompressServerProvider();
			byte[] message = Encoding.UTF8.GetBytes(new string('x', 5000) + "end");

			Stream packed = client.Compress(new MemoryStream(message));
			Assert.True(packed.Length < message.Length);
			Assert.Equal(message, new BinaryReader(server.Decompress(packed)).ReadBytes(10000));
			Assert.Equal(client.ProviderID, server.ProviderID);
			Assert.Equal("Провайдер сжатия GZip", server.ProviderFriendlyName);
		}
	}
}
