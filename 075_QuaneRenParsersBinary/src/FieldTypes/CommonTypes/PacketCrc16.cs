namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes 
{
	using BaseTypes;

	/// <summary>
	/// Контрольная сумма CRC 16 бит.
	/// </summary>
	public sealed class PacketCrc16 : FieldU16
	{
		public PacketCrc16() 
		{}

		public PacketCrc16(ushort val) : base(val)
		{ }
	}
}
