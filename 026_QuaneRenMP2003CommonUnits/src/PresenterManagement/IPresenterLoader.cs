/*
 * Supplies the assemblies that the locator searches for presenter types.
 */
using System.Reflection;

namespace QuaneRen.MP2003.CommonUnits.PresenterManagement
{
	public interface IPresenterLoader
	{
		Assembly[] PrisenterAssemblies { get; }
	}
}
