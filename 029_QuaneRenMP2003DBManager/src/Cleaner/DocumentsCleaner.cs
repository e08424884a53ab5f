/*
 * Deletes documents dated before a given time from three related tables: the document table, its
 * header table and its item table. ClearRecords gets the key of each candidate document (area,
 * system and document id) from SelectDocQuery. For each key it asks DocumentCanBeDeleted whether
 * any of the three tables still holds a row with update number 0, and if none does it issues one
 * parameterised delete per table. A table listed for force-delete skips both that zero check and
 * the nonzero filter on its delete. Status text, progress steps and debug log lines go out through
 * the base class as the work proceeds.
 */
using System;
using System.Collections;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal class DocumentsCleaner : CleanerBase
	{
		public DocumentsCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) 
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) { }

		/// <summary>
		/// actualTime goes straight into the date parameter of SelectDocQuery, so it must be in the
		/// form the document date column is compared against. The method returns without logging
		/// anything when the document table is absent.
		/// </summary>
		public override void ClearRecords(string actualTime)
		{
			if (! DataBase.HasDir(SyncConst.Doc.TableName))
			{
				return;
			}
			// The leading space is required because this text is appended directly to the end of a
			// delete statement.
			string updNumCond = String.Format(" and {0}!=0", SyncConst.UpdateNumField);
			// {0} is the parameter prefix, {1} the table and {2} to {4} the key columns, and each
			// parameter is named after its column: with prefix P and column C the condition reads
			// C=PC.
			string deleteStub = "delete from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}";
			DateTime startTime = DateTime.Now;
			string message = String.Format(CultureStrings.DirCleaningStarted, SyncConst.Doc.TableName);
			Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
			SendCleaningInfoMsg(String.Format(CultureStrings.DirReading, SyncConst.Doc.TableName));
			// Reading the candidates counts as a single step, and the bar is then reset to one
			// step per document row.
			SendInitProgress(1, 1);
			DataTable table = DataBase.GetDir(SelectDocQuery(actualTime), false);
			SendStepProgress();
			SendInitProgress(1, table.Rows.Count);
			// Counts documents for which the three deletes were issued, not rows actually removed;
			// documents refused by DocumentCanBeDeleted are not counted.
			int counter = 0;

			foreach (DataRow rec in table.Rows)
			{
				string queryStr = "";
				QueryParamCollection parameters = null;
				// Termination is checked only at the start of each document, not between its three
				// deletes.
				CheckClearTerminated();
				int docID = Convert.ToInt32(rec[SyncConst.Doc.DocID]);
				int sareaID = Convert.ToInt32(rec[SyncConst.Doc.SAreaID]);
				int systemID = Convert.ToInt32(rec[SyncConst.Doc.SystemID]);
				SendCleaningInfoMsg(CultureStrings.RecVerifyingProcess);
				// A single zero update-number row in any non-forced table keeps the whole document
				// in all three tables.
				if (! DocumentCanBeDeleted(sareaID, systemID, docID))
				{
					message = String.Format(CultureStrings.DocPacketDelDenied, sareaID, systemID, docID);
					Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
					SendStepProgress();
					continue;
				}

				// Items go first, then the header, then the document row. If a later delete fails,
				// the document row survives and SelectDocQuery will find it again on the next run.
				queryStr = String.Format(deleteStub, QueryParam.ParamsPref, SyncConst.DocItems.TableName
					, SyncConst.DocItems.SAreaID, SyncConst.DocItems.SystemID, SyncConst.DocItems.DocID);
				// Without force-delete only rows with a nonzero update number are removed, which
				// matches what DocumentCanBeDeleted checked.
				if (! IsDirToForceDelete(SyncConst.DocItems.TableName))
				{
					queryStr += updNumCond;
				}
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.SAreaID, SyncConst.DocItems.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.SystemID, SyncConst.DocItems.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.DocID, SyncConst.DocItems.DocID, docID));
				ClearDir(new PrepQuery(queryStr, parameters), false);

				queryStr = String.Format(deleteStub, QueryParam.ParamsPref, SyncConst.DocHeader.TableName
					, SyncConst.DocHeader.SAreaID, SyncConst.DocHeader.SystemID, SyncConst.DocHeader.DocID);
				if (! IsDirToForceDelete(SyncConst.DocHeader.TableName))
				{
					queryStr += updNumCond;
				}
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.SAreaID, SyncConst.DocHeader.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.SystemID, SyncConst.DocHeader.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.DocID, SyncConst.DocHeader.DocID, docID));
				ClearDir(new PrepQuery(queryStr, parameters), false);

				queryStr = String.Format(deleteStub, QueryParam.ParamsPref, SyncConst.Doc.TableName
					, SyncConst.Doc.SAreaID, SyncConst.Doc.SystemID, SyncConst.Doc.DocID);
				if (! IsDirToForceDelete(SyncConst.Doc.TableName))
				{
					queryStr += updNumCond;
				}
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.SAreaID, SyncConst.Doc.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.SystemID, SyncConst.Doc.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.DocID, SyncConst.Doc.DocID, docID));
				ClearDir(new PrepQuery(queryStr, parameters), false);
				++counter;
			}
			TimeSpan result = DateTime.Now - startTime;
			SendCleaningInfoMsg("");
			message = String.Format(CultureStrings.DirCleaningFinished, SyncConst.Doc.TableName, result.Hours, result.Minutes, result.Seconds, counter);
			Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
		}

		/// <summary>
		/// Returns false as soon as one non-forced table has a row with this key and update number
		/// 0. Tables are checked in the order document, header, items, and a force-delete table is
		/// not queried. If all three are forced it returns true without touching the database.
		/// </summary>
		private bool DocumentCanBeDeleted(int sareaID, int systemID, int docID)
		{
			string queryStr = "";
			QueryParamCollection parameters = new QueryParamCollection();
			string queryStub = "select count(*) from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}=0";
			// The database object must also implement IMPDbCommandExecuter, or this cast throws
			// InvalidCastException.
			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)DataBase;
			if (! IsDirToForceDelete(SyncConst.Doc.TableName))
			{
				queryStr = String.Format(queryStub, QueryParam.ParamsPref, SyncConst.Doc.TableName
					, SyncConst.Doc.SAreaID, SyncConst.Doc.SystemID, SyncConst.Doc.DocID, SyncConst.UpdateNumField);
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.SAreaID, SyncConst.Doc.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.SystemID, SyncConst.Doc.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.DocID, SyncConst.Doc.DocID, docID));
				if (Convert.ToInt32(executer.GetScalar(new PrepQuery(queryStr, parameters))) > 0)
				{
					return false;
				}
			}
			if (! IsDirToForceDelete(SyncConst.DocHeader.TableName))
			{
				queryStr = String.Format(queryStub, QueryParam.ParamsPref, SyncConst.DocHeader.TableName
					, SyncConst.DocHeader.SAreaID, SyncConst.DocHeader.SystemID, SyncConst.DocHeader.DocID, SyncConst.UpdateNumField);
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.SAreaID, SyncConst.DocHeader.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.SystemID, SyncConst.DocHeader.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.DocHeader.TableName, SyncConst.DocHeader.DocID, SyncConst.DocHeader.DocID, docID));
				if (Convert.ToInt32(executer.GetScalar(new PrepQuery(queryStr, parameters))) > 0)
				{
					return false;
				}
			}
			if (! IsDirToForceDelete(SyncConst.DocItems.TableName))
			{
				queryStr = String.Format(queryStub, QueryParam.ParamsPref, SyncConst.DocItems.TableName
					, SyncConst.DocItems.SAreaID, SyncConst.DocItems.SystemID, SyncConst.DocItems.DocID, SyncConst.UpdateNumField);
				parameters = new QueryParamCollection();
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.SAreaID, SyncConst.DocItems.SAreaID, sareaID));
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.SystemID, SyncConst.DocItems.SystemID, systemID));
				parameters.Add(new QueryParam(SyncConst.DocItems.TableName, SyncConst.DocItems.DocID, SyncConst.DocItems.DocID, docID));
				if (Convert.ToInt32(executer.GetScalar(new PrepQuery(queryStr, parameters))) > 0)
				{
					return false;
				}
			}
			
			return true;
		}

		/// <summary>
		/// Builds the select of key columns for documents whose date is below actualTime. With the
		/// document table not forced, the rows must also have a nonzero update number. A forced
		/// table drops that part and selects every older document.
		/// </summary>
		private PrepQuery SelectDocQuery(string actualTime)
		{
			string updNumCond = "";
			if (! IsDirToForceDelete(SyncConst.Doc.TableName))
			{
				updNumCond = String.Format("and {0}!=0", SyncConst.UpdateNumField);
			}
			QueryParamCollection parameters = new QueryParamCollection();
			// {6} follows a space, so the condition built above needs none of its own; when that
			// condition is empty the query simply ends in a space.
			string queryStub = "select {2},{3},{4} from {1} where {5}<{0}{5} {6}";
			string queryStr = String.Format(queryStub, QueryParam.ParamsPref, SyncConst.Doc.TableName
				, SyncConst.Doc.SAreaID, SyncConst.Doc.SystemID, SyncConst.Doc.DocID
				, SyncConst.Doc.DocDate, updNumCond);
			parameters.Add(new QueryParam(SyncConst.Doc.TableName, SyncConst.Doc.DocDate, SyncConst.Doc.DocDate, actualTime));
			return new PrepQuery(queryStr, parameters);
		}
	}
}
