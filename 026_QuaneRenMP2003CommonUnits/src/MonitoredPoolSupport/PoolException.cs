using System;

namespace QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport
{
	/// <summary>
	/// Thrown when an item is handed back to a pool that did not lease it.
	/// </summary>
	public class PoolException : Exception
	{
		public PoolException()
		{
		}
	}
}
