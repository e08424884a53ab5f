/*
 * Server-side GZip provider, tagged with the server service-type attribute. Both interface methods
 * pass straight to the shared base, so decompression inflates lazily as the returned stream is
 * read.
 */
using System.IO;
using QuaneRen.Globals.Service;

namespace QuaneRen.Globals.Service.CompressProvider.GZIP
{
    [ServiceType(ServiceType.CompressProviderServer)]
    public sealed class GZipCompressServerProvider : GZipCompressBaseProvider, ICompressServerProvider
    {
        #region ICompressServerProvider Members

        public Stream Decompress(Stream data)
        {
            return DecompressData(data);
        }

        public Stream Compress(Stream data)
        {
            return CompressData(data);
        }

        #endregion
    }
}
