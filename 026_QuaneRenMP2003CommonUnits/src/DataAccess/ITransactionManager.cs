/*
 * Contract for opening, committing and rolling back a transaction, and for reporting whether one
 * is open.
 */
namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface ITransactionManager
	{
		void OpenTransaction();
		void CommitTransaction();
		void RollbackTransaction();

		bool IsInTransaction { get; }
	}
}
