/*
 * Contract for fetching a pack's unit and its property group.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface IPackLoader {

		Unit GetUnit(Pack pack);
		PropertyGrp GetPropertyGrp(Pack pack);
	}
}
