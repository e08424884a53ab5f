/*
 * Subtraction counterpart of AddAccountDocument. The base SubDocument gets the account Guid
 * rebuilt from the row's two ID columns, and the row stays available through AccountRow.
 */
using System;
using System.Data;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.ProcessingCenter;

namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	[Serializable]
	internal sealed class SubAccountDocument: SubDocument
	{
		private DataRow accountRow;
		public SubAccountDocument(AccountDocSource docSource, Guid docID, 
			DataRow accountRow, decimal docSum):
			base (docSource, docID, ToGuid(accountRow), docSum)
		{		
			this.accountRow = accountRow;
		}

		public DataRow AccountRow
		{
			get
			{
				return this.accountRow;
			}
		}
		
		/// <summary>
		/// Static so it can be called from the base constructor argument list.
		/// </summary>
		static private Guid ToGuid(DataRow accountRow)
		{
			long accountID1 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID1]);
			long accountID2 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID2]);
			return GuidHelper.ToGuid(accountID1, accountID2);
		}
		
		
	}
}
