using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	/// <summary>
	/// Receives the user with the given password from the server, then his profile and its
	/// privileges, and saves them into the local database. A user the server does not know comes
	/// back as an Error reply whose message is the result.
	/// </summary>
	[ClientOperation(PacketOperEnum.ReceiveUser)]
	public sealed class OperReceiveUser : BusinessLogicClientOperation
	{
		public class Parameters
		{
			private string psw;
			private int encoding;

			public Parameters(string psw, int encoding)
			{
				this.psw = psw;
				this.encoding = encoding;
			}

			public string Password { get { return psw; } }
			public int Encoding { get { return encoding; } }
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

			public bool IsError { get { return isError; } }
			public string Message { get { return msg; } }
		}

		private Parameters parameters;
		private Result result;
		private DocReaderDataType curRespondType;
		private OperationType operationType = new OperationType((int)PacketOperEnum.ReceiveUser);
		private TableGateway tableGateway = new TableGateway();

		public override byte[] Process(byte[] packet)
		{
			lock (Guard)
			{
				CheckSyncDisposed();

				if (packet == null)
					return CreateQueryPacket(DocReaderDataType.GetSAUserByUserPswQuery, DocReaderDataType.GetSAUserByUserPswQueryResult);

				DocReaderDataType dataType = (DocReaderDataType)DataCommonPackParser.GetDataType(packet).Value;
				if (dataType == DocReaderDataType.Error)
				{
					result = new Result(true, MessageDataPackParser.GetMessage(packet));
					Log.Write(result.Message, Log.MessageType.Error);
					return null;
				}
				if (dataType != curRespondType)
				{
					string msg = string.Format(CultureStrings.InvalidStateQueryResultFull, dataType.ToString());
					Log.Write(msg, Log.MessageType.Error);
					result = new Result(true, msg);
					return null;
				}

				tableGateway.SaveData(TableParser.GetTable(packet));

				// Not the last portion of the reply - confirm it and wait for the next one
				if (!DataCommonPackParser.GetIsEof(packet).Value)
					return OperHelper.CreateConfirmPacket(operationType, packet);

				if (dataType == DocReaderDataType.GetSAUserByUserPswQueryResult)
					return CreateQueryPacket(DocReaderDataType.GetSAUserProfileByUserPswQuery, DocReaderDataType.GetSAUserProfileByUserPswQueryResult);
				if (dataType == DocReaderDataType.GetSAUserProfileByUserPswQueryResult)
					return CreateQueryPacket(DocReaderDataType.GetSAUserPvgByUserPswQuery, DocReaderDataType.GetSAUserPvgByUserPswQueryResult);

				result = new Result(false, "");
				tableGateway.Dispose();
				return null;
			}
		}

		public override object GetResult()
		{
			return result;
		}

		public override object Params
		{
			get { return parameters; }
			set { parameters = (Parameters)value; }
		}

		public override void SyncDispose()
		{
			lock (Guard)
			{
				if (IsSyncDisposed)
					return;
				tableGateway.Dispose();
				base.SyncDispose();
			}
		}

		/// <summary>
		/// One row with the password; the server finds the user, his profile or its privileges by it.
		/// </summary>
		private byte[] CreateQueryPacket(DocReaderDataType queryType, DocReaderDataType resultType)
		{
			curRespondType = resultType;
			TableParser tableParser = new TableParser(new PacketEncoding(parameters.Encoding));

			DataTable table = new DataTable(SyncConst.SAUser.TableName);
			DataColumn column = new DataColumn(SyncConst.SAUser.SAUserPassword, typeof(string));
			column.MaxLength = Math.Max(1, parameters.Password.Length);
			table.Columns.Add(column);
			table.Rows.Add(parameters.Password);

			return tableParser.CreatePacket(operationType, new DataType((int)queryType), new PacketCurNumber(0), new PacketIsEof(true), table);
		}
	}
}
