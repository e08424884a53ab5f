/*
 * Exposes the inherited Instance of T typed as Interface. The cast cannot fail, because T is
 * constrained to implement Interface.
 */
namespace QuaneRen.MP2003.Web.WebSupport.Common
{
	public class SessionInterfacedSingleton<T, Interface> : SessionSingleton<T> where T : SessionInterfacedSingleton<T, Interface>, Interface, new()
	{
		protected SessionInterfacedSingleton()
		{

		}

		#region Class Properties

		public static Interface Controller
		{
			get
			{
				return (Interface)Instance;
			}
		}

		#endregion
	}
}
