/*
 * Provides one process-wide factory object that hands out a system environment object and a
 * hardware environment object. The static Instance getter creates the factory on first access
 * while holding a lock, and the private constructor builds both environment objects that one time.
 * As a result, every caller of Instance shares the same two objects.
 */
namespace QuaneRen.Globals
{
	/// <summary>
	/// Summary description for EnvironmentFactory.
    /// Фабрика.
	/// </summary>
	public class EnvironmentFactory : IEnvironmentFactory
	{
        private EnvironmentFactory()
        {
            sysEnvironmenmt = new WinSysEnvironment();
            hardwareEnvironment = new WinHardwareEnvironment();
        }

        private static object lockFactory = new object();
        private static IEnvironmentFactory factory;

        public static IEnvironmentFactory Instance
        {
            get
            {
                lock (lockFactory)
                {
                    if (factory == null)
                    {
                        factory = new EnvironmentFactory();
                    }

                    return factory;
                }
            }
        }





        private ISysEnvironment sysEnvironmenmt;

        public ISysEnvironment SysEnvironment 
        {
            get { return sysEnvironmenmt; }
        }

        private IHardwareEnvironment hardwareEnvironment;

        public IHardwareEnvironment HardwareEnvironment
        {
            get 
            {
                return hardwareEnvironment; 
            }
        }
         
    }
}
