/*
 * Pairs received bytes with an error byte. IsEmptyData treats a null Data the same as a
 * zero-length one.
 */
namespace FenvaVio.Arguments
{
    internal class ReadArgument
    {
        public byte[] Data { get; set; }
        public byte Error { get; set; }

        public bool IsEmptyData()
        {
            if (Data == null)
            {
                return true;
            }
            return Data.Length == 0;
        }
    }
}
