/*
 * Receives cash desk event codes with a parameter table, and ClientName identifies the receiver.
 */
using QuaneRen.MP2003.Globals.CashDesk;
using System.Collections;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	#region IEventCenterClient
	
	public interface IEventCenterClient
	{
		void OnEvent(CashDeskEvents eventCode, Hashtable parameters);
		string ClientName {get;}
	}
	#endregion
}
