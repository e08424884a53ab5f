/*
 * Gives a single process-wide ObjectAccessManager keyed by client ID, shared by every
 * ClientAccountsAccessContext.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal sealed class ClientAccountsAccessManager : ObjectAccessManager<int>
    {
        private static object guard = new object();
        private static ClientAccountsAccessManager accessManager = null;

        static ClientAccountsAccessManager()
        {
        }

        private ClientAccountsAccessManager()
        {
        }

        public static ClientAccountsAccessManager Instance
        {
            get
            {
                // The check and creation happen under the guard lock, so concurrent first calls
                // still create only one instance.
                lock (guard)
                {
                    if (accessManager == null)
                    {
                        accessManager = new ClientAccountsAccessManager();
                    }
                    return accessManager;
                }
            }
        }
    }
}
