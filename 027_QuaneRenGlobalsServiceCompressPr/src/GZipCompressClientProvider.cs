/*
 * Client-side GZip provider, tagged with the client service-type attribute. Both interface methods
 * pass straight to the shared base, so compressed output comes back rewound in memory.
 */
using System.IO;
using QuaneRen.Globals.Service;

namespace QuaneRen.Globals.Service.CompressProvider.GZIP
{
    [ServiceType(ServiceType.CompressProviderClient)]
    public sealed class GZipCompressClientProvider : GZipCompressBaseProvider, ICompressClientProvider
    {
        #region ICompressClientProvider Members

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
