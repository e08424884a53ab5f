/*
 * Distinct Field32 type for the record count that TableDataParser reads and writes at
 * recNumberPos.
 */
namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
    public sealed class PacketRecNumber : BaseTypes.Field32
    {
        public PacketRecNumber()
        {
        }

        public PacketRecNumber(int val) : base(val)
        { }
    }
}
