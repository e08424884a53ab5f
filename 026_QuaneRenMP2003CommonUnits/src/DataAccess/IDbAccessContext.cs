/*
 * Disposable unit of database work that runs SQL, reserves keys and carries a rollback flag.
 */
using System;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface IDbAccessContext: IDisposable, ISqlExecutor, IPrimaryKeyHolder
	{
		bool NeedToRollback { get; set; }
	}
}
