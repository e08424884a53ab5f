/*
 * Contract for fetching the price level linked to a given SArea.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface ISAreaLoader {

		PrcLevel GetPiceLevel(SArea sarea);
	}
}
