using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientFormGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientFormGateway
	{
		ClientForm[] Load(int sareaID, DateTime formActualDate);
	}
}
