using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	/// <summary>
	/// Logon on the server: the user with the password, its profile and the profile's privileges
	/// are received one query after another and written into the local database.
	/// </summary>
	[ClientOperation(PacketOperEnum.ReceiveUser)]
	public sealed class OperReceiveUser : BusinessLogicClientOperation
	{
		public class Parameters
		{
			private string password;
			private int encoding;

			public Parameters(string password, int encoding)
			{
				this.password = password;
				this.encoding = encoding;
			}

			public string Password
			{
				get { return password; }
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
				get { return msg; }
			}
		}

		private const int passwordLength = 50;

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
				if (dataType == DocReaderDataType.ErrorMessage)
				{
					string message = MessageDataPackParser.GetMessage(packet);
					Log.Write(message, Log.MessageType.Error);
					return Finish(new Result(true, message));
				}
				if (dataType != curRespondType)
				{
					string msg = String.Format(CultureStrings.InvalidStateQueryResultFull, dataType.ToString());
					Log.Write(msg, Log.MessageType.Error);
					return Finish(new Result(true, msg));
				}

				tableGateway.SaveData(TableParser.GetTable(packet));
				if (!DataCommonPackParser.GetIsEof(packet).Value)
					return OperHelper.CreateConfirmPacket(operationType, packet);

				switch (dataType)
				{
					case DocReaderDataType.GetSAUserByUserPswQueryResult:
						return CreateQueryPacket(DocReaderDataType.GetSAUserProfileByUserPswQuery, DocReaderDataType.GetSAUserProfileByUserPswQueryResult);
					case DocReaderDataType.GetSAUserProfileByUserPswQueryResult:
						return CreateQueryPacket(DocReaderDataType.GetSAUserPvgByUserPswQuery, DocReaderDataType.GetSAUserPvgByUserPswQueryResult);
					default:
						return Finish(new Result(false, ""));
				}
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
				tableGateway.Dispose();
				base.SyncDispose();
			}
		}

		/// <summary>
		/// The request carries the password in one SAUSERPASSWORD row; the packet keeps strings at
		/// a fixed length, that of the SAUSER column.
		/// </summary>
		private byte[] CreateQueryPacket(DocReaderDataType query, DocReaderDataType respondType)
		{
			curRespondType = respondType;
			DataTable criteria = new DataTable();
			criteria.Columns.Add(SyncConst.SAUser.SAUserPassword, typeof(string)).MaxLength = passwordLength;
			criteria.Rows.Add(new object[] { parameters.Password });
			return new TableParser(new PacketEncoding(parameters.Encoding)).CreatePacket(operationType,
				new DataType((int)query), new PacketCurNumber(0), new PacketIsEof(true), criteria);
		}

		private byte[] Finish(Result result)
		{
			this.result = result;
			tableGateway.Dispose();
			return null;
		}
	}
}
