/*
 * Fetches documents that match a doc type, number and state through a fixed chain of request and
 * response packets, saving each returned table locally. Process is called first with a null
 * packet, which clears old data and sends the document query, and then once for each packet that
 * comes back. Each result handler checks the packet type against curRespondType and saves the
 * table. It then either confirms the packet to get the next chunk or, at end of data, sends the
 * next query. The chain runs: doc by number, SAreaWarehouse, firms, SArea, headers, all company
 * groups, companies, warehouses. Returning null ends the operation with result set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	[ClientOperation(PacketOperEnum.receiveDocList)]
	public class OperReceiveDocList : BusinessLogicClientOperation
	{
		/// <summary>
		/// Returns the next packet to send, or null to end the operation, in which case GetResult
		/// holds the outcome. Every call runs under Guard, so the shared state below is never
		/// changed by two packets at once.
		/// </summary>
		public override byte[] Process(byte[] packet)
		{
			lock(Guard)
			{
				CheckSyncDisposed();

				// A null packet starts a new run. The gateways are recreated here because
				// ClearResourses disposes them and sets them to null at the end of every run.
				if(packet == null)
				{
					if(tableGateway == null)
						tableGateway = new TableGateway();
					if(docGateway == null)
						docGateway = new DocumentGateway();
					ClearGarbage();
					return ProcessDocQuery();
				}

				// The data type in the packet header picks the handler. Only the eight result
				// types listed below, plus Error, are accepted.
				DocReaderDataType docReaderDataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;
				// An Error packet from the peer ends the run with an error Result. Resources are
				// not released on this path.
				if(docReaderDataType == DocReaderDataType.Error)
				{
					result = new Result(true, MessageDataPackParser.GetMessage(packet));
					Log.Write(MessageDataPackParser.GetMessage(packet), Log.MessageType.Error);
					//return null for stop client operation
					return null;
				}

				if(docReaderDataType == DocReaderDataType.GetSAreaWarehouseByDocIDsQueryResult)
					return ProcessSAreaWarehouseByDocIDsQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetDocSAreaByDocIDsQueryResult)
					return ProcessSAreaByDocIDsQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetDocFirmsByDocIDsQueryResult)
					return ProcessFirmsByDocIDsQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetAllCompanyGrpQueryResult)
					return ProcessAllCompanyGrpQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetCompanyByDocIDsQueryResult)
					return ProcessCompanyByDocIDsQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetWarehouseByDocIDsQueryResult)
					return ProcessWarehouseByDocIDsQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetDocByDocNumQueryResult)
					return ProcessDocByDocNumQueryResult(packet);
				if(docReaderDataType == DocReaderDataType.GetDocHeaderByDocIDsQueryResult)
					return ProcessDocHeaderByDocIDsQueryResult(packet);

				// Any other type is logged, recorded as an error Result, and then thrown, so the
				// caller sees both the Result and the exception.
				string mess = string.Format(CultureStrings.OperationNotSupported, docReaderDataType.ToString());
				result = new Result(true, mess);
				Log.Write(mess, Log.MessageType.Error);
				throw new BusinessLogicException(mess);
			}
		}

		/// <summary>
		/// Returns null until the run has ended, whether with success, an error packet or a type
		/// mismatch.
		/// </summary>
		public override object GetResult()
		{
			return result;
		}


		#region SyncDispose

		/// <summary>
		/// Repeated calls do nothing once IsSyncDisposed is set. The first call releases the
		/// gateways and the local tables before the base dispose runs.
		/// </summary>
		public override void SyncDispose()
		{
			lock(Guard)
			{
				if(IsSyncDisposed)
					return;

				ClearResourses();
				base.SyncDispose();
			}
		}

		#endregion

		#region Process

		#region Query

		/// <summary>
		/// First step of the chain. localDocTable is emptied so that the Merge calls in
		/// ProcessDocByDocNumQueryResult start from nothing.
		/// </summary>
		private byte[] ProcessDocQuery()
		{
			localDocTable.Clear();

			curRespondType = DocReaderDataType.GetDocByDocNumQueryResult;
			return CreateDocQueryPacket(DocReaderDataType.GetDocByDocNumQuery);
		}

		/// <summary>
		/// An empty search ends the run as a success with no further queries. Otherwise
		/// localDocIDList is rebuilt from the DocID column, and the later ID-based queries reuse
		/// that list.
		/// </summary>
		private byte[] ProcessSAreaWarehouseByDocIDs()
		{
			if(localDocTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();
				//close operation
				return null;
			}

			localDocIDList.Clear();
			foreach (DataRow dataRow in localDocTable.Rows)
				localDocIDList.Add(Convert.ToInt32(dataRow[SyncConst.LocalDoc.DocID]));

			curRespondType = DocReaderDataType.GetSAreaWarehouseByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetSAreaWarehouseByDocIDsQuery, localDocIDList.ToArray());
		}

		/// <summary>
		/// The empty check relies on localDocTable still holding the found documents. It is cleared
		/// only after the SArea result reaches end of data.
		/// </summary>
		private byte[] ProcessSArea()
		{
			if(localDocTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();
				//close operation
				return null;
			}

			curRespondType = DocReaderDataType.GetDocSAreaByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetDocSAreaByDocIDsQuery, localDocIDList.ToArray());
		}

		private byte[] ProcessFirms()
		{
			if(localDocTable.Rows.Count == 0)
			{
				result = new Result(false, "");
				ClearResourses();
				//close operation
				return null;
			}

			curRespondType = DocReaderDataType.GetDocFirmsByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetDocFirmsByDocIDsQuery, localDocIDList.ToArray());
		}
		/// <summary>
		/// No empty check is needed here. The chain only reaches this after
		/// ProcessSAreaWarehouseByDocIDs has made sure that localDocIDList has at least one ID.
		/// </summary>
		private byte[] ProcessCompany()
		{
			curRespondType = DocReaderDataType.GetCompanyByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetCompanyByDocIDsQuery, localDocIDList.ToArray());
		}

		private byte[] ProcessWarehouse()
		{
			curRespondType = DocReaderDataType.GetWarehouseByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetWarehouseByDocIDsQuery, localDocIDList.ToArray());
		}

		private byte[] ProcessSAreaWarehouseByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Each chunk is saved as soon as it arrives. A later failure therefore leaves the
			// earlier chunks stored.
			tableGateway.SaveData(TableParser.GetTable(packet));

			// When end of data is not set, a confirm packet asks the peer for the next chunk of
			// the same result. curRespondType stays the same until end of data.
			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessFirms();
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessSAreaByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			// The document rows, with BlockSAUserID cleared, are saved only after their SArea
			// data. After that localDocTable is emptied, and the later steps work from
			// localDocIDList alone.
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				tableGateway.SaveData(localDocTable);
				localDocTable.Clear();
				return ProcessDocHeader();
			}
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessDocByDocNumQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Merge gathers every chunk of the document search into localDocTable. Nothing is
			// saved until end of data.
			localDocTable.Merge(TableParser.GetTable(packet));

			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// BlockSAUserID is set to DBNull on each document before it is stored.
				foreach (DataRow dataRow in localDocTable.Rows)
					dataRow[SyncConst.LocalDoc.BlockSAUserID] = DBNull.Value;

				return ProcessSAreaWarehouseByDocIDs();
			}
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessDocHeaderByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessAllCompanyGrp();
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessFirmsByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessSArea();
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessDocHeader()
		{
			curRespondType = DocReaderDataType.GetDocHeaderByDocIDsQueryResult;
			return CreateDocPacket(DocReaderDataType.GetDocHeaderByDocIDsQuery, localDocIDList.ToArray());
		}

		/// <summary>
		/// Asks for all company groups rather than IDs, so an empty table is sent as the request
		/// body.
		/// </summary>
		private byte[] ProcessAllCompanyGrp()
		{
			curRespondType = DocReaderDataType.GetAllCompanyGrpQueryResult;
			return CreateFullTablePacket(DocReaderDataType.GetAllCompanyGrpQuery);
		}

		private byte[] ProcessAllCompanyGrpQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessCompany();
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessCompanyByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessWarehouse();
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		private byte[] ProcessWarehouseByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			tableGateway.SaveData(TableParser.GetTable(packet));

			// Warehouses are the last step. End of data here marks the run as successful and
			// releases everything.
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				result = new Result(false, "");
				ClearResourses();
				//close operation
				return null;
			}
			else
				return OperHelper.CreateConfirmPacket(operationType, packet);
		}

		#endregion

		#endregion

		#region Create

		/// <summary>
		/// Builds a single-row request with DocType, DocState, the system ID and a DocNum of at
		/// most 30 characters. The request is marked as packet 0 with end of data set, so it is
		/// sent as one packet.
		/// </summary>
		private byte[] CreateDocQueryPacket(DocReaderDataType docReaderDataType)
		{
			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof isEof = new PacketIsEof(true);
			PacketCurNumber number = new PacketCurNumber(0);

			DataTable dataTable = new DataTable("");
			dataTable.Columns.Add(SyncConst.LocalDoc.DocType, typeof(int));
			dataTable.Columns.Add(SyncConst.LocalDocHeader.DocState, typeof(int));
			dataTable.Columns.Add(SyncConst.MDSCfg.SystemIDAlias, typeof(int));

			DataColumn docNumColumn = new DataColumn(SyncConst.LocalDoc.DocNum, typeof(string));
			docNumColumn.MaxLength = 30;
			dataTable.Columns.Add(docNumColumn);

			DataRow dataRow = dataTable.NewRow();
			dataRow[SyncConst.LocalDoc.DocType] = parameters.DocType;
			dataRow[SyncConst.LocalDoc.DocNum] = parameters.DocNum;
			dataRow[SyncConst.LocalDocHeader.DocState] = parameters.DocState;
			dataRow[SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			dataTable.Rows.Add(dataRow);

			return tableParser.CreatePacket(operationType, dataType, number, isEof, dataTable);
		}

		/// <summary>
		/// Sends one DocID row for each ID, all in one packet. An empty list throws
		/// ArgumentException instead of sending an empty query.
		/// </summary>
		private byte[] CreateDocPacket(DocReaderDataType docReaderDataType, int[] docIDList)
		{
			if(docIDList.Length == 0)
				throw new ArgumentException("docIDList is empty");

			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof isEof = new PacketIsEof(true);
			PacketCurNumber number = new PacketCurNumber(0);

			DataTable dataTable = new DataTable("");
			DataColumn docIDColumn = new DataColumn(SyncConst.LocalDoc.DocID, typeof(int));
			dataTable.Columns.Add(docIDColumn);

			foreach (int docID in docIDList)
			{
				DataRow dataRow = dataTable.NewRow();
				dataRow[SyncConst.LocalDoc.DocID] = docID;
				dataTable.Rows.Add(dataRow);
			}

			return tableParser.CreatePacket(operationType, dataType, number, isEof, dataTable);
		}

		private byte[] CreateFullTablePacket(DocReaderDataType docReaderDataType)
		{
			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof isEof = new PacketIsEof(true);
			PacketCurNumber number = new PacketCurNumber(0);

			// The table has no columns and no rows. Only the data type in the header tells the
			// peer what to return.
			DataTable dataTable = new DataTable("");

			return tableParser.CreatePacket(operationType, dataType, number, isEof, dataTable);
		}

		#endregion

		#region Utils

		/// <summary>
		/// A reply whose type differs from the one the last query expects is logged and recorded as
		/// an error Result. The false return makes the handler return null, which stops the run.
		/// Before the first ProcessDocQuery, curRespondType holds a query type, so no result type
		/// matches it.
		/// </summary>
		private bool CheckQueryResultType(byte[] packet)
		{
			DocReaderDataType docReaderDataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;
			if(docReaderDataType != curRespondType)
			{
				string errorMsg = String.Format(CultureStrings.InvalidStateQueryResultFull, docReaderDataType.ToString());
				Log.Write(errorMsg, Log.MessageType.Error);
				result = new Result(true, errorMsg);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Удалить информацию об устаревших загрузках. Данный метод 
		/// вызывается при обработке запроса пользователя на получение документов.
		/// </summary>
		private void ClearGarbage()
		{
			docGateway.DeleteTaskList();
			docGateway.ClearDocGarbage();
			docGateway.ClearCompany();
		}


		/// <summary>
		/// Очистить используемые ресурслы
		/// </summary>
		private void ClearResourses()
		{
			//tableGateway & docGateway
			if(tableGateway != null)
				tableGateway.Dispose();
			// A null value is what makes the next Process(null) create a new TableGateway.
			tableGateway = null;

			// Both gateways are dropped here and recreated when a new run starts.
			if(docGateway != null)
				docGateway.Dispose();
			docGateway = null;

			// localDocIDList and localDocTable are only emptied, never replaced, so the same
			// instances are reused by the next run.
			localDocIDList.Clear();
			localDocTable.Clear();
		}

		#endregion

		#region Fields

		private OperReceiveDocList.Parameters parameters;
		private OperReceiveDocList.Result result;
		/// <summary>
		/// Holds the result type that the last sent query expects. Each step that builds a query
		/// sets it just before building the packet.
		/// </summary>
		private DocReaderDataType curRespondType = DocReaderDataType.GetDocByDocNumQuery;
		private OperationType operationType = new OperationType((int)PacketOperEnum.receiveDocList);

		private List<int> localDocIDList = new List<int>();
		/// <summary>
		/// Both gateways are created with the object and again on each new run after
		/// ClearResourses.
		/// </summary>
		private TableGateway tableGateway = new TableGateway();
		private DocumentGateway docGateway = new DocumentGateway();
		/// <summary>
		/// Holds the found documents from the first result until the SArea step saves them.
		/// </summary>
		private DataTable localDocTable = new DataTable(SyncConst.LocalDoc.TableName);

		#endregion

		#region Parameters

		/// <summary>
		/// Immutable input for one run. Encoding picks the PacketEncoding for every packet that is
		/// built.
		/// </summary>
		public class Parameters
		{
			public Parameters(int docType, string docNum, int docState, int serverSystemID, int encoding)
			{
				this.docType = docType;
				this.docNum = docNum;
				this.docState = docState;
				this.serverSystemID = serverSystemID;
				this.encoding = encoding;
			}
			public int DocType
			{
				get{return docType;}
			}

			public string DocNum
			{
				get{return docNum;}
			}
			public int DocState
			{
				get{return docState;}
			}
			public int ServerSystemID
			{
				get{return serverSystemID;}
			}
			public int Encoding
			{
				get{return encoding;}
			}

			private int serverSystemID;
			private int docType;
			private string docNum;
			private int encoding;
			private int docState;
		}

		#endregion

		#region Result

		/// <summary>
		/// IsError separates a failed run from a finished one. Successful runs carry an empty
		/// Message.
		/// </summary>
		public class Result
		{
			public Result(bool isError, string msg)
			{
				this.isError = isError;
				this.msg = msg;
			}

			public bool IsError
			{
				get{return isError;}
			}
			public string Message
			{
				get{return msg;}
			}

			private bool isError;
			private string msg;
		}

		#endregion

		#region Operation params

		public override object Params
		{
			get{return parameters;}
			// Casting any object that is not a Parameters throws InvalidCastException.
			set{parameters = (Parameters)value;}
		}

		#endregion
	}
}
