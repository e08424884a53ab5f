/*
 * Declares stream compression contracts for the client and server sides, each mapping an input
 * stream to a compressed or decompressed stream.
 */
using System.IO;

namespace QuaneRen.Globals.Service.CompressProvider
{
	public interface ICompressClientProvider : IServiceProviderBase
	{
		Stream Decompress(Stream data);
		Stream Compress(Stream data);
	}

	public interface ICompressServerProvider : IServiceProviderBase
	{
		Stream Decompress(Stream data);
		Stream Compress(Stream data);
	}
}
