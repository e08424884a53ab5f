namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	/// <summary>
	/// A database reached through one connection: connection, transaction and query execution
	/// together, as DbContextManager hands it to its contexts.
	/// </summary>
	public interface IDataProvider : ITransactionManager, IConnectionManager, ISqlExecutor
	{
	}
}
