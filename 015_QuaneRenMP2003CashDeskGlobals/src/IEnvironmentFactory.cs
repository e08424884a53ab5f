using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
	#region IEnvironmentFactory
	
	/// <summary>
	/// Gives access to the system environment.
	/// </summary>
	public interface IEnvironmentFactory
	{
        /// <summary>
        /// Ссылка на окружение системы.
        /// </summary>
        ISysEnvironment SysEnvironmentFactory { get;}
    }
	#endregion
}
