/*
 * Loads and saves the main function keys of one cash profile. Load has CashFastKeysMapper turn the
 * executor's rows for the profile into a dictionary from FastKeys to int, passing the permission
 * checker along. It then wraps that dictionary in CashFastKeys. Save maps the entity's
 * DbFastKeySet into a table tagged with the given profile id and passes it back to the same
 * executor.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using FastKeySet = System.Collections.Generic.Dictionary<QuaneRen.MP2003.Globals.CashDesk.FastKeys, int>;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Главные функциональные клавиши РМКС
	/// </summary>
	public class CashFastKeysGateway : BaseDbGateway, ICashFastKeysGateway
	{
		#region Fields
		 /// <summary>
		 /// The only executor used by this gateway; Load and Save both go through it.
		 /// </summary>
		 CashFastKeysDbExecutor cashFastKeysDbExecutor;
		#endregion Fields

		#region constructors
		public CashFastKeysGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// Shares the context manager given to the base class.
			cashFastKeysDbExecutor = new CashFastKeysDbExecutor(contextManager, false);
		}
		#endregion constructors

		#region ICashFastKeysGateway Members
		public CashFastKeys Load(int cashProfileId)
		{
			// The permission checker is handed to the mapper together with the table, so it takes
			// part in building the key set.
			FastKeySet fastKeysSet = CashFastKeysMapper.CreateFromTable(
				cashFastKeysDbExecutor.Load(cashProfileId),
				PermissionChecker);

			CashFastKeys cashFastKeys = new CashFastKeys(fastKeysSet);

			return cashFastKeys;

		}

		public void Save(CashFastKeys cashFastKeys, int cashProfileId)
		{
			// The profile id written with the keys is the argument, not a value read from the
			// entity.
			cashFastKeysDbExecutor.Save(CashFastKeysMapper.CreateTable(cashFastKeys.DbFastKeySet, cashProfileId));
		}
		#endregion ICashFastKeysGateway Members
	}
}
