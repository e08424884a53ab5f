/*
 * A FieldString whose maximum size is fixed at 100, passed to both base constructors and to the
 * size calculation.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	public class PacketErrMessage : FieldString
	{
		public PacketErrMessage() : base(maxSize)
		{}
	
		public PacketErrMessage(string val) : base (maxSize, val)
		{}
 
		public static int GetByteSize()
		{ return FieldString.GetByteSize(maxSize); }
 
		private const int maxSize = 100;
	}
}
