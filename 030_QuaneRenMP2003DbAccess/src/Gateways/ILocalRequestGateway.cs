using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by LocalRequestGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ILocalRequestGateway
	{
		LocalRequest CreateNew(Int32 sareaID, Int32 systemID);
		void Save(LocalRequest request);
	}
}
