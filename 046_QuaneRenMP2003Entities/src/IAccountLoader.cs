/*
 * Contract for fetching an account's currency and its account type.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface IAccountLoader {

		Currency GetCurrency(Account account);
		AccountType GetAccountType(Account account);
	}
}
