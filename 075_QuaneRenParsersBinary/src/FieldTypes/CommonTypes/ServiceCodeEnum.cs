namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Summary description for ServiceCode.
	/// </summary>
	public enum ServiceCodeEnum{eEndSession=0, eConfirmEndSession, eRepeatLastPacket}
}
