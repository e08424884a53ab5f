/*
 * Runs one client-side exchange that asks a document service to create an invoice from a delivery
 * order and then reads back the new invoice ID. The caller sets Params, calls Process with null to
 * get the request packet, and then passes each reply packet to Process. An error reply or a
 * successful result ends the exchange by returning null, and GetResult then holds the outcome.
 * Guard serializes Process against SyncDispose. The shared docGateway is disposed once a result
 * arrives and again on SyncDispose.
 */
namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	using System;
	using System.Data;
	using QuaneRen.Globals;
	using QuaneRen.MP2003.MobileDataServer.Service.Documents;
	using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
	using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
	using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
	using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
	using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

	[ClientOperation(PacketOperEnum.OperCreateInvoiceByDeliveryOrder)]
	public class OperCreateInvoiceByDeliveryOrder : BusinessLogicClientOperation
	{
		#region Helper nested classes: Parameters, Result
		/// <summary>
		/// Holds the caller's inputs, fixed at construction; Process reads them when it builds the
		/// request packet.
		/// </summary>
		public class Parameters 
		{
			private int serverSystemID;
			private int deliveryOrderID;
			private int userID;
			private int encoding;
			private string mashineName;

			public Parameters (int userID, int deliveryOrderID, int serverSystemID, int encoding, string mashineName)
			{
				this.userID = userID;
				this.deliveryOrderID = deliveryOrderID;
				this.serverSystemID = serverSystemID;
				this.encoding = encoding;
				this.mashineName = mashineName;
			}

			public int DeliveryOrderID { get { return deliveryOrderID; } }
			public int UserID { get { return userID; } }
			public int ServerSystemID { get { return serverSystemID; } }
			public string MashineName { get { return mashineName; } }
			public int Encoding { get { return encoding; } }		
		}

		/// <summary>
		/// Outcome exposed through GetResult; it stays null until a reply packet has been handled.
		/// </summary>
		public class Result 
		{
	
			private bool isError;
			private string msg;
			/// <summary>
			/// Stays null for error results and is set only by the three-argument constructor used
			/// on success.
			/// </summary>
			private int? invoiceID = null;

			public Result (bool isError, string msg) 
			{
				this.isError = isError;
				this.msg = msg;
			}

			public Result (bool isError, string msg, int invoiceID) : this (isError, msg)
			{
				this.invoiceID = invoiceID;
			}

	
			public bool IsError { get { return isError; } }
			public string Message { get { return msg; } }
			public int? InvoiceID { get { return invoiceID; } }			
		}
		#endregion

		/// <summary>
		/// The reply data type that CheckQueryResultType accepts; ProcessCreateInvoiceQuery sets it
		/// again before sending the request.
		/// </summary>
		private DocReaderDataType curRespondType = DocReaderDataType.CreateInvoiceQueryResult;
		private OperationType operationType = new OperationType (2);
		private Parameters parameters;
		private Result result;
		private DocumentGateway docGateway = new DocumentGateway();
	
		public OperCreateInvoiceByDeliveryOrder()
		{
	
		}

		public override byte[] Process(byte[] packet)
		{
			// Holding Guard for the whole call keeps SyncDispose from releasing the gateway while
			// a packet is being handled.
			lock (Guard)
			{
				CheckSyncDisposed();

				// первый вызов создание запроса
				if (packet == null) 
					return ProcessCreateInvoiceQuery ();
				else
				{
					// The data type comes from the packet's common header; the rest of the packet
					// is parsed according to it.
					DocReaderDataType dataType = (DocReaderDataType) ((Field32)DataCommonPackParser.GetDataType (packet)).Value;

					if (dataType == DocReaderDataType.Error)
					{
						// An error reply ends the exchange: null tells the caller there is nothing
						// more to send, and the message is kept for GetResult.
						result = new Result (true, MessageDataPackParser.GetMessage (packet));
						Log.Write (MessageDataPackParser.GetMessage (packet), Log.MessageType.Error);
						return null;
					}

					if (dataType == DocReaderDataType.CreateInvoiceQueryResult) 
						return ProcessCreateInvoiceQueryResult (packet);
					else
					{
						// The error result is stored before the throw, so GetResult still reports
						// the failure after the exception propagates.
						string msg = string.Format (CultureStrings.OperationNotSupported, dataType.ToString ());
						result = new Result (true, msg);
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
				ClearResourses ();

				base.SyncDispose ();
			}
		}

		public override object Params 
		{
			set 
			{
				parameters = (Parameters) value;
			}
			get { return parameters; }
		}

		private byte [] ProcessCreateInvoiceQuery()
		{
			this.curRespondType = DocReaderDataType.CreateInvoiceQueryResult;

			return this.CreateInvoiceQueryPacket (DocReaderDataType.CreateInvoiceByDeliveryOrderQuery);
		}

		private byte [] ProcessCreateInvoiceQueryResult (byte[] packet)
		{
			if (!CheckQueryResultType (packet))
				return null;

			// Only the first row is read: an empty reply table throws on Rows[0], and a DBNull
			// DocID makes Convert.ToInt32 throw.
			DataTable dt = OperHelper.GetQueryData (packet);
			
			int retInvoiceID = System.Convert.ToInt32 (dt.Rows [0][SyncConst.LocalDoc.DocID]);
			this.result = new Result (false,"", retInvoiceID);

			// The exchange is complete, so the gateway is released here rather than waiting for
			// SyncDispose.
			ClearResourses ();

			return null;
		}
		
		/// <summary>
		/// Creates the create invoice query packet.
		/// </summary>
		private byte [] CreateInvoiceQueryPacket(DocReaderDataType docReaderDataType)
		{
			// The encoding code from Parameters selects how the table's data is encoded in the
			// packet.
			PacketEncoding enc = new PacketEncoding(parameters.Encoding);
			TableParser fp = new TableParser (enc);
			
			// create data type
			DataType dt = new DataType ((int) docReaderDataType);
			// create data eof
			PacketIsEof eof = new PacketIsEof (true);
			// cur packet number
			PacketCurNumber n = new PacketCurNumber (0);
			// data
			DataTable table;

			// The request is a single-row table of user, delivery order ID (under the DocID
			// column) and server system ID, sent as packet 0 with the eof flag set.
			table = new DataTable ("");
			table.Columns.Add (SyncConst.SAUser.SAUserID, typeof (int));
			table.Columns.Add (SyncConst.LocalDoc.DocID, typeof (int));
			table.Columns.Add (SyncConst.MDSCfg.SystemIDAlias, typeof (int));

			DataRow row;
			row = table.NewRow ();
			row [SyncConst.SAUser.SAUserID] = parameters.UserID;
			row [SyncConst.LocalDoc.DocID] = parameters.DeliveryOrderID;
			row [SyncConst.MDSCfg.SystemIDAlias] = parameters.ServerSystemID;
			table.Rows.Add (row);

			return fp.CreatePacket (this.operationType, dt, n, eof, table);  
		}

		private bool CheckQueryResultType (byte[] packet)
		{
			// получение типа данных пакета
			DocReaderDataType retDataType = (DocReaderDataType) ((Field32)DataCommonPackParser.GetDataType (packet)).Value;
			// A reply whose data type differs from the expected one is logged and turned into an
			// error result; returning false makes the caller return null and end the exchange.
			if (retDataType != curRespondType) 
			{
				string msg = string.Format (CultureStrings.InvalidStateQueryResultFull, retDataType.ToString ());
				Log.Write (msg, Log.MessageType.Error);
				result = new Result (true, msg);
				return false;
			} 
			return true;
		}

		private void ClearResourses()
		{
			// Can run twice, from ProcessCreateInvoiceQueryResult and from SyncDispose.
			if (docGateway != null)
				docGateway.Dispose ();
		}
	}
}
