/*
 * Add document bound to an existing account row. The base receives the account Guid rebuilt from
 * the row's AccountID1 and AccountID2 columns, and the row itself is kept for IAccountDataSupport.
 */
using System;
using System.Data;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.ProcessingCenter;

namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	[Serializable]
	internal sealed class AddAccountDocument: AddDocument, IAccountDataSupport
	{
		private DataRow accountRow;
		public AddAccountDocument(AccountDocSource docSource, Guid docID, 
			DataRow accountRow, decimal docSum):
			base (docSource, docID, ToGuid(accountRow), docSum)
		{		
			this.accountRow = accountRow;
		}
		
		#region IAccountDataSupport Members

		public DataRow AccountRow
		{
			get
			{
				return this.accountRow;
			}
		}

		#endregion
		
		/// <summary>
		/// Static because it runs in the base constructor argument list, where no instance member
		/// can be called.
		/// </summary>
		static private Guid ToGuid(DataRow accountRow)
		{
			long accountID1 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID1]);
			long accountID2 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID2]);
			return GuidHelper.ToGuid(accountID1, accountID2);
		}
	}
}
