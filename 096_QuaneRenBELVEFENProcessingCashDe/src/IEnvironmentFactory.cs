namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    /// <summary>
    /// Фабрика для создания специфических
    /// зависимостей для поддерживаемых сред выполнения
    /// </summary>
    public interface IEnvironmentFactory
    {
        /// <summary>
        /// Gives the environment that supplies settings, data and report paths for the running
        /// platform.
        /// </summary>
        ISysEnvironment SysEnvironmentFactory
        {
            get;
        }
    }
}
