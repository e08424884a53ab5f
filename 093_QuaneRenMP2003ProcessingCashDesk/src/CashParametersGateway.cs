/*
 * Loads and saves the parameters of one cash profile. These are kept as three separate sets:
 * integer, string and binary values. Each set has its own executor and mapper, keyed by CashPvg,
 * CashSPvg and CashBPvg. Load reads all three sets for the same profile id and gives them together
 * to the CashParameters constructor. Save writes the entity's three DB views back one after
 * another, each tagged with the profile id. The three executors are created together and share the
 * gateway's context manager.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;
using Routines = QuaneRen.MP2003.Globals.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Параметры, устанавливаемые в главном окне РМКС
	/// </summary>
	public class CashParametersGateway : BaseDbGateway, ICashParametersGateway
	{
		#region Fields
		 /// <summary>
		 /// The integer parameter executor; it pairs with CashProfilePvgMapper and the CashPvg
		 /// keys.
		 /// </summary>
		 CashProfilePvgDbExecutor				cashProfilePvgDbExecutor;
		 /// <summary>
		 /// The string parameter executor; it pairs with CashProfileSPvgMapper and the CashSPvg
		 /// keys.
		 /// </summary>
		 CashProfileSPvgDbExecutor			cashProfileSPvgDbExecutor;
		 /// <summary>
		 /// The binary parameter executor; it pairs with CashProfileBPvgMapper and the CashBPvg
		 /// keys, and its values are byte arrays.
		 /// </summary>
		 CashProfileBPvgDbExecutor			cashProfileBPvgDbExecutor;
		#endregion Fields

		#region constructors
		public CashParametersGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// All three executors take the same context manager that the base class receives.
			cashProfilePvgDbExecutor = new CashProfilePvgDbExecutor(contextManager, false);
			cashProfileSPvgDbExecutor = new CashProfileSPvgDbExecutor(contextManager, false);
			cashProfileBPvgDbExecutor = new CashProfileBPvgDbExecutor(contextManager, false);
		}

		#endregion constructors

		#region ICashParametersGateway Members
		/// <summary>
		/// Each of the three reads is independent, and every mapper receives the permission checker
		/// along with its table.
		/// </summary>
		public CashParameters Load(int cashProfileId)
		{

			// целочисленные параметры
			Dictionary<CashDesk.CashPvg, int> intPropertySet = CashProfilePvgMapper.CreateFromTable(
				cashProfilePvgDbExecutor.Load(cashProfileId),
				PermissionChecker);

			// строковые параметры
			Dictionary<CashDesk.CashSPvg, string> stringPropertySet =  CashProfileSPvgMapper.CreateFromTable(
				cashProfileSPvgDbExecutor.Load(cashProfileId),
				PermissionChecker);

			// бинарные параметры
			Dictionary<CashDesk.CashBPvg, byte[]> binaryPropertySet = CashProfileBPvgMapper.CreateFromTable(
				cashProfileBPvgDbExecutor.Load(cashProfileId),
				PermissionChecker);

			// The sets are passed in the order int, string, binary, which matches the
			// constructor's parameters.
			return new CashParameters(intPropertySet, stringPropertySet, binaryPropertySet);
		}

		public void Save(CashParameters cashParameters, int cashProfileId)
		{
			// Each value type is mapped and saved on its own, in the same order Load reads them,
			// and all three use the profile id from the argument.
			cashProfilePvgDbExecutor.Save(CashProfilePvgMapper.CreateTable(cashParameters.DbIntPropertiesSet, cashProfileId));
			cashProfileSPvgDbExecutor.Save(CashProfileSPvgMapper.CreateTable(cashParameters.DbStringPropertiesSet, cashProfileId));
			cashProfileBPvgDbExecutor.Save(CashProfileBPvgMapper.CreateTable(cashParameters.DbBinaryPropertiesSet, cashProfileId));

		}
		#endregion ICashParametersGateway Members
	}
}
