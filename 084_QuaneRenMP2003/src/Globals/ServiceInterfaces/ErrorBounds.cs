namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// A range of log event codes of a service, split into message, error and warning bands.
	/// </summary>
	public struct ErrorBounds
	{
		public int LowBound;
		public int HiBound;
		public int ErrorMin;
		public int ErrorMax;
		public int WarningMin;
		public int WarningMax;
		public int MessageMin;
		public int MessageMax;
	}
}
