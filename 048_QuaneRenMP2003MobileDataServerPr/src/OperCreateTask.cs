/*
 * Creates a task for a user by one request and one reply with the document service. A call to
 * Process with a null packet builds a CreateUserTaskQuery packet from the Parameters set through
 * Params. A later call with the server's reply checks its data type against curRespondType. It
 * then reads the new task document ID into a Result, which GetResult returns. Process and
 * SyncDispose take the Guard lock, so a reply is never handled at the same time as the gateway is
 * disposed.
 */
using System;
using System.Data;

using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	[ClientOperation(PacketOperEnum.OperCreateTask)]
	public class OperCreateTask : BusinessLogicClientOperation
	{
		/// <summary>
		/// Holds the values read by CreateUserTaskQueryPacket; they must be assigned through Params
		/// before the first Process call, since the packet builder dereferences the parameters
		/// field.
		/// </summary>
		public class Parameters
		{
			private int serverSystemID; 
			private int taskProviderDocID;
			private int userID;
			private int encoding;
			private string mashineName;

			public Parameters(int userID, int taskProviderDocID,
				int serverSystemID, int encoding, string mashineName)
			{
				this.userID = userID;
				this.taskProviderDocID = taskProviderDocID;
				this.serverSystemID = serverSystemID;	
				this.encoding = encoding;
				this.mashineName = mashineName;
			}
	
			public int TaskProviderDocID
			{
				get { return taskProviderDocID; }
			}
			
			public int UserID
			{
				get { return userID; }
			}

			public int ServerSystemID
			{
				get { return serverSystemID; }
			}

			public string MashineName
			{
				get { return mashineName; }
			}

			public int Encoding
			{
				get { return encoding; }
			}

		}
		/// <summary>
		/// The outcome read through GetResult; TaskDocID stays null unless the three-argument
		/// constructor is used, which happens only on a successful reply.
		/// </summary>
		public class Result 
		{
			private bool isError;
			private string msg;
			private int? taskDocID = null;

			public Result(bool isError, string msg)
			{
				this.isError = isError;
				this.msg = msg;
			}

			public Result(bool isError, string msg, int taskDocID)
				: this(isError, msg)
			{
				this.taskDocID = taskDocID;
			}

			public bool IsError 
			{
				get { return isError; }
			}

			public string Message	
			{
				get {return msg; }
			}

			public int? TaskDocID
			{
				get { return taskDocID; }
			}
		} //end of nested class Result

		private Parameters parameters;
		private Result result; 
		/// <summary>
		/// The only reply data type CheckQueryResultType accepts; any other type turns the reply
		/// into an error Result.
		/// </summary>
		private DocReaderDataType curRespondType = DocReaderDataType.CreateUserTaskQueryResult;

		private OperationType operationType = new OperationType(2);

		private DocumentGateway docGateway = new DocumentGateway();

		/// <summary>
		/// A null packet starts the exchange and returns the query to send; a non-null packet is a
		/// server reply, and a null return means nothing more is sent. The local byte[] named
		/// result hides the Result field, so the field is written as this.result here.
		/// </summary>
		public override byte[] Process(byte[] packet)
		{
			byte[] result; 

			lock (Guard)
			{
				CheckSyncDisposed();

				if (packet == null)
				{
					result = ProcessCreateUserTaskQuery();
				}
				else 
				{
					DocReaderDataType dataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;
	
					// An error reply from the server becomes the error Result and ends the
					// exchange without an outgoing packet.
					if (dataType == DocReaderDataType.ErrorMessage)
					{
						this.result = new Result(true, MessageDataPackParser.GetMessage(packet));
						
						Log.Write(MessageDataPackParser.GetMessage(packet), Log.MessageType.Error);
						
						return null;
					} 
					else if (dataType == DocReaderDataType.CreateUserTaskQueryResult)
						result = ProcessCreateUserTaskQueryResult(packet);
					else {
						// The error Result is stored before the throw, so GetResult still reports
						// the unsupported type to the caller.
						string msg = String.Format(CultureStrings.OperationNotSupported, dataType.ToString());
						this.result = new Result(true, msg);
						Log.Write(msg, Log.MessageType.Error);
				
						throw new BusinessLogicException(msg);
					}

				}	//end of else if (packet == null)
			} //end of lock (Guard)

			return result;
		}

		private byte[] ProcessCreateUserTaskQuery()
		{
			curRespondType = DocReaderDataType.CreateUserTaskQueryResult;
			
			return CreateUserTaskQueryPacket(DocReaderDataType.CreateUserTaskQuery);
		}

		public override object GetResult()
		{
			return result;
		}

		private byte[] ProcessCreateUserTaskQueryResult(byte[] packet)
		{
			if (!CheckQueryResultType(packet))
				return null;

			DataTable queryResult = OperHelper.GetQueryData(packet);
			// Takes the DocID of the first row only; a reply table with no rows makes Rows[0]
			// throw.
			int taskDocID = Convert.ToInt32(queryResult.Rows[0][SyncConst.LocalDoc.DocID]);
			result = new Result(false, "", taskDocID);

			// The gateway is released as soon as the task ID is known, because no further packets
			// are expected.
			ClearResourses();

			return null;
		}

		private byte[] CreateUserTaskQueryPacket(DocReaderDataType docReaderDataType)
		{
			PacketEncoding encoding = new PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(encoding);

			DataType dataType = new DataType((int)docReaderDataType);
			PacketIsEof packetIsEof = new PacketIsEof(true);
			PacketCurNumber curNumber = new PacketCurNumber(0);
			DataTable contentsCrit = new DataTable();

			contentsCrit.Columns.Add(SyncConst.SAUser.SAUserID, typeof(int));
			contentsCrit.Columns.Add(SyncConst.LocalDoc.DocID, typeof(int));
			contentsCrit.Columns.Add(SyncConst.MDSCfg.SystemIDAlias, typeof(int));

			DataColumn blockStationColumn = new DataColumn(SyncConst.LocalDoc.BlockStation, typeof(String));
			// The MaxLength constraint bounds the machine name that can be stored in the
			// BlockStation column.
			blockStationColumn.MaxLength = SyncConst.LocalDoc.BlockStationMaxLength;
			contentsCrit.Columns.Add(blockStationColumn);
			
			DataRow contentsRow = contentsCrit.NewRow();
			contentsRow[SyncConst.SAUser.SAUserID] = parameters.UserID;
			contentsRow[SyncConst.LocalDoc.DocID] = parameters.TaskProviderDocID;
			contentsRow[SyncConst.LocalDoc.BlockStation] = parameters.MashineName;
			contentsRow[SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			contentsCrit.Rows.Add(contentsRow);

			// The whole criteria row goes out as a single packet, numbered 0 and flagged as the
			// last one.
			return tableParser.CreatePacket(operationType, dataType, curNumber, packetIsEof, contentsCrit);
		}

		private bool CheckQueryResultType(byte[] packet)
		{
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

		private void ClearResourses()
		{
			if (docGateway != null)
				docGateway.Dispose();
		}

		public override void SyncDispose()
		{
			lock(Guard)
			{
				ClearResourses();

				base.SyncDispose();
			}
		}

		public override object Params
		{
			get { return parameters; }
			// Any object other than OperCreateTask.Parameters fails this cast with an
			// InvalidCastException.
			set { parameters = (Parameters)value; }
		}
	}
}
