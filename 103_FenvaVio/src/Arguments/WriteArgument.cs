/*
 * Bundles a Commands value with the payload bytes that go with it.
 */
using FenvaVio.Enums;

namespace FenvaVio.Arguments
{
    internal class WriteArgument
    {
        public Commands Command { get; set; }
        public byte[] Data { get; set; }
    }
}
