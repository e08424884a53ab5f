/*
 * Creates and saves ZRep records for a work day. GreateNew reserves a primary key through the base
 * class's ReservePK and builds a ZRep bound to the given WorkDay without writing it. Save maps an
 * entity to a table and passes that table to the executor.
 */
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	public class ZRepGateway : BaseDbGateway, IZRepGateway
	{
		#region Fields
		ZRepDbExecutor zRepDbExecutor;
		#endregion
		public ZRepGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// The executor shares the base class's context manager.
			zRepDbExecutor = new ZRepDbExecutor(contextManager, false);
		}

		#region IZRepGateway Members
		public void Save(ZRep zRep)
		{
			// The whole entity is mapped into one table before being handed to the executor.
			DataTable dataTable = ZRepMapper.CreateTable(zRep);
			zRepDbExecutor.Save(dataTable);
		}

		public ZRep GreateNew(WorkDay workDay)
		{
			// The key comes from the ZRep table's own key column, separately from the work day's
			// key.
			int zRepId = ReservePK(SyncConst.ZRep.TableName, SyncConst.ZRep.ZRepID);
			return new ZRep(zRepId, workDay);
		}
		#endregion

	}
}
