/*
 * Takes cash-desk events, each with a Hashtable of parameters, and has explicit Start and Stop
 * calls.
 */
using System.Collections;

using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService
{
	public interface IMessageSubsystem
	{
		void SendEvent(CashDeskEvents eventCode, Hashtable parameters);
		
		void Start();
		void Stop();
	}
}
