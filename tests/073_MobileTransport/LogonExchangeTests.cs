using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.Devices.IO.Device;
using QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice;
using QuaneRen.MP2003.MobileDataServer.Proxy;
using QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Tests.Documents;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.MobileTransport
{
	/// <summary>
	/// The DocManager's logon on the MobileDataServer: the ReceiveUser operation (048) run by a
	/// SessionClient (071) over the TCP client (073) against a loopback peer that answers with
	/// packets built by the project's parsers (075).
	/// </summary>
	public class LogonExchangeTests
	{
		const int encoding = 1251;

		[Fact]
		public void LogonExchangeStoresTheServerUserLocally()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), Logon, new string[] { LocalDatabase.SchemaPath(), "777" });
			Assert.Equal("ok|3,4,5,service|Sidorov", result);
		}

		[Fact]
		public void ServerErrorMessageEndsTheLogonWithItsText()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), Logon, new string[] { LocalDatabase.SchemaPath(), "000" });
			Assert.Equal("error: no such user|3,service|", result);
		}

		static void Logon()
		{
			string[] args = (string[])FreshStart.Argument;
			LocalDatabase.Prepare(args[0]);
			Peer peer = new Peer();
			DeviceClient device = DeviceClientFactory.Instance(new SocketClient.Params("127.0.0.1", peer.Port));
			BusinessLogicClient logic = new BusinessLogicClient(PacketOperEnum.ReceiveUser, new OperReceiveUser.Parameters(args[1], encoding));
			SessionClient session = new SessionClient(device, logic, "5", "PDA-1", 1);
			ManualResetEvent ended = new ManualResetEvent(false);
			string end = "";
			session.EndEvent += delegate(object sender, QuaneRen.Globals.Threads.SafeThread.EndEventArgs e)
			{
				end = e.IsErr ? "session failed: " + e.Exception.Message : "";
				ended.Set();
			};
			session.Start();
			if (!ended.WaitOne(20000, false))
				end = "session did not end";
			peer.Stop();

			OperReceiveUser.Result result = (OperReceiveUser.Result)logic.GetResult();
			string outcome = end.Length > 0 ? end : (result.IsError ? "error: " + result.Message : "ok");
			MPBaseMediator db = new MPBaseMediator();
			db.Open(null, false, false);
			DataTable users = db.GetDir("SAUSER", 0, "SAUSERID=3", "");
			db.Close();
			FreshStart.Result = outcome + "|" + peer.Received + "|" + (users.Rows.Count > 0 ? users.Rows[0]["SAUSERNAME"] : "");
		}


		/// <summary>
		/// A loopback stand-in for the server end: reads the terminal's packets and answers the
		/// three logon queries, the server's error for an unknown password, and the end of the
		/// session.
		/// </summary>
		class Peer
		{
			private TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private Thread thread;
			public string Received = "";

			public Peer()
			{
				listener.Start();
				thread = new Thread(Serve);
				thread.IsBackground = true;
				thread.Start();
			}

			public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

			public void Stop()
			{
				thread.Join(5000);
				listener.Stop();
			}

			private void Serve()
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					while (true)
					{
						byte[] packet = Read(stream);
						byte[] answer;
						PacketTypeEnum type = CommonPacketParser.GetPacketType(packet).Value;
						if (type == PacketTypeEnum.Service)
						{
							Received += (Received.Length > 0 ? "," : "") + "service";
							answer = SrvPackParser.CreatePacket(CommonPacketParser.GetPacketPDTID(packet),
								CommonPacketParser.GetPacketStationID(packet), CommonPacketParser.GetPacketContextID(packet),
								CommonPacketParser.GetPacketID(packet), new ServiceCode(ServiceCodeEnum.CliReadyStatus));
							stream.Write(answer, 0, answer.Length);
							return;
						}
						int dataType = DataCommonPackParser.GetDataType(packet).Value;
						Received += (Received.Length > 0 ? "," : "") + dataType;
						answer = Answer(DataCommonPackParser.GetOperationType(packet).Value, dataType, TableParser.GetTable(packet));
						CommonPacketParser.Fill(answer, CommonPacketParser.GetPacketPDTID(packet),
							CommonPacketParser.GetPacketStationID(packet), CommonPacketParser.GetPacketContextID(packet),
							CommonPacketParser.GetPacketID(packet), new PacketType(PacketTypeEnum.Answer));
						stream.Write(answer, 0, answer.Length);
					}
				}
			}

			private static byte[] Answer(int operation, int dataType, DataTable request)
			{
				if ((string)request.Rows[0]["SAUSERPASSWORD"] != "777")
					return MessageDataPackParser.CreatePacket("no such user", operation, 0, encoding);
				DataTable table;
				if (dataType == 3)
				{
					table = Table("SAUSER", "SAUSERID", "SAUSERPROFILEID", "SAUSERPASSWORD", "SAUSERNAME", "SAUSERDISABLED", "USERSAREACONTROL", "DELFLAG", "UPDATENUM");
					table.Rows.Add(new object[] { 3, 1, "777", "Sidorov", 0, 0, 0, 0 });
				}
				else if (dataType == 4)
					table = Table("SAUSERPROFILE", "SAUSERPROFILEID", "SAUSERPROFILENAME", "DELFLAG", "UPDATENUM");
				else
					table = Table("SAUSERPVG", "SAUSERPVGKEY", "SAUSERPROFILEID", "SAUSERPVGVALUE", "DELFLAG", "UPDATENUM");
				return new TableParser(new PacketEncoding(encoding)).CreatePacket(new OperationType(operation),
					new DataType(dataType + 47), new PacketCurNumber(0), new PacketIsEof(true), table);
			}

			/// <summary>
			/// Text columns are the ones whose name ends in NAME or PASSWORD; the rest are numbers.
			/// </summary>
			private static DataTable Table(string name, params string[] columns)
			{
				DataTable table = new DataTable(name);
				foreach (string column in columns)
				{
					bool text = column.EndsWith("NAME") || column.EndsWith("PASSWORD");
					table.Columns.Add(column, text ? typeof(string) : typeof(int)).MaxLength = text ? 50 : -1;
				}
				return table;
			}

			private static byte[] Read(NetworkStream stream)
			{
				byte[] head = new byte[CommonPacketParser.PacketLenSize()];
				ReadAll(stream, head, 0, head.Length);
				int length = CommonPacketParser.GetPacketLength(head).Value;
				byte[] packet = new byte[length];
				head.CopyTo(packet, 0);
				ReadAll(stream, packet, head.Length, length - head.Length);
				return packet;
			}

			private static void ReadAll(NetworkStream stream, byte[] buffer, int offset, int count)
			{
				while (count > 0)
				{
					int read = stream.Read(buffer, offset, count);
					if (read <= 0)
						throw new System.IO.EndOfStreamException();
					offset += read;
					count -= read;
				}
			}
		}
	}
}
