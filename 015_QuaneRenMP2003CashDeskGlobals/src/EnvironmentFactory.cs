
/*
 * Lazily builds one shared factory under a lock, and exposes the Windows system environment that
 * its private constructor creates once.
 */
namespace QuaneRen.MP2003.CashDesk.Globals
{
	public class EnvironmentFactory : IEnvironmentFactory
	{
		private static IEnvironmentFactory factory;
		private ISysEnvironment sysEnvironment;

		private EnvironmentFactory()
		{
			sysEnvironment = new WinSysEnvironment();
		}

		public static IEnvironmentFactory Instance() 
		{
			// The lock stops two simultaneous first callers from each creating a separate factory.
			lock (lockFactory)
			{
				if ( factory == null )
					factory = new EnvironmentFactory();

				return factory;
			}
		}

		public ISysEnvironment SysEnvironmentFactory
		{
			get { return sysEnvironment; }
		}

		private static object lockFactory = new object();
	}
}
