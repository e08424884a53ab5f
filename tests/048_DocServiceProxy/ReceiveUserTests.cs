using System.Data;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.Proxy;
using QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Tests.Documents;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.DocServiceProxy
{
	/// <summary>The first packet of the logon operation, read back by the binary parser (075).</summary>
	public class ReceiveUserTests
	{
		const int encoding = 1251;

		[Fact]
		public void ReceiveUserRequestCarriesThePasswordQuery()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), FirstRequest, LocalDatabase.SchemaPath());
			Assert.Equal((int)PacketOperEnum.ReceiveUser + "|3|SAUSERPASSWORD=777", result);
		}

		static void FirstRequest()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			BusinessLogicClient logic = new BusinessLogicClient(PacketOperEnum.ReceiveUser, new OperReceiveUser.Parameters("777", encoding));
			byte[] packet = logic.Process(null);
			DataTable request = TableParser.GetTable(packet);
			FreshStart.Result = DataCommonPackParser.GetOperationType(packet).Value + "|" + DataCommonPackParser.GetDataType(packet).Value
				+ "|" + request.Columns[0].ColumnName + "=" + request.Rows[0][0];
			logic.SyncDispose();
		}
	}
}
