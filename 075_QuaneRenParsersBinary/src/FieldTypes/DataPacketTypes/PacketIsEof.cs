/*
 * FieldBool subtype adding only constructors; storage and size come from FieldBool.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	public class PacketIsEof : FieldBool
	{
		public PacketIsEof(){}

		public PacketIsEof(bool val) : base(val)
		{ }
	}
}
