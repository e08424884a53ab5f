/*
 * Finds a cashier by password within a trading area and returns it as a SimpleCashier. The shared
 * DataHolder is connected on first use with the given parameters.
 */
using System.Collections;
using MP2005Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Globals;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;

namespace QuaneRen.MP2003.Wrappers
{
	public class SimpleCashierLoader
	{
		/// <summary>
		/// Загрузка кассира
		/// </summary>
		/// <param name="dbParam">Параметры подключения к бд</param>
		/// <param name="cashierPsw">пароль</param>
		/// <param name="sareaID">ИД торговой точки</param>
		public static SimpleCashier Load(Hashtable dbParam, string cashierPsw, int sareaID)
		{
			// Holding Guard across the null check, InitDataHolder and the query keeps two threads
			// from both seeing null. InitDataHolder locks the same object again, which does not
			// block because C# locks are re-entrant.
			lock(SharedDataHolder.Guard)
			{
				if(SharedDataHolder.Instance.DataHolder == null)
					SharedDataHolder.Instance.InitDataHolder(dbParam);
				Cashier cashier = new Cashier(SharedDataHolder.Instance.DataHolder, cashierPsw, sareaID);
				return new SimpleCashier(cashier.CashierId, cashier.CashierName);
			}
		}
	}
}
