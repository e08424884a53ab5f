/*
 * Field32 subtype that adds only constructors; reading, writing and size come wholly from Field32.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	public sealed class PacketFieldNumber : Field32
	{ 
		public PacketFieldNumber() {}

		public PacketFieldNumber(int val) : base(val)
		{ }
	}
}
