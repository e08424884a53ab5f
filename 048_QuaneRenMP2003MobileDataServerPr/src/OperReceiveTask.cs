/*
 * Pulls one task document and its related tables from the server into the local database through a
 * chain of query and reply packets. The first Process call passes null; it checks that receiving
 * is allowed, prepares the task locally and sends the prepare query. Every later call takes the
 * server's reply, checks it against curRespondType, saves its table and then either confirms a
 * partial portion or sends the next query. The order is prepare, then optionally document, header,
 * parent document, parent header and task row, then items, groups, tax groups, barcodes, art,
 * units, packs and exbarc. Returning null ends the exchange, and GetResult reports the outcome.
 */
using System;
using System.Text;
using System.Data;

using QuaneRen.MP2003.Globals;
using Log     = QuaneRen.Globals.Log;
using MessageType = QuaneRen.Globals.Log.MessageType;

using ForCode = QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using Fields = QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;
namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	/// <summary>
	/// The attribute binds this operation to PacketOperEnum.ReceiveTask.
	/// </summary>
	[ClientOperationAttribute(PacketOperEnum.ReceiveTask)]
	public sealed class OperReceiveTask : BusinessLogicClientOperation
	{
		#region Nested Types

		/// <summary>
		/// Input of the operation, set through Params. It must be assigned before the first Process
		/// call, because the prepare step and every packet builder read it.
		/// </summary>
		public class Parameters
		{
			private int    userID;
			private int    serverSystemID;
			private int    taskDocID;
			/// <summary>
			/// Integer handed to ForCode.PacketEncoding for every packet this operation builds.
			/// </summary>
			private int    encoding;
			private string mashineName;
			/// <summary>
			/// When true, the document and header chain runs before the items are requested; when
			/// false, items are requested right after the prepare step.
			/// </summary>
			private bool   receiveTaskHeader;

			public Parameters( int userID, 
				               int taskDocID, 
				               int serverSystemID, 
				               int encoding,
				               string mashineName,
				               bool receiveTaskHeader
				             )
			{
				this.userID          = userID;
				this.taskDocID       = taskDocID;
				this.serverSystemID  = serverSystemID;
				this.encoding        = encoding;
				this.mashineName     = mashineName;
				this.receiveTaskHeader = receiveTaskHeader;
			}

			public int UserID        {get{ return userID;}}
			public int ServerSystemID{get{ return serverSystemID;}}
			public int TaskDocID     {get{ return taskDocID;}}
			public int Encoding      {get{ return encoding;}}
			public string MashineName{get{ return mashineName;}}
			public bool ReceiveTaskHeader{ get{ return receiveTaskHeader;} }
		}

		/// <summary>
		/// Outcome of the exchange. IsError is true after a denial, a failed prepare, an unexpected
		/// reply type, a server error packet or an unsupported type. Successful completion gives
		/// false with an empty message.
		/// </summary>
		public class Result
		{
			private bool   isError;
			private string msg;

			public Result( bool      isError,
				           string    msg
				         )
			{
				this.isError     = isError;
				this.msg         = msg;
			}

			public bool   IsError  { get{ return isError;} }
			public string Message  { get{ return msg;} }
		}
		#endregion

		#region Fields
		private Parameters parameters;
		private Result     result;

		// System info
		private DocReaderDataType curRespondType = DocReaderDataType.PrepareTaskForPDTQueryResult;
		/// <summary>
		/// The same operation type goes into every outgoing query and confirmation packet.
		/// </summary>
		private ForCode.OperationType    operationType = new ForCode.OperationType(2);
 
		/// <summary>
		/// Both gateways live as long as the instance. ClearResourses disposes them on completion,
		/// on a failed prepare and in SyncDispose.
		/// </summary>
		TableGateway    tableGateway = new TableGateway();
		DocumentGateway docGateway   = new DocumentGateway();

		// Dynamic query info
		private bool isParentDocIDQueryResult;
		/// <summary>
		/// Read from the task document's row during the header chain; stays null when that column
		/// is null or DBNull.
		/// </summary>
		private int? parentDocID;
		#endregion

		#region Overrided Methods
		/// <summary>
		/// Dispatches on the packet's data type. It returns the next packet to send, or null when
		/// the exchange has ended, either finished or failed.
		/// </summary>
		public override byte[] Process( byte[] packet )
		{
			// Holding Guard serializes this with SyncDispose, so gateways are not disposed in the
			// middle of a step.
			lock(Guard)
			{
				// Checked before anything else, so a disposed operation does no work.
				CheckSyncDisposed();

				// Null packet - signal for open transaction
				if(packet==null)
					return ProcessPrepareTaskForPDT();

				// The data type is read from the packet's common header before any type-specific
				// parsing.
				DocReaderDataType promDataType = (DocReaderDataType)
					DataCommonPackParser.GetDataType(packet).Value;

				// Server exception
				if( promDataType == DocReaderDataType.Error )
				{
					// A server error stops the exchange: the server's message is stored and
					// logged, and null means no further packet.
					result = new Result(true,MessageDataPackParser.GetMessage(packet));
					Log.Write(MessageDataPackParser.GetMessage(packet),MessageType.Error);
					return null;
				}

				// ########################################### //
				// --------------- Query Results ------------- //
				// ########################################### //
				else if( promDataType == DocReaderDataType.PrepareTaskForPDTQueryResult     )
					return ProcessPrepareTaskForPDTQueryResult(packet);
				else if( promDataType == DocReaderDataType.GetDocItemsByDocIDQueryResult )
					return ProcessDocItemsByDocIDsQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetAllGrpQueryResult )
					return ProcessAllGrpQueryResult(packet);
				else if( promDataType == DocReaderDataType.GetAllTaxGrpQueryResult)
					return ProcessAllTaxGrpQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetAllBarcQueryResult )
					return ProcessAllBarcQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetArtByDocIDQueryResult )
					return ProcessArtByDocIDQueryResult(packet);
				else if( promDataType == DocReaderDataType.GetUnitByDocIDQueryResult )
					return ProcessUnitByDocIDQueryResult(packet);
				else if( promDataType == DocReaderDataType.GetPackByDocIDQueryResult )
					return ProcessPackByDocIDQueryResult(packet);
				else if( promDataType == DocReaderDataType.GetExbarcByDocIDQueryResult )
					return ProcessExbarcByDocIDQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetTaskByIDQueryResult )
					return ProcessTaskByIDQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetDocByDocIDsQueryResult )
					return ProcessDocByDocIDsQueryResult(packet);

				else if( promDataType == DocReaderDataType.GetDocHeaderByDocIDsQueryResult )
					return ProcessDocHeaderByDocIDsQueryResult(packet);

				// An unknown type is the only path that throws instead of returning null; the
				// result is set first so GetResult still reports it.
				string msg = string.Format(CultureStrings.OperationNotSupported,promDataType.ToString());
				result = new Result(true,msg);
				Log.Write(msg,MessageType.Error);
				throw new BusinessLogicException(msg);
			}
		}

		/// <summary>
		/// Returns null until some step has stored a Result.
		/// </summary>
		public override object GetResult()
		{ 
			return result;
		}
		#endregion

		#region IClientOperation Members

		/// <summary>
		/// Idempotent: a second call returns at once, so the gateways are disposed no more than
		/// once here. They are cleared before the base disposal runs.
		/// </summary>
		public override void SyncDispose()
		{
			lock(Guard)
			{
				if (IsSyncDisposed)
					return;

				ClearResourses();
				base.SyncDispose ();
			}
		}
		#endregion

		#region IClientOperation Members
		public override object Params
		{
			get{ return parameters;}
			// A value that is not a Parameters makes the cast throw InvalidCastException; null is
			// accepted.
			set{ parameters = (Parameters) value;}
		}
		#endregion

		#region Process Methods
		/// <summary>
		/// Start of the exchange, reached through a null packet.
		/// </summary>
		private byte[] ProcessPrepareTaskForPDT()
		{
			// When receiving for this task is denied, nothing is prepared and no query is sent.
			if(!docGateway.AllowReceive(parameters.TaskDocID,DocumentGateway.ReceiveType.ForPDT))
			{
				result=new Result(true,CultureStrings.TaskReceivingDenied);
				string msg = string.Format("{0} (taskDocID={1})",CultureStrings.TaskReceivingDenied,parameters.TaskDocID);
				Log.Write(msg,MessageType.Error);
				return null;
			}

			// Both gateway calls run before the prepare query goes out, so local state is ready
			// when the replies arrive.
			docGateway.ClearArtGarbage();
			docGateway.PrepareTaskForReceive(parameters.TaskDocID);
			// Resets the expected reply, so a restart with a null packet begins at the prepare
			// result.
			curRespondType = DocReaderDataType.PrepareTaskForPDTQueryResult;
			return CreatePrepareTaskForPDTPacket(DocReaderDataType.PrepareTaskForPDTQuery);
		}

		/// <summary>
		/// Each of these short steps records the reply type it now expects and builds the matching
		/// query. Document-specific queries carry TaskDocID; full-table queries carry an empty
		/// table.
		/// </summary>
		private byte[] ProcessDocItems()
		{
			curRespondType = DocReaderDataType.GetDocItemsByDocIDQueryResult;
			return CreateDocPacket(DocReaderDataType.GetDocItemsByDocIDQuery,parameters.TaskDocID);
		}

		private byte[] ProcessAllGrp()
		{
			curRespondType = DocReaderDataType.GetAllGrpQueryResult;
			return CreateFullTablePacket(DocReaderDataType.GetAllGrpQuery);
		}

		private byte[] ProcessAllTaxGrp()
		{
			curRespondType = DocReaderDataType.GetAllTaxGrpQueryResult;
			return CreateFullTablePacket(DocReaderDataType.GetAllTaxGrpQuery);
		}

		private byte[] ProcessAllBarc()
		{
			curRespondType = DocReaderDataType.GetAllBarcQueryResult;
			return CreateFullTablePacket(DocReaderDataType.GetAllBarcQuery);
		}

		private byte[] ProcessDocArt()
		{
			curRespondType = DocReaderDataType.GetArtByDocIDQueryResult;
			return CreateDocPacket(DocReaderDataType.GetArtByDocIDQuery,parameters.TaskDocID);
		}

		private byte[] ProcessDocUnit()
		{
			curRespondType = DocReaderDataType.GetUnitByDocIDQueryResult;
			return CreateDocPacket(DocReaderDataType.GetUnitByDocIDQuery,parameters.TaskDocID);
		}
		
		private byte[] ProcessDocPack()
		{
			curRespondType = DocReaderDataType.GetPackByDocIDQueryResult;
			return CreateDocPacket(DocReaderDataType.GetPackByDocIDQuery,parameters.TaskDocID);		
		}

		private byte[] ProcessDocExbarc()
		{
			curRespondType = DocReaderDataType.GetExbarcByDocIDQueryResult;
			return CreateDocPacket(DocReaderDataType.GetExbarcByDocIDQuery,parameters.TaskDocID);					
		}

		private byte[] ProcessTaskByID()
		{
			curRespondType = DocReaderDataType.GetTaskByIDQueryResult;
			return CreateGetTaskByIDPacket(DocReaderDataType.GetTaskByIDQuery);						
		}

		/// <summary>
		/// Sends the document or header query for the parent document once the chain has switched
		/// to it, and for the task document otherwise. parentDocID.Value is read only in parent
		/// mode, which is entered only after HasValue was true.
		/// </summary>
		private byte[] ProcessDocHeader(DocReaderDataType queryType, DocReaderDataType queryResultType)
		{
			curRespondType = queryResultType;
			if(isParentDocIDQueryResult)
				return CreateDocPacket(queryType,parentDocID.Value);
			return CreateDocPacket(queryType,parameters.TaskDocID);					
		}
		#endregion

		#region Process Query Methods
		
		/// <summary>
		/// The reply must hold at least one row; its IsBlocked column tells whether the server
		/// blocked the task for this station.
		/// </summary>
		private byte[] ProcessPrepareTaskForPDTQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			DataTable resultTable = TableParser.GetTable(packet);

			// Is prepare task succeseful ?
			bool res = Convert.ToBoolean(resultTable.Rows[0]["IsBlocked"]);

			// Task blocked successful 
			if(res)
			{
				// Resets the header-chain state so the chain always starts with the task document,
				// never with a parent left from earlier.
				isParentDocIDQueryResult = false;
				parentDocID = null;
				if(parameters.ReceiveTaskHeader)
					return ProcessDocHeader(DocReaderDataType.GetDocByDocIDsQuery,DocReaderDataType.GetDocByDocIDsQueryResult);
				else
					return ProcessDocItems();
			}

			// Task blocked failed 
			else
			{
				// A failed block ends the exchange with an error and releases both gateways.
				result = new Result(true,CultureStrings.PrepareTaskForPDTFailed);
				ClearResourses();
				return null;
			}
		}

		/// <summary>
		/// Pattern shared by every reply handler below: each portion is saved; a portion without
		/// EOF is answered with a confirmation so the server sends more, and the EOF portion
		/// triggers the next query. Example: three portions of items produce two confirmations,
		/// then the groups query.
		/// </summary>
		private byte[] ProcessDocItemsByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessAllGrp();
			
			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		private byte[] ProcessAllGrpQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Group indexes are created only after the last portion is saved, before tax
				// groups are requested.
				docGateway.CreateGrpIndexes();
				return ProcessAllTaxGrp();
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		private byte[] ProcessAllTaxGrpQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Tax groups done; barcodes follow.
				return ProcessAllBarc();
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);

		}

		private byte[] ProcessAllBarcQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
				return ProcessDocArt();

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		private byte[] ProcessArtByDocIDQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;
			
			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Article indexes follow the last article portion; units come next.
				docGateway.CreateArtIndexes();
				return ProcessDocUnit();
			}
			
			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);			

		}
		private byte[] ProcessUnitByDocIDQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;
			
			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Units done; packs follow.
				return ProcessDocPack();
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);			
		}
		private byte[] ProcessPackByDocIDQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Pack indexes, then the exbarc query.
				docGateway.CreatePackIndexes();
				return ProcessDocExbarc();
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}
		private byte[] ProcessExbarcByDocIDQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Final step: exbarc indexes are built, the task is marked received, a success
				// Result is stored and the gateways are disposed. Null tells the caller nothing
				// more is sent.
				docGateway.CreateExbarcIndexes();
				docGateway.SetTaskReceived(parameters.TaskDocID);
				result = new Result(false,"");
				ClearResourses();

				return null;
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		/// <summary>
		/// Task row reply; its EOF starts the item download, so the header chain rejoins the normal
		/// order here.
		/// </summary>
		private byte[] ProcessTaskByIDQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				return ProcessDocItems();
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		/// <summary>
		/// Document row reply for either the task or its parent.
		/// </summary>
		private byte[] ProcessDocByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			DataTable dataTable = TableParser.GetTable(packet);

			// We expect exactly one row
			if(dataTable.Rows.Count!=1)
				throw new MPException("Invalid docTable rows count");

			// A row count other than one has already thrown above, so exactly one row is saved.
			tableGateway.SaveData(dataTable);

			// The parent id is taken only from the task document's row, so the parent's own parent
			// never extends the chain.
			if(!isParentDocIDQueryResult)
			{
				object parentDocValue = dataTable.Rows[0][SyncConst.LocalDoc.ParentDocID];
				if(parentDocValue!=null && !(parentDocValue is DBNull))
					parentDocID = Convert.ToInt32(parentDocValue);
			}

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// After the document row, its header is requested for the same document id.
				return ProcessDocHeader(DocReaderDataType.GetDocHeaderByDocIDsQuery,DocReaderDataType.GetDocHeaderByDocIDsQueryResult);
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		/// <summary>
		/// Header reply. At EOF the chain goes to the task row if it is already in parent mode or
		/// if there is no parent. Otherwise it switches to parent mode and repeats the document and
		/// header queries for the parent. Example: task 10 with parent 7 gives doc 10, header 10,
		/// doc 7, header 7, then the task row.
		/// </summary>
		private byte[] ProcessDocHeaderByDocIDsQueryResult(byte[] packet)
		{
			if(!CheckQueryResultType(packet))
				return null;

			// Write data to db
			tableGateway.SaveData(TableParser.GetTable(packet));

			// EOF - the last portion packet
			if(DataCommonPackParser.GetIsEof(packet).Value)
			{
				// Weare in the task docHeader mode
				if(isParentDocIDQueryResult)
					return ProcessTaskByID();

				// Weare in the parent docHeader mode
				if(!isParentDocIDQueryResult && !parentDocID.HasValue)
					return ProcessTaskByID();

				// Parent docHeader exists
				isParentDocIDQueryResult = true;
				// isParentDocIDQueryResult must be set before this call so ProcessDocHeader uses
				// parentDocID.
				return ProcessDocHeader(DocReaderDataType.GetDocByDocIDsQuery,DocReaderDataType.GetDocByDocIDsQueryResult);
			}

			// Not last portion packet - send confirmation
			return OperHelper.CreateConfirmPacket(operationType,packet);
		}

		#endregion

		#region Pack Create Methods

		/// <summary>
		/// Builds a single-portion packet (EOF true, number 0) whose one row carries user, task
		/// document, server system id and this machine's name.
		/// </summary>
		private byte[] CreatePrepareTaskForPDTPacket(DocReaderDataType docReaderDataType)
		{
			ForCode.PacketEncoding packetEncoding = new ForCode.PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(packetEncoding);

			ForCode.DataType           dataType     = new ForCode.DataType((int)docReaderDataType);
			ForCode.PacketIsEof        isEof        = new ForCode.PacketIsEof(true);
			ForCode.PacketCurNumber	   curNumber    = new ForCode.PacketCurNumber(0);

			DataTable   packTable      = new DataTable("");
			packTable.Columns.Add(SyncConst.SAUser.SAUserID   ,typeof(int));
			packTable.Columns.Add(SyncConst.LocalDoc.DocID    ,typeof(int));
			packTable.Columns.Add(SyncConst.MDSCfg.SystemIDAlias,typeof(int));
			DataColumn blStationCol = new DataColumn(SyncConst.LocalDoc.BlockStation,typeof(string));
			// The column's MaxLength makes the DataTable reject a longer machine name when the row
			// value is set.
			blStationCol.MaxLength = SyncConst.LocalDoc.BlockStationMaxLength;
			packTable.Columns.Add(blStationCol);

			DataRow packRow = packTable.NewRow();
			packRow[SyncConst.SAUser.SAUserID]    = parameters.UserID;
			packRow[SyncConst.LocalDoc.DocID]     = parameters.TaskDocID;
			packRow[SyncConst.LocalDoc.BlockStation] = parameters.MashineName;
			packRow[SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			packTable.Rows.Add(packRow);

			return tableParser.CreatePacket(	operationType,
                                                dataType,
                                                curNumber,
                                                isEof,
                                                packTable);
		}

		/// <summary>
		/// Same single-portion layout, carrying only the task's document id and server system id.
		/// </summary>
		private byte[] CreateGetTaskByIDPacket(DocReaderDataType docReaderDataType)
		{
			ForCode.PacketEncoding packetEncoding = new ForCode.PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(packetEncoding);

			ForCode.DataType           dataType     = new ForCode.DataType((int)docReaderDataType);
			ForCode.PacketIsEof        isEof        = new ForCode.PacketIsEof(true);
			ForCode.PacketCurNumber	   curNumber    = new ForCode.PacketCurNumber(0);

			DataTable   packTable      = new DataTable("");
			packTable.Columns.Add(SyncConst.Task.DocID               ,typeof(int));
			packTable.Columns.Add(SyncConst.MDSCfg.SystemIDAlias,typeof(int));

			DataRow packRow = packTable.NewRow();
			packRow[SyncConst.Task.DocID]            = parameters.TaskDocID;
			packRow[SyncConst.MDSCfg.SystemIDAlias]    = parameters.ServerSystemID;
			packTable.Rows.Add(packRow);

			return tableParser.CreatePacket(	operationType,
                                                dataType,
                                                curNumber,
                                                isEof,
                                                packTable);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Compares the packet's type with curRespondType. A mismatch is logged and stored as an
		/// error result, and false makes the caller return null, ending the exchange.
		/// </summary>
		private bool CheckQueryResultType(byte[] packet)
		{
			DocReaderDataType curCheckQueryResultType = (DocReaderDataType)
				DataCommonPackParser.GetDataType(packet).Value;

			if(curCheckQueryResultType!=curRespondType)
			{
				string msg = string.Format(CultureStrings.InvalidStateQueryResultFull,curCheckQueryResultType.ToString());
				Log.Write(msg,MessageType.Error);
				result = new Result(true,msg);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Single-row, single-column packet that carries only the given document id.
		/// </summary>
		private byte[] CreateDocPacket(DocReaderDataType docReaderDataType,int docID)
		{
			ForCode.PacketEncoding packetEncoding = new ForCode.PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(packetEncoding);
			
			ForCode.DataType           dataType     = new ForCode.DataType((int)docReaderDataType);
			ForCode.PacketIsEof        isEof        = new ForCode.PacketIsEof(true);
			ForCode.PacketCurNumber	   curNumber    = new ForCode.PacketCurNumber(0);

			DataTable   packTable      = new DataTable("");
			DataColumn  docIDColumn    = new DataColumn(SyncConst.LocalDoc.DocID,typeof(int));
			packTable.Columns.Add(docIDColumn);

			DataRow packRow = packTable.NewRow();
			packRow[SyncConst.LocalDoc.DocID] = docID;
			packTable.Rows.Add(packRow);

			return tableParser.CreatePacket(	operationType,
                                                dataType,
                                                curNumber,
                                                isEof,
                                                packTable);
		}
		
		private byte[] CreateFullTablePacket(DocReaderDataType docReaderDataType)
		{
			ForCode.PacketEncoding packetEncoding = new ForCode.PacketEncoding(parameters.Encoding);
			TableParser tableParser = new TableParser(packetEncoding);

			ForCode.DataType           dataType     = new ForCode.DataType((int)docReaderDataType);
			ForCode.PacketIsEof        isEof        = new ForCode.PacketIsEof(true);
			ForCode.PacketCurNumber	   curNumber    = new ForCode.PacketCurNumber(0);

			// The table has no columns and no rows; only the data type tells the server which full
			// table to return.
			DataTable   packTable      = new DataTable("");

			return tableParser.CreatePacket(	operationType,
                                                dataType,
                                                curNumber,
                                                isEof,
                                                packTable);
		}

		/// <summary>
		/// The null checks guard only against null fields; calling this twice disposes the gateways
		/// twice.
		/// </summary>
		private void ClearResourses()
		{
			if(tableGateway!=null)
				tableGateway.Dispose();
			if(docGateway!=null)
				docGateway.Dispose();
		}
		#endregion
	}
}
