/*
 * Holds the shared GZip logic for the client and server providers. Compression reads the whole
 * input into an in-memory gzip buffer and returns it rewound. Decompression wraps the input stream
 * and inflates only as the caller reads.
 */
using System.IO.Compression;
using System.IO;
using QuaneRen.Globals.Service;

namespace QuaneRen.Globals.Service.CompressProvider.GZIP
{
    public abstract class GZipCompressBaseProvider
    {
        private const string providerID = "F4899291-97EE-491f-835A-AFFFFF47B515";
        
        protected Stream CompressData(Stream data)
        {
            MemoryStream retval = new MemoryStream();
            // leaveOpen is true, so closing zipStream below writes the gzip trailer without
            // disposing retval.
            GZipStream zipStream = new GZipStream(retval, CompressionMode.Compress, true);

            byte[] buffer = new byte[1000];
            int readedLength = data.Read(buffer, 0, 1000);
            while (readedLength > 0)
            {
                zipStream.Write(buffer, 0, readedLength);
                readedLength = data.Read(buffer, 0, 1000);
            }
            // This has to run before rewinding, because the final block and footer are written
            // only on close.
            zipStream.Close();
            retval.Seek(0, SeekOrigin.Begin);
            return retval;
        }
        protected Stream DecompressData(Stream data)
        {
            // The input stays open when the returned stream is disposed, and inflating starts from
            // the input's current position.
            return new GZipStream(data, CompressionMode.Decompress, true);
        }

        public string ProviderID
        {
            get { return providerID; }
        }

        public string ProviderFriendlyName
        {
            get { return CultureStrings.GZipProviderName; }
        }
    }
}
