/*
 * Sends a task document's item records to the server in size-limited packets, as a step-by-step
 * exchange driven by Process. The first call, with a null packet, prepares the local task and
 * returns a request packet. After that, each Confirm reply either brings the next batch of records
 * or, once the last batch is out, marks the task as sent. The state field holds the exchange's
 * progress. docGateway, tableReadStream, tableParser, packetRecCount and packetCurNum are set up
 * in the preparing step and reused for every later packet. An Error reply, a Confirm in the wrong
 * state, or an unsupported type ends the exchange with an error result.
 */
namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	using System;
	using System.Data;
	using QuaneRen.Globals;
	using QuaneRen.MP2003.MobileDataServer.Service.Documents;
	using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.DataProviders;
	using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
	using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
	using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
	using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

	[ClientOperation(PacketOperEnum.OperSendTask)]
	public sealed class OperSendTask : 
		BusinessLogicClientOperation
	{

		public class Parameters 
		{
			private int userID;
			private int taskDocID;
			private bool finishTask;
			private int serverSystemID;
			private int encoding;
			private string mashineName;

			public Parameters 
				(
				int userID, 
				int taskDocID,
				bool finishTask,
				int serverSystemID,
				int encoding,
				string mashineName
				)
			{
				this.userID = userID;
				this.taskDocID = taskDocID;
				this.finishTask = finishTask;
				this.serverSystemID = serverSystemID;
				this.encoding = encoding;
				this.mashineName = mashineName;
			}

			public int UserID { get { return userID; } }
			public int TaskDocID { get { return taskDocID; } }
			public bool FinishTask { get { return finishTask; } }
			public int ServerSystemID { get { return serverSystemID; } }
			public int Encoding { get { return encoding; } }
			public string MashineName { get { return mashineName; } }
		}

		public class Result 
		{
	
			private bool isError;
			private string msg;

			public Result (bool isError, string msg) 
			{
				this.isError = isError;
				this.msg = msg;
			}

	
			public bool IsError { get { return isError; } }
			public string Message { get { return msg; } }
		}

		/// <summary>
		/// The field starts as WaitQuery, the enum's default. The flow goes Fetching, then
		/// WaitReceiveConfirm, then back to WaitQuery after completion.
		/// </summary>
		private enum State 
		{
			WaitQuery,
			Fetching,
			WaitReceiveConfirm
		}

		private DataType sendDataType;
		private OperationType sendOperType = new OperationType((int)PacketOperEnum.OperSendTask);
		private OperSendTask.Parameters parameters;
		private OperSendTask.Result result;
	
		/// <summary>
		/// 131072 bytes is 128 × 1024; CreateTableParser turns this limit into a per-packet record
		/// count.
		/// </summary>
		private static int packetMaxSize = 131072; //128k
		private DocumentGateway docGateway = new DocumentGateway();
		/// <summary>
		/// Opened in the preparing step and read batch by batch until eof; FinishReading is called
		/// on eof, on failure and in ClearResourses.
		/// </summary>
		private ITableReadStream tableReadStream;
		private TableParser tableParser;
		private OperSendTask.State state;
		/// <summary>
		/// Sequence number of the next data packet; it is reset to 0 when preparing and raised
		/// after each batch.
		/// </summary>
		private int packetCurNum;
		/// <summary>
		/// Number of records asked of the stream per packet, chosen so that a packet stays within
		/// packetMaxSize.
		/// </summary>
		private int packetRecCount;


		public OperSendTask()
		{
		}

		public override byte[] Process(byte[] packet)
		{
			lock (Guard)
			{
				CheckSyncDisposed();
	
				// первый вызов
				if (packet == null) 
					return ProcessSendTaskPrepare();
				else
				{

					// Only Error and Confirm are accepted as replies; any other type is recorded
					// as an error and thrown.
					DocReaderDataType dataType = (DocReaderDataType)
						((Parsers.Binary.FieldTypes.BaseTypes.Field32)DataCommonPackParser.GetDataType (packet)).Value;

					if (dataType == DocReaderDataType.Error)
					{
						result = new OperSendTask.Result (true, MessageDataPackParser.GetMessage (packet));
						Log.Write (MessageDataPackParser.GetMessage (packet), Log.MessageType.Error);
						return null;
					}

					// окончание передачи блока данных
					if (dataType == DocReaderDataType.Confirm)
						return ProcessConfirm ();
					else
					{
						string msg = string.Format (CultureStrings.OperationNotSupported, dataType.ToString ());
						result = new OperSendTask.Result (true, msg);
						Log.Write (msg, Log.MessageType.Error);
						throw new BusinessLogicException (msg);
					}
				}
			}
		}

		public override object GetResult()
		{
			return result;
		}

		public override void SyncDispose()
		{
			lock (Guard)
			{
				// The early return keeps a second dispose from finishing the stream or disposing
				// the gateway again.
				if (IsSyncDisposed)
					return;
				ClearResourses ();
				base.SyncDispose ();
			}
		}

		#region Properties
		public override object Params 
		{
			get { return parameters; }
			set { parameters = (OperSendTask.Parameters) value;	}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// The order matters: the item stream and its packet sizing are set up before
		/// PrepareTaskForSend changes the local document, and state becomes Fetching only after
		/// every step has succeeded. If any step throws, the stream is finished and the exception
		/// is rethrown.
		/// </summary>
		private byte[] ProcessSendTaskPrepare ()
		{
			try 
			{
				// initialize packet number = 0
				packetCurNum = 0;

				// get answer datatype
				DocReaderDataType retDataType;

				// 1. set sendDataType
				if (parameters.FinishTask) 
				{
					// FinishTask selects both the data type stamped on every item packet and the
					// type of the request packet, so finishing and postponing use matching pairs.
					sendDataType = new DataType ((int) DocReaderDataType.FinishTaskData);
					retDataType = DocReaderDataType.FinishTaskPrepareQuery;
				}
				else 
				{
					sendDataType = new DataType ((int) DocReaderDataType.PostponeTaskData);
					retDataType = DocReaderDataType.PostponeTaskPrepareQuery;
				}

				// 2. create TableReadStream for LocalDocItems
				tableReadStream = docGateway.GetLocalDocItems (parameters.TaskDocID);

				// 3. create TableParser
				PacketEncoding packetEncoding = new PacketEncoding (parameters.Encoding);
				// packetRecCount is filled through the out parameter and used unchanged by every
				// ProcessReadRecords call.
				tableParser = CreateTableParser (packetEncoding, tableReadStream, out packetRecCount);
			
				// 4. modify local doc		
				docGateway.PrepareTaskForSend (parameters.TaskDocID);

				// 5. go to reading
				state = State.Fetching;

				// return packet with noty success
				return CreatePrepareTask (retDataType);
			}
			catch (Exception) 
			{
				// finish reading records
				if (tableReadStream != null)
					tableReadStream.FinishReading ();
				// report to caller
				throw;
			}
		}

		/// <summary>
		/// Creates the packet that asks to prepare the task for sending.
		/// </summary>
		/// <param name="docReaderDataType">Data type of the query.</param>
		/// <returns>Binary encoded packet.</returns>
		private byte[] CreatePrepareTask (DocReaderDataType docReaderDataType)
		{
			// The request carries user, task document, server system and this machine's name in
			// BlockStation, in one row sent as packet 0 with the eof flag set.
			PacketEncoding enc = new PacketEncoding(parameters.Encoding);
			TableParser fp = new TableParser (enc);

			// data type
			DataType dt = new DataType ((int) docReaderDataType);
			// data eof
			PacketIsEof eof = new PacketIsEof (true);
			// cur packet number
			PacketCurNumber n = new PacketCurNumber (0);

            // data
            DataTable table;
            DataRow row;
			table = new DataTable (SyncConst.LocalDocItems.TableName);
			table.Columns.Add (SyncConst.SAUser.SAUserID, typeof (int));
			table.Columns.Add (SyncConst.LocalDoc.DocID, typeof (int));
			table.Columns.Add (SyncConst.MDSCfg.SystemIDAlias, typeof (int));
			// MaxLength on BlockStation limits the machine-name column to
			// SyncConst.LocalDoc.BlockStationMaxLength characters.
			DataColumn column = new DataColumn (SyncConst.LocalDoc.BlockStation, typeof (string));
			column.MaxLength = SyncConst.LocalDoc.BlockStationMaxLength;
			table.Columns.Add (column);

			row = table.NewRow ();
			row [SyncConst.SAUser.SAUserID] = parameters.UserID;
			row [SyncConst.LocalDoc.DocID] = parameters.TaskDocID;
			row [SyncConst.LocalDoc.BlockStation] = parameters.MashineName;
			row [SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			table.Rows.Add (row);

		 return fp.CreatePacket (this.sendOperType, dt, n, eof, table);  
		}
		
		private byte[] ProcessConfirm ()
		{
			// check state
			if (state == OperSendTask.State.WaitQuery)
			{
				// A Confirm before preparing, or after completion, is invalid. It is logged as
				// critical and ends the exchange, releasing the stream and gateway.
				string msg = CultureStrings.InvalidStateQuery;
				Log.Write (msg, Log.MessageType.Critical);
				return ProcessError (msg);
			}	

			// fetching
			if (this.state == OperSendTask.State.Fetching)
				return ProcessReadRecords ();
			else
				return ProcessSendComplete ();
		}

		/// <summary>
		/// Each call sends one batch of up to packetRecCount records. For example, if the stream
		/// reports eof on the third read, the packets go out numbered 0, 1 and 2, and only packet 2
		/// carries the eof flag. That flag moves the state to WaitReceiveConfirm, so the next
		/// Confirm completes the send.
		/// </summary>
		private byte[] ProcessReadRecords ()
		{
			// eof flag
			bool isEof = false;
			// table with data
			DataTable table = tableReadStream.ReadRecords (packetRecCount, out isEof);
			// change table name
			table.TableName = SyncConst.LocalDocItems.TableName;
			// create packet
			byte[] bytes = this.tableParser.CreatePacket 
				(
				sendOperType,
				sendDataType,
				new PacketCurNumber (packetCurNum),
				new PacketIsEof (isEof),
				table
				);	
			// increase packet number
			++packetCurNum;
			// check eof
			if (isEof)
			{
				// vait confirm from server
				state = OperSendTask.State.WaitReceiveConfirm;
			// finish read
				tableReadStream.FinishReading ();
			}	
			// A non-null packet tells the caller to send it and keep waiting for the server's next
			// reply.
			return bytes;

		}

		/// <summary>
		/// Processes the send complete.
		/// </summary>
		private byte[] ProcessSendComplete ()
		{
			// waiting new messages
			state = OperSendTask.State.WaitQuery;
			// set task as send complete
			docGateway.SetTaskSent (parameters.TaskDocID);

			// create success result
			result = new OperSendTask.Result (false,"");

			// complete task
			return null;
		}

		/// <summary>
		/// Processes the error.
		/// </summary>
		/// <param name="msg">The MSG.</param>
		/// <returns>null</returns>
		private byte[] ProcessError (string msg)
		{
			// report to caller
			result = new OperSendTask.Result (true, msg);
			// cleanup all resources
			ClearResourses ();
			// complete task
			return null;
		}
		
		/// <summary>
		/// Calls ReadRecords with a count of 0 and passes the returned table to GetNumRecords
		/// together with packetMaxSize, which gives the number of records per packet.
		/// </summary>
		private static TableParser CreateTableParser (PacketEncoding packetEncoding, ITableReadStream tableReadStream, out int packetRecCount)
		{
			// flag eof
			bool isEof = false;
			// table
			DataTable table = tableReadStream.ReadRecords (0, out isEof);
			// size of common part of packet
			TableDataParser temp = new TableDataParser (DataCommonPackParser.Size);
			// create parser
			TableParser tableParser = new TableParser (packetEncoding);
			// get num records
			packetRecCount = tableParser.GetNumRecords (packetMaxSize, table);
			return tableParser;
		}

		/// <summary>
		/// Finishes the stream and disposes the gateway. It is called on error and from
		/// SyncDispose, so FinishReading can run after ProcessReadRecords has already called it.
		/// </summary>
		private void ClearResourses ()
		{ 
			// finish reading records
			if (tableReadStream != null)
				tableReadStream.FinishReading ();
			// dispose gateway
			if (docGateway != null)
				docGateway.Dispose ();
		}
		#endregion
	}
}
