/*
 * Runs a list of actions in order as one unit inside a TransactionContext.
 */
using System;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class CompositeAction : AccountAction
	{
		private AccountAction[] actionList;

		public CompositeAction(AccountAction[] actionList, bool isRootServer) : base(isRootServer)
		{
			if (actionList == null)
			{
				throw new ArgumentNullException("actionList is null");
			}
			this.actionList = actionList;
		}

		protected override void ProcessAccountAction(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				using (TransactionContext trans = new TransactionContext(dataBase))
				{
					foreach (AccountAction action in actionList)
					{
						action.ProcessAccount(dataBase);
					}
					// Reached only when every child finished without throwing; an exception skips
					// Commit and leaves the context to its Dispose. Child actions lock the same
					// database again, which the reentrant C# lock allows on this thread.
					trans.Commit();
				}
			}
		}
	}
}
