/*
 * Loads and saves the colour scheme of one cash profile. Load takes the profile's rows from the
 * executor and has CashColorsMapper turn them into a dictionary from UserColors to Color, using
 * the gateway's permission checker. It then wraps that dictionary in a CashColors entity. Save
 * goes the other way: it maps the entity's DbColorSet into a table tagged with the profile id and
 * hands it to the same executor.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.Routines;
using ColorSet = System.Collections.Generic.Dictionary<QuaneRen.MP2003.Globals.CashDesk.UserColors, System.Drawing.Color>;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Цветовая схема главного окна РМКС
	/// </summary>
	public class CashColorsGateway : BaseDbGateway, ICashColorsGateway
	{
		#region Fields
		 /// <summary>
		 /// The single executor that does all database work for this gateway; it is created once in
		 /// the constructor.
		 /// </summary>
		 CashColorsDbExecutor cashColorsDbExecutor;
		#endregion Fields

		#region constructors
		public CashColorsGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// The executor is built on the same context manager that the base class receives, so
			// gateway and executor share it.
			cashColorsDbExecutor = new CashColorsDbExecutor(contextManager, false);
		}
		#endregion constructors

		#region ICashColorsGateway Members
		public CashColors Load(int cashProfileId)
		{
			// The mapper receives the permission checker along with the loaded table, so the
			// permission checker takes part in building the colour set.
			ColorSet colorsSet = CashColorsMapper.CreateFromTable(
				cashColorsDbExecutor.Load(cashProfileId),
				PermissionChecker);

			CashColors cashColors = new CashColors(colorsSet);

			return cashColors;
		}

		public void Save(CashColors cashColors, int cashProfileId)
		{
			// Only the DbColorSet view of the entity is written, and the profile id comes from the
			// argument rather than from the entity.
			cashColorsDbExecutor.Save(CashColorsMapper.CreateTable(cashColors.DbColorSet, cashProfileId));
		}
		#endregion ICashColorsGateway Members
	}
}
