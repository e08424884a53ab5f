/*
 * Mutable value type that groups the document and account identifiers, amounts, currency rate,
 * action type and UpdateNum of one account transaction; it holds no logic.
 */
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal struct AccountTrans
	{
		public long AccountDocID1;
		public long AccountDocID2;
		public int ItemOrder;
		public long AccountID1;
		public long AccountID2;
		public decimal TransSum;
		public decimal DocTransSum;
		public decimal CurrencyRate;
		public AccountActionType ActionType;
		public long UpdateNum;
	}
}
