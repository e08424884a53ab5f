/*
 * Creates a single shared EnvironmentFactory on first request and reuses it afterwards. Its
 * SysEnvironmentFactory property exposes the WinSysEnvironment built in the private constructor.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{    
    public class EnvironmentFactory : IEnvironmentFactory
    {
        private static IEnvironmentFactory factory = null;
        private ISysEnvironment sysEnvironment;
        #region IEnvironmentFactory Members

        private static object lockFactory = new object();
        /// <summary>
        /// Private, so Instance is the only way to obtain a factory.
        /// </summary>
        private EnvironmentFactory()
        {
            sysEnvironment = new WinSysEnvironment();
        }

        public static IEnvironmentFactory Instance()
        {
            // Every call takes the lock, so two threads making the first call cannot each build
            // their own factory.
            lock (lockFactory) //только один экземпляр
            {
                if (factory == null)
                {
                    factory = new EnvironmentFactory();
                }
                return factory;
            }
        }

        public ISysEnvironment SysEnvironmentFactory
        {
            get { return sysEnvironment; }
        }

        #endregion
    }
}
