/*
 * Loads one currency by its ID and exposes it through Result. Under a lock on the database object,
 * it runs a query bound to currencyID. It throws ProcessingException with CurrencyNotFound when no
 * row comes back, and otherwise builds the Currency from the first row.
 */
using System.Data;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class LoadCurrencyAction : AccountLoader
	{
		private int currencyID;
		/// <summary>
		/// Null until ProcessAccountAction finds the currency.
		/// </summary>
		private Currency result;

		public LoadCurrencyAction(int currencyID, bool isRootServer)
			: base(isRootServer)
		{
			this.currencyID = currencyID;
		}

		public Currency Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				DataTable currency = dataBase.GetDir(BuildCurrencyQuery(), false);

				if (currency.Rows.Count == 0)
					throw new ProcessingException(
						string.Format(CultureStrings.CurrencyNotFound, this.currencyID),
						(int)LogicExceptionCode.CurrencyNotFound);

				result = CreateCurrency(currency.Rows[0]);
			}
		}


		#region BuildQuery

		private PrepQuery BuildCurrencyQuery()
		{
			PrepQuery localQuery = AccountQueryBuilder.GetAllCurrencyDataQuery();
			localQuery.Parameters[SyncConst.Currency.CurrencyID].ParamValue = this.currencyID;
			return localQuery;
		}
		#endregion
	}
}
