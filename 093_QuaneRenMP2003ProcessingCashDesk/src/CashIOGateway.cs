/*
 * Creates and stores CashIO records. CreateNew reserves a primary key for the CashIO table through
 * the base class's ReservePK. It copies the session id, system id and sales area id from the given
 * session into the new entity. Save maps an entity to a table and hands it to the executor.
 */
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
	public class CashIOGateway : BaseDbGateway, ICashIOGateway
	{
		#region Fields
		CashIODbExecutor cashIODbExecutor;
		#endregion
		public CashIOGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// Executor built on the same context manager as the base class.
			cashIODbExecutor = new CashIODbExecutor(contextManager, false);
		}

		#region ICashIOGateway Members
		public void Save(CashIO cashIO)
		{
			cashIODbExecutor.Save(CashIOMapper.CreateTable(cashIO));

		}

		public CashIO CreateNew(Sess sess)
		{
			// The id is reserved before the entity exists, so a CashIO gets its key at creation
			// time and not when Save is called.
			int cashIoId = ReservePK(SyncConst.CashIO.TableName, SyncConst.CashIO.CashIoID);
			return new CashIO(cashIoId, sess.SessID, sess.SystemID, sess.SAreaID);
		}
		#endregion
	}
}
