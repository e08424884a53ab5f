/*
 * Exposes an array of gateway assemblies.
 */
using System.Reflection;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
	public interface IGatewayLoader
	{
		Assembly[] GatewayAssemblies { get; }
	}
}
