/*
 * Downloads a user's open tasks and the records tied to them, as a chain of query and reply rounds
 * with the document service. Process with a null packet clears the local task data and sends the
 * open-tasks query. Each later call handles one reply packet: non-final packets are answered with
 * a confirm packet, and the final packet of each reply triggers the next query. The order is
 * tasks, sales areas with warehouses, firms, sales areas, documents and their headers, then the
 * same for parent documents, all company groups, companies and warehouses. Replies are stored
 * through tableGateway. curRespondType, taskTable, parentDocIDList and isParentDocIDQueryResult
 * carry the progress between calls, and the Guard lock keeps those calls from running at the same
 * time.
 */
using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	[ClientOperation(PacketOperEnum.OperReceiveTaskList)]
	public sealed class OperReceiveTaskList : BusinessLogicClientOperation
	{
		/// <summary>
		/// Supplies the user, server system and packet encoding used by every outgoing query; it
		/// must be set through Params before Process is called with a null packet.
		/// </summary>
		public class Parameters
		{
			private int serverSystemID; 
			private int userID;
			private int encoding;
			
			public Parameters(int userID,
				int serverSystemID, int encoding)
			{
				this.userID = userID;
				this.serverSystemID = serverSystemID;
				this.encoding = encoding;
			}
	
			public int UserID
			{
				get { return userID; }
			}

			public int ServerSystemID
			{
				get { return serverSystemID; }
			}

			public int Encoding
			{
				get { return encoding; }
			}

		}

		public class Result 
		{
			private bool isError;
			private string msg;

			public Result(bool isError, string msg)
			{
				this.isError = isError;
				this.msg = msg;
			}

			public bool IsError 
			{
				get { return isError; }
			}

			public string Message	
			{
				get {return msg; }
			}

		} //end of nested class Result


		private Parameters parameters;
		private Result result; 
		/// <summary>
		/// The reply type the current step waits for; each query builder sets it just before
		/// returning its packet.
		/// </summary>
		private DocReaderDataType curRespondType = DocReaderDataType.GetOpenedTasksByUserIDQueryResult;

		private OperationType operationType = new OperationType(2);

		/// <summary>
		/// Both gateways are disposed and set to null when a run finishes, and Process rebuilds
		/// them when the next run starts.
		/// </summary>
		private TableGateway tableGateway = new TableGateway();
		private DocumentGateway docGateway = new DocumentGateway();
		/// <summary>
		/// Gathers the open-task rows across reply packets; its DocID values select the documents
		/// fetched in later steps.
		/// </summary>
		private DataTable taskTable = new DataTable(SyncConst.Task.TableName);
		/// <summary>
		/// False while the task documents themselves are fetched and true during the second pass
		/// over their parent documents.
		/// </summary>
		private bool isParentDocIDQueryResult = false;
		/// <summary>
		/// Parent DocIDs collected during the first document pass; the list keeps duplicates, and
		/// each one becomes its own criteria row.
		/// </summary>
		private List<int> parentDocIDList = new List<System.Int32>();

		public override byte[] Process(byte[] packet)
		{
			byte[] result; 

			lock (Guard)
			{
				CheckSyncDisposed();

				if (packet == null)
				{
					// A finished run leaves the gateways null, so they are rebuilt here before
					// ClearGarbage uses docGateway.
					if (tableGateway == null)
						tableGateway = new TableGateway();
					if (docGateway == null)
						docGateway = new DocumentGateway();
					ClearGarbage();
					result = ProcessOpenTasks();
				}
				else 
				{
					DocReaderDataType dataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;

					if (dataType == DocReaderDataType.ErrorMessage)
					{
						this.result = new Result(true, MessageDataPackParser.GetMessage(packet));
						
						Log.Write(MessageDataPackParser.GetMessage(packet), Log.MessageType.Error);
						
						// An error reply becomes the error Result and returns null, which stops
						// the chain without sending a packet.
						return null;
					} 
					else if (dataType == DocReaderDataType.GetSAreaWarehouseByDocIDsQueryResult)
						result = ProcessSAreaWarehouseByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetDocSAreaByDocIDsQueryResult)
						result = ProcessSAreaByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetDocFirmsByDocIDsQueryResult)
						result = ProcessFirmsByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetAllCompanyGrpQueryResult)
						result = ProcessAllCompanyGrpQueryResult(packet);
					else if (dataType == DocReaderDataType.GetCompanyByDocIDsQueryResult)
						result = ProcessCompanyByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetWarehouseByDocIDsQueryResult)
						result = ProcessWarehouseByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetOpenedTasksByUserIDQueryResult)
						result = ProcessOpenedTasksQueryResult(packet);
					else if (dataType == DocReaderDataType.GetDocByDocIDsQueryResult)
						result = ProcessDocByDocIDsQueryResult(packet);
					else if (dataType == DocReaderDataType.GetDocHeaderByDocIDsQueryResult)
						result = ProcessDocHeaderByDocIDsQueryResult(packet);
					else {
						string msg = String.Format(CultureStrings.OperationNotSupported, dataType.ToString());
						this.result = new Result(true, msg);
						Log.Write(msg, Log.MessageType.Error);
				
						// The error Result is stored before the throw, so GetResult can still
						// report the unsupported reply type.
						throw new BusinessLogicException(msg);
					}

				}	//end of else if (packet == null)
			} //end of lock (Guard)

			return result;
		}

		private byte[] ProcessOpenTasks()
		{
			// Clears whatever an earlier run left, because taskTable merges rows instead of
			// replacing them.
			taskTable.Clear();
			parentDocIDList.Clear();
			curRespondType = DocReaderDataType.GetOpenedTasksByUserIDQueryResult;

			return CreateOpenedTasksPacket(DocReaderDataType.GetOpenedTasksByUserIDQuery);
		}

		private byte[] ProcessFirms()
		{
			// With no tasks left there is nothing to query, so the run ends here as a success and
			// releases its resources.
			if (taskTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();			
				
				return null;
			}

			int[] docIDList = new int[taskTable.Rows.Count];
			for (int i = 0; i < docIDList.Length; i++)
				docIDList[i] = Convert.ToInt32(taskTable.Rows[i][SyncConst.Task.DocID]);

			curRespondType = DocReaderDataType.GetDocFirmsByDocIDsQueryResult;

			return CreateDocPacket(DocReaderDataType.GetDocFirmsByDocIDsQuery, docIDList);
		}

		private byte[] ProcessSAreaWarehouseByDocIDs()
		{
			if (taskTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();			
				
				return null;
			}

			int[] docIDList = new int[taskTable.Rows.Count];
			for (int i = 0; i < docIDList.Length; i++)
				docIDList[i] = Convert.ToInt32(taskTable.Rows[i][SyncConst.Task.DocID]);

			curRespondType = DocReaderDataType.GetSAreaWarehouseByDocIDsQueryResult;

			return CreateDocPacket(DocReaderDataType.GetSAreaWarehouseByDocIDsQuery, docIDList);
		}

		private byte[] ProcessSArea()
		{
			if (taskTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();			
				
				return null;
			}

			int[] docIDList = new int[taskTable.Rows.Count];
			for (int i = 0; i < docIDList.Length; i++)
				docIDList[i] = Convert.ToInt32(taskTable.Rows[i][SyncConst.Task.DocID]);

			curRespondType = DocReaderDataType.GetDocSAreaByDocIDsQueryResult;

			return CreateDocPacket(DocReaderDataType.GetDocSAreaByDocIDsQuery, docIDList);
		}

		/// <summary>
		/// parentDocIDList is non-empty here, because ProcessDocHeader ends the run when the parent
		/// pass has no IDs; CreateDocPacket would throw on an empty array.
		/// </summary>
		private byte[] ProcessCompany()
		{
			curRespondType = DocReaderDataType.GetCompanyByDocIDsQueryResult;

			return CreateDocPacket(DocReaderDataType.GetCompanyByDocIDsQuery, parentDocIDList.ToArray());
		}

		private byte[] ProcessWarehouse()
		{
			curRespondType = DocReaderDataType.GetWarehouseByDocIDsQueryResult;

			return CreateDocPacket(DocReaderDataType.GetWarehouseByDocIDsQuery, parentDocIDList.ToArray());
		}

		/// <summary>
		/// Asks for every company group, so the criteria table carries no rows or columns.
		/// </summary>
		private byte[] ProcessAllCompanyGrp()
		{
			curRespondType = DocReaderDataType.GetAllCompanyGrpQueryResult;

			return CreateFullTablePacket(DocReaderDataType.GetAllCompanyGrpQuery);
		}

		/// <summary>
		/// Shared by both document passes. In the first pass it sends the task DocIDs from
		/// taskTable. Once isParentDocIDQueryResult is true it sends the collected parent IDs
		/// instead. An empty source ends the run as a success rather than sending an empty criteria
		/// table.
		/// </summary>
		private byte[] ProcessDocHeader(DocReaderDataType queryType, DocReaderDataType queryResultType)
		{
			if (taskTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();			
				
				return null;
			}

			curRespondType = queryResultType;

			if (isParentDocIDQueryResult)
			{
				if (parentDocIDList.Count == 0)
				{
					result = new Result(false, "");
					ClearResourses();			
				
					return null;
				}

				return CreateDocPacket(queryType, parentDocIDList.ToArray());
			}
			else 
			{
				int[] docIDList = new int[taskTable.Rows.Count];
				for (int i = 0; i < docIDList.Length; i++)
					docIDList[i] = Convert.ToInt32(taskTable.Rows[i][SyncConst.Task.DocID]);

				return CreateDocPacket(queryType, docIDList);
			}
		}

		public override object GetResult()
		{
			return result;
		}

		private byte[] ProcessOpenedTasksQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			// Merge adds the reply's columns to the empty taskTable on the first packet and
			// appends rows on later packets.
			taskTable.Merge(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				//remove from taskTable all rows 
				//whose documents may not be received as tasks

				for (int i = taskTable.Rows.Count, j = 0; j < i; j++) 
				{
					DataRow row = taskTable.Rows[j];
					int docID = Convert.ToInt32(row[SyncConst.Task.DocID]);

					if (!docGateway.AllowReceive(docID, DocumentGateway.ReceiveType.Task))
					{
						taskTable.Rows.Remove(row);
						i = taskTable.Rows.Count;
						j--;
					}
				}

				// Commits the merged rows, so taskTable keeps no pending changes when it is later
				// passed to tableGateway.SaveData.
				taskTable.AcceptChanges();

				return ProcessSAreaWarehouseByDocIDs();
			}
			else 
			{
				// Until the final packet arrives, the reply is answered with a confirm packet
				// instead of the next query.
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessSAreaWarehouseByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Firms follow the sales-area/warehouse reply, and sales areas follow the firms
				// reply, both keyed by the task DocIDs.
				return ProcessFirms();
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessSAreaByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Starts the first document pass: the parent flag and list are reset, so only the
				// task documents are fetched and their parents are collected afresh.
				isParentDocIDQueryResult = false;
				parentDocIDList.Clear();

				return ProcessDocHeader(
					DocReaderDataType.GetDocByDocIDsQuery, 
					DocReaderDataType.GetDocByDocIDsQueryResult);
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessFirmsByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				return ProcessSArea();
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessAllCompanyGrpQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				return ProcessCompany();
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessCompanyByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// After companies come warehouses, again keyed by parent DocIDs; the final
				// warehouse packet completes the whole chain.
				return ProcessWarehouse();
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessWarehouseByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Success is recorded only here, or in the early exits on empty ID sets, so
				// GetResult stays null while the chain is still running.
				result = new Result(false, "");
				ClearResourses();			
				
				return null;
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessDocByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			DataTable queryResult = TableParser.GetTable(packet);

			foreach (DataRow row in queryResult.Rows)
			{
				// BlockSAUserID is cleared on every received document row before it is saved.
				row[SyncConst.LocalDoc.BlockSAUserID] = DBNull.Value;
				// Parent IDs are collected only in the first pass, so the parent documents fetched
				// in the second pass add none of their own.
				if (!isParentDocIDQueryResult)
				{
					object parentDocID = row[SyncConst.LocalDoc.ParentDocID];
					if (parentDocID != null && !(parentDocID is DBNull))
						parentDocIDList.Add(Convert.ToInt32(parentDocID));
				}
			}

			tableGateway.SaveData(queryResult);

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// The filtered task rows are saved once, after all of the task documents have
				// arrived, and are not saved again in the parent pass.
				if (!isParentDocIDQueryResult)
					tableGateway.SaveData(taskTable);

				return ProcessDocHeader(
					DocReaderDataType.GetDocHeaderByDocIDsQuery, 
					DocReaderDataType.GetDocHeaderByDocIDsQueryResult);
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] ProcessDocHeaderByDocIDsQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if (DataCommonPackParser.GetIsEof(packet).Value)
			{
				// A header reply ends a pass. After the first pass the flag is switched and the
				// same document and header queries are sent for the parents. After the parent pass
				// the chain moves on to company groups.
				if (isParentDocIDQueryResult)
				{
					return ProcessAllCompanyGrp();
				}
				else
				{
					isParentDocIDQueryResult = true;

					return ProcessDocHeader(
						DocReaderDataType.GetDocByDocIDsQuery, 
						DocReaderDataType.GetDocByDocIDsQueryResult);
				}
			}
			else 
			{
				return OperHelper.CreateConfirmPacket(operationType, packet);
			}
		}

		private byte[] CreateOpenedTasksPacket(DocReaderDataType docReaderDataType)
		{
			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof packetIsEof = new PacketIsEof(true);
			PacketCurNumber curNumber = new PacketCurNumber(0);
			DataTable contentsCrit = new DataTable();

			contentsCrit.Columns.Add(SyncConst.SAUser.SAUserID, typeof(int));
			contentsCrit.Columns.Add(SyncConst.MDSCfg.SystemIDAlias, typeof(int));

			DataRow contentsRow = contentsCrit.NewRow();
			contentsRow[SyncConst.SAUser.SAUserID] = parameters.UserID;
			contentsRow[SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			contentsCrit.Rows.Add(contentsRow);

			return tableParser.CreatePacket(operationType, dataType, curNumber, packetIsEof, contentsCrit);
		}

		/// <summary>
		/// Builds one criteria row per DocID, in array order, as a single packet flagged as the
		/// last one; an empty array is rejected with an ArgumentException.
		/// </summary>
		private byte[] CreateDocPacket(DocReaderDataType docReaderDataType, int[] docIDList)
		{
			if (docIDList.Length == 0)
				throw new ArgumentException("docIDList is empty");

			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof packetIsEof = new PacketIsEof(true);
			PacketCurNumber curNumber = new PacketCurNumber(0);
			DataTable contentsCrit = new DataTable();
			DataColumn column = new DataColumn(SyncConst.LocalDoc.DocID, typeof(int));
			contentsCrit.Columns.Add(column);
			DataRow contentsRow;
			foreach (int docID in docIDList)
			{
				contentsRow = contentsCrit.NewRow();
				contentsRow[SyncConst.LocalDoc.DocID] = docID;
				contentsCrit.Rows.Add(contentsRow);
			}

			return tableParser.CreatePacket(operationType, dataType, curNumber, packetIsEof, contentsCrit);
		}

		private byte[] CreateFullTablePacket(DocReaderDataType docReaderDataType)
		{
			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof packetIsEof = new PacketIsEof(true);
			PacketCurNumber curNumber = new PacketCurNumber(0);
			DataTable contentsCrit = new DataTable();
			
			return tableParser.CreatePacket(
				operationType, dataType, curNumber, packetIsEof, contentsCrit);
		}

		private bool CheckQueryResultType(byte[] packet)
		{
			// The type is read from the packet again so that a reply arriving out of order is
			// logged and turned into an error Result instead of being stored.
			DocReaderDataType dataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;

			if (dataType != curRespondType)
			{
				string msg = String.Format(CultureStrings.InvalidStateQueryResultFull, dataType.ToString());
				Log.Write(msg, Log.MessageType.Error);
				this.result = new Result(true, msg);

				return false;
			}

			return true;
		}

		private void ClearGarbage()
		{
			// Runs before each new open-tasks query and clears the task list, document leftovers
			// and company data through docGateway.
			docGateway.DeleteTaskList();
			docGateway.ClearDocGarbage();
			docGateway.ClearCompany();
		}

		/// <summary>
		/// Disposes both gateways and sets them to null, which marks the run as finished for
		/// Process, and empties the collected task rows and parent IDs.
		/// </summary>
		private void ClearResourses()
		{
			if (tableGateway != null)
				tableGateway.Dispose();
			tableGateway = null;
			if (docGateway != null)
				docGateway.Dispose();
			docGateway = null;
			taskTable.Clear();
			parentDocIDList.Clear();
		}

		public override void SyncDispose()
		{
			lock(Guard)
			{
				// Returns early when already disposed, so the gateways are not disposed a second
				// time and base.SyncDispose runs at most once.
				if (IsSyncDisposed)
					return;

				ClearResourses();

				base.SyncDispose();
			} 
		}

		public override object Params
		{
			get { return parameters; }
			set { parameters = (Parameters)value; }
		}
	}
}
