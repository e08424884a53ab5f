/*
 * Plain data carriers for the accounts controller: a movement kind enum, account settings with
 * optional currency and account type ids, and view settings whose flags enable the sum and limit
 * fields.
 */
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	public enum MovementType{Charge = 1, Withdraw = 2, Shifting = 3}

	public struct AccountParams
	{
		public int? CurrencyID;
		public int? AccountTypeID;
        public bool Locked;
        public Money SumValue;
        public Money LimitValue;
        public string Comment;
	}

	public struct ViewParams
	{
		public string AccountTypeDescription;
		public string AccountKindDescription;
		public bool SumValueEnabled;
        public Money SumValue;
		public bool LimitValueEnabled;
        public Money LimitValue;
	}
}
