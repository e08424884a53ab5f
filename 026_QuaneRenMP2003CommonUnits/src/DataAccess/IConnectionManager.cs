/*
 * Contract for opening and closing a connection, reporting its state and exposing its parameters.
 */
using System.Collections;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface IConnectionManager
	{
		void Connect();
		void Disconnect();

		bool IsConnected { get; }

		Hashtable ConnectionParameters { get; }
	}
}
