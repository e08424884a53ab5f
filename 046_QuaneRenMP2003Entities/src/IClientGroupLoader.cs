/*
 * Contract for fetching discount and bonus records by their integer ids.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface IClientGroupLoader {

		Disc GetDiscont(int discID);
		Bonus GetBonus(int bonusID);
	}
}
