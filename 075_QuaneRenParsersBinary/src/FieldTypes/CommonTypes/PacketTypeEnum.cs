namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Summary description for PacketType.
	/// </summary>
	public enum PacketTypeEnum{eErr=0, eService, eData,
		// names of the session code for the same packet types
		Error=eErr, Service=eService, Answer=eData};
}
