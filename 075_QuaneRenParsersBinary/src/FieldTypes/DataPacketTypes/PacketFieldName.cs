/*
 * A FieldString whose maximum size is fixed at 128, passed to both base constructors and to the
 * size calculation.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	public sealed class PacketFieldName : FieldString
	{
		public PacketFieldName() : base(maxSize)
		{}

		public PacketFieldName(string val)  : base(maxSize, val)
		{}
 
		public static int GetByteSize()
		{ return FieldString.GetByteSize(maxSize); }
 
		private const int maxSize = 128;
	}
}
