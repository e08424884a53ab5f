namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Summary description for ServiceCode.
	/// </summary>
	public enum ServiceCodeEnum{eEndSession=0, eConfirmEndSession, eRepeatLastPacket,
		// names of the session code: the server is done (ready), the client confirms, or asks for the
		// last packet again
		SrvReadyStatus=eEndSession, CliReadyStatus=eConfirmEndSession, CliRepeatDataReq=eRepeatLastPacket}
}
