/*
 * Opens a new account and then applies a second document to it, both in one transaction under a
 * lock on the database object. The nested open action's Result supplies the new account's ID,
 * which is written into AddDocument before AccountServiceHelper creates the action for it. Result
 * here is set only after the commit, so it stays null if any step throws.
 */
using System;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	#region OpenAccountWithSumAction

	internal sealed class OpenAccountWithSumAction : AccountAction
	{
		#region Memebers

		private AccountManagement.OpenAccountWithSumDocument document;
		private Guid? result = null;

		#endregion

		#region .ctors

		public OpenAccountWithSumAction(AccountManagement.OpenAccountWithSumDocument document, bool isRootServer)
			: base(isRootServer)
		{
			this.document = document;
		}

		#endregion

		#region Public and internal properties

		public Guid? Result
		{
			get
			{
				return result;
			}
		}

		#endregion

		#region Base overrides

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				TransactionContext trCtx = new TransactionContext(dataBase);
				try
				{
					document.OpenAccountAction.ProcessAccount(dataBase);
					// Value throws if the open action left its Result empty.
					Guid accountID = document.OpenAccountAction.Result.Value;

					document.AddDocument.AccountID = accountID;

					AccountAction action = AccountServiceHelper.CreateAccountAction(document.AddDocument, IsRootServer);
					action.ProcessAccount(dataBase);

					trCtx.Commit();

					result = accountID;
				}
				finally
				{
					if (trCtx != null)
						trCtx.Dispose();
				}
			}
		}

		#endregion
	}

	#endregion
}
