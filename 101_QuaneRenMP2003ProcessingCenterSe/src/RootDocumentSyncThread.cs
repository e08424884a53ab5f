/*
 * Copies a range of account document sync rows, each with its transactions, from the local
 * database to the root database, then records the result locally. RunAction reads the document IDs
 * and a status code from each row and loads that document's transactions under the shared local
 * lock. It hands both to MoveAccountDocToRoot, which writes them to root, inside a root
 * transaction unless one is already open. Depending on the code, the local row is then either
 * marked SyncDocOk or deleted. Rows with any other code are loaded but not copied.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class RootDocumentSyncThread : RootSyncThread
	{

		#region Private Properties

		private readonly DataTable _AccountDocSyncDir;
		private readonly int _IndexFrom;
		private readonly int _IndexTo;

		/// <summary>
		/// Static query for selecting transactions for the given document
		/// </summary>
		private readonly PrepQuery _selectAccountTransSyncQuery = AccountDocQueryBuilder.GetAccountsTransSyncQuery();
		/// <summary>
		/// Static query for setting syncronizing code into accounts doc table
		/// </summary>
		private readonly PrepQuery _setAccountDocSyncStatusCodeQuery = AccountDocQueryBuilder.SetAccountsDocSyncStatusCodeQuery();
		/// <summary>
		/// Static query for creating accounts doc record into root db
		/// </summary>
		private readonly PrepQuery _createAccountDocRootQuery = AccountDocQueryBuilder.GetCreateAccountDocRootQuery();
		/// <summary>
		/// Static query for creating account transactions record into root db
		/// </summary>
		private readonly PrepQuery _createAccountTransRootQuery = AccountDocQueryBuilder.GetCreateAccountTransRootQuery();

		#endregion

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="dataBaseLocal"></param>
		/// <param name="dataBaseRoot"></param>
		/// <param name="accountDocSyncDir"></param>
		/// <param name="indexFrom"></param>
		/// <param name="indexTo"></param>
		/// <param name="checkTerminatedHandler"></param>
		public RootDocumentSyncThread(IMPDataBase dataBaseLocal, IMPDataBase dataBaseRoot, DataTable accountDocSyncDir,
									  int indexFrom, int indexTo, CheckTerminatedHandler checkTerminatedHandler)
			: base(dataBaseLocal, dataBaseRoot, checkTerminatedHandler)
		{
			_AccountDocSyncDir = accountDocSyncDir;
			_IndexFrom = indexFrom;
			_IndexTo = indexTo;
		}

		#endregion

		#region Overrides of RootSyncThread

		/// <summary>
		/// Run 
		/// </summary>
		protected override void RunAction()
		{
			IMPDbCommandExecuter dbLocal = (IMPDbCommandExecuter)DataBaseLocal;

			// get query into local db
			PrepQuery query = SystemQueryBuilder.GetDeleteRecordQuery(_AccountDocSyncDir);
			// The delete query is built once from the table, and its two ID parameters are
			// refilled for each row.
			for (int i = _IndexFrom; i <= _IndexTo; i++)
			{
				if (IsTerminated)
				{
					throw new AbortException(CultureStrings.OperationAborted);
				}

				// Running past the table end stops the whole run. For example, with indexTo 9 and
				// 8 rows, i = 8 returns.
				if (i >= _AccountDocSyncDir.Rows.Count)
				{
					return;
				}
				DataRow rowAccountDocSync = _AccountDocSyncDir.Rows[i];
				long accountDocId1 = System.Convert.ToInt64(rowAccountDocSync[SyncConst.AccountDoc.AccountDocID1]);
				long accountDocId2 = System.Convert.ToInt64(rowAccountDocSync[SyncConst.AccountDoc.AccountDocID2]);
				// The status code is read from UpdateNumField, the same column that
				// FillCreateRowQuery sends as 0 when copying to root.
				AccountSyncStatusCode syncStatusCode = TypeConverter.ToSyncStatusCode(System.Convert.ToInt64(rowAccountDocSync[SyncConst.UpdateNumField]));

				// select 
				_selectAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountDocId1;
				_selectAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountDocId2;

				DataTable accountTransDir;
				lock (DataBaseLocal)
				{
					// Transactions are selected for every row, before the status code is checked.
					accountTransDir = DataBaseLocal.GetDir(_selectAccountTransSyncQuery, false);
				}
				if (syncStatusCode == AccountSyncStatusCode.SyncTrans)
				{
					// The root copy happens before the local change. If it throws, the local row
					// keeps its status and the exception leaves RunAction.
					MoveAccountDocToRoot(rowAccountDocSync, accountTransDir);
					lock (DataBaseLocal)
					{
						SyncHelper.SetAccountDocSyncStatusCode(DataBaseLocal, _setAccountDocSyncStatusCodeQuery, accountDocId1, accountDocId2, AccountSyncStatusCode.SyncDocOk);
					}
				}
				if (syncStatusCode == AccountSyncStatusCode.SyncDoc)
				{
					// On this path the local record is deleted instead of re-marked.
					MoveAccountDocToRoot(rowAccountDocSync, accountTransDir);

					query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocId1;
					query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocId2;

					lock (DataBaseLocal)
					{
						dbLocal.ExecuteNonQuery(query);
					}
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Move data from current thread database to root database 
		/// </summary>
		private void MoveAccountDocToRoot(DataRow rowAccountDocSync, DataTable accountTransDir)
		{
			bool needEndTransaction = false;

			try
			{
				IMPDbCommandExecuter dbRemote = (IMPDbCommandExecuter)DataBaseRoot;

				// If a transaction is already open on the root connection, the writes join it.
				// Only a transaction started here is committed or rolled back here, and in that
				// case the document and its transactions are written together or not at all.
				if (!DataBaseRoot.InTransaction())
				{
					DataBaseRoot.BeginTransaction();
					needEndTransaction = true;
				}

				// creating accounts doc record
				FillCreateRowQuery(_createAccountDocRootQuery, rowAccountDocSync);
				dbRemote.ExecuteNonQuery(_createAccountDocRootQuery);

				// creating accounts trans record
				foreach (DataRow rowAccountTrans in accountTransDir.Rows)
				{
					FillCreateRowQuery(_createAccountTransRootQuery, rowAccountTrans);
					dbRemote.ExecuteNonQuery(_createAccountTransRootQuery);
				}

				if (needEndTransaction)
				{
					DataBaseRoot.EndTransaction(true);
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and rethrown, so RunAction stops at this row.
				Log.Write(ex, null);
				if (needEndTransaction)
				{
					DataBaseRoot.EndTransaction(false);
				}
				throw;
			}
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Maps every column of the row's table to the parameter of the same name, so the query
		/// needs one parameter per column. UpdateNumField, matched case-insensitively, is sent as
		/// 0.
		/// </summary>
		private static void FillCreateRowQuery(PrepQuery query, DataRow row)
		{
			foreach (DataColumn column in row.Table.Columns)
			{
				if (string.Compare(SyncConst.UpdateNumField, column.ColumnName, true) == 0)
				{
					query.Parameters[column.ColumnName].ParamValue = 0;
				}
				else
				{
					query.Parameters[column.ColumnName].ParamValue = row[column.ColumnName];
				}
			}
		}

		#endregion

	}
}
