/*
 * Generic contract for copying an object into a given target or returning a typed copy.
 */
namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	public interface IClonabeTo<T>
	{
		void CloneTo(T target);
		T Clone();
	}
}
