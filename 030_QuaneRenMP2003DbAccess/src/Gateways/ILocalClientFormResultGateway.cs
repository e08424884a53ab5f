using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by LocalClientFormResultGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ILocalClientFormResultGateway
	{
		LocalClientFormResult CreateNew(Int32 sareaID, Int32 systemID);
		void Save(LocalClientFormResult clientFormResult);
	}
}
