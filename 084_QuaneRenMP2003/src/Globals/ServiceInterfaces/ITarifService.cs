using System;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Remote session tariffication service (registered under ServiceInterfaceNames.TarifficationService):
	/// starts, pauses and stops the billing of a session and reports its state.
	/// </summary>
	public interface ITarifService
	{
		TarifficationInfo GetTarifficationInfo(Guid session);
		TarifficationInfo Pause(Guid session);
		void Start(Guid session, int hallNumber, int placeNumber);
		TarifficationInfo Stop(Guid session);
	}
}
