/*
 * Creates database access contexts and exposes transaction and connection managers plus an
 * autoconnect switch.
 */
namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface IDbContextManager
	{
		IDbAccessContext CreateContext();

		bool UseAutoconnect { get; set; }

		ITransactionManager TransactionManager { get; }

		IConnectionManager ConnectionManager { get; }
	}
}
