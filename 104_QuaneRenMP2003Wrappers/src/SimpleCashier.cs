/*
 * Holds a cashier's numeric ID and name, set once in the constructor and exposed through read-only
 * properties. SimpleCashierLoader builds it from a database Cashier, so callers never need the
 * cash-desk domain types.
 */
using MP2005Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Кассир
	/// </summary>
	public class SimpleCashier
	{
		private int cashierID;
		private string name;

		/// <summary>
		/// Ctor
		/// </summary>
		public SimpleCashier(int cashierID, string name)
		{
			this.cashierID = cashierID;
			this.name = name;
		}

		/// <summary>
		/// ID кассира
		/// </summary>
		public int CashierID
		{
			get
			{
				return cashierID;
			}
		}

		/// <summary>
		/// Имя
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}
	}
}
