namespace QuaneRen.MP2003.CashDesk.Globals
{
	#region ISysEnvironment
	
	/// <summary>
	/// Paths the cash desk reads its settings and database from.
	/// </summary>
	public interface ISysEnvironment
	{
        /// <summary>
        /// Путь к директории приложения.
        /// </summary>
        string SettingsPath{ get;}
        /// <summary>
        /// Путь к базе данных (ничего не знаю зачем).
        /// </summary>
        string DatabasePath { get;}
    }
	#endregion
}
