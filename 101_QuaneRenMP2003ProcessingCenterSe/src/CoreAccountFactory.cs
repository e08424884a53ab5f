namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Фабрика объектов, реализующих IAccountService.
    /// </summary>
    public class CoreAccountFactory
    {
        /// <summary>
        /// Создать объект, реализующий IAccountService для локального использования.
        /// </summary>
        public static IAccountService CreateLocalService()
        {
            // Always returns the process-wide singleton, so every local caller shares one pool of
            // worker threads and one pair of queues.
            return AccountService.Instance;
        }
    }
}
