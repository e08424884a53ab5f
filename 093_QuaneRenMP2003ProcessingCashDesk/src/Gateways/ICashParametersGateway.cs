using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;
using Routines = QuaneRen.MP2003.Globals.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Implemented by CashParametersGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashParametersGateway
	{
		CashParameters Load(int cashProfileId);
		void Save(CashParameters cashParameters, int cashProfileId);
	}
}
