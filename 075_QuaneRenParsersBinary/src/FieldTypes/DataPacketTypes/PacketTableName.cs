/*
 * Sealed FieldString for a packet's table name, fixed at a maximum size of 128. GetByteSize hides
 * the base method and asks FieldString for the size of that maximum.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	/// <summary>
	/// Summary description for TableName.
	/// </summary>
	public sealed class PacketTableName : FieldString
	{
		private const int maxSize = 128;
		#region Constructor
		public PacketTableName():base(maxSize)
		{}
		public PacketTableName(string val):base(maxSize, val)
		{}
		#endregion

		public static new int  GetByteSize()
		{
			return FieldString.GetByteSize(maxSize);
		}
	}
}
