using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using QuaneRen.CashDesk.WebService.Environment;
using QuaneRen.CashDesk.WebService.Environment.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Tests.EventCenterClients;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Example = QuaneRen.MP2003.Wrappers.Example.Program;
using Xunit;

namespace QuaneRen.Tests.RemoteControl
{
	public class RemoteControlTests
	{
		[Fact]
		public void StateCallOnLocalhostIsAnsweredByTheCashDesk()
		{
			Assert.Equal("CashDeskRemoteState  started", RunWithRemoteControl("remotecontrol", StateJob));
		}

		[Fact]
		public void CurrentReceiptRequestAnswersTheReceiptOpenedThroughTheWrappers()
		{
			Assert.Equal("open 125.00: Bread Kefir", RunWithRemoteControl("remotereceipt", CurrentReceiptJob));
		}

		private static string RunWithRemoteControl(string name, CrossAppDomainDelegate job)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string path = FirebirdTestDb.Create(name, "programs/CashDeskExample/CashDeskExample.sql");
			try
			{
				EventCenterSale.Execute(path, "INSERT INTO CASHPROFILEPVG (CASHPROFILEPVGKEY, CASHPROFILEID, CASHPROFILEPVGVALUE) VALUES (@k, 1, 1)", (int)CashPvg.RunRemoteControl, null);
				EventCenterSale.Execute(path, "INSERT INTO CASHPROFILESPVG (CASHPROFILESPVGKEY, CASHPROFILEID, CASHPROFILESPVGVALUE) VALUES (@k, 1, @v)", (int)CashSPvg.RemouteControlLocalPort, port.ToString());
				return (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, job, new object[] { path, port });
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		private static void StateJob()
		{
			object[] argument = (object[])FreshStart.Argument;
			System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)argument[0]);
			Example.Start(dbParam);
			try
			{
				// a client on this machine asks the state over HTTP; no screen is open, so no form name
				WebClient client = new WebClient();
				byte[] reply = client.UploadData(string.Format("http://127.0.0.1:{0}/?{1}={2}", argument[1],
					EnvironmentConst.RequestIDParamName, (int)WebRequestFunc.GetState), new byte[0]);
				CashDeskRemoteState state = (CashDeskRemoteState)new BinaryFormatter().Deserialize(new MemoryStream(reply));
				FreshStart.Result = state.GetType().Name + " " + state.FormName + " " + (Example.RemoteControls.Length == 1 ? "started" : "");
			}
			finally
			{
				foreach (ICashDeskRemoteControlService remoteControl in Example.RemoteControls)
					remoteControl.Stop();
				DeviceManager.GetUniqueInstance().Exit();
			}
		}

		private static void CurrentReceiptJob()
		{
			object[] argument = (object[])FreshStart.Argument;
			System.Collections.Hashtable dbParam = FirebirdTestDb.Params((string)argument[0]);
			CashDeskDomainService domain = Example.Start(dbParam);
			try
			{
				// a receipt is open through 104 (as the example sells); the remote side asks the current receipt
				SimpleReceipt receipt = Example.NewReceipt(domain, dbParam);
				receipt.Open();
				receipt.AddReceiptItem("1001");
				receipt.AddReceiptItem("4600000000028");
				byte[] reply = new WebClient().UploadData(string.Format("http://127.0.0.1:{0}/?{1}={2}", argument[1],
					EnvironmentConst.RequestIDParamName, (int)WebRequestFunc.GetCurrentReceipt), new byte[0]);
				ReceiptInfo info = (ReceiptInfo)new BinaryFormatter().Deserialize(new MemoryStream(reply));
				string result = (info.IsOpen ? "open " : "closed ") + info.PaymentSum + ":";
				foreach (ReceiptItemInfo item in info.Items)
					result += " " + item.ArticleName;
				FreshStart.Result = result;
				receipt.CancelReceipt();
			}
			finally
			{
				foreach (ICashDeskRemoteControlService remoteControl in Example.RemoteControls)
					remoteControl.Stop();
				DeviceManager.GetUniqueInstance().Exit();
			}
		}
	}
}
