namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Summary description for PacketType.
	/// </summary>
	public enum PacketTypeEnum{eErr=0, eService, eData};
}
