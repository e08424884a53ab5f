using System;
using System.IO;
using System.Reflection;
using System.Text;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.Tests.Firebird;
using QuaneRen.Tests.Globals;
using Xunit;
using Session = QuaneRen.MP2003.ProcessingCashDesk.SessionManagement.Session;

namespace QuaneRen.Tests.ProcessingCashDesk
{
	public class PCashDeskGatewayLoader : IGatewayLoader
	{
		public Assembly[] GatewayAssemblies
		{
			get { return new[] { typeof(SessionManager).Assembly }; }
		}
	}

	/// <summary>
	/// The processing cash desk's libraries (093 gateways through 098's session, 098 device manager
	/// and print manager) on a cash desk database: db/firebird/*.sql with the data of
	/// programs/CashDeskExample (local profile 1 with the 056 fiscal printer emulator as primary
	/// printer, cash profile 1). Each job runs in an AppDomain of its own: FileSettings,
	/// DataBaseService, SessionManager and DeviceManager are singletons of one start.
	/// </summary>
	public class PCashDeskJobsTests
	{
		private static string Run(CrossAppDomainDelegate job)
		{
			string path = FirebirdTestDb.Create("pcashdesk", "programs/CashDeskExample/CashDeskExample.sql",
				"tests/098_ProcessingCashDesk/PCashDeskDevice.sql");
			try
			{
				return (string)FreshStart.Run(AppDomain.CurrentDomain.BaseDirectory, job, path);
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(path));
			}
		}

		/// <summary>The start as the program makes it: settings file, DataBaseService, SessionManager, the admin session.</summary>
		private static Session Start()
		{
			FileSettings.Init(Path.Combine(Path.GetTempPath(), "pcashdesk-" + Guid.NewGuid().ToString("N") + ".xml"));
			FileSettings.SetParameter(Const.FileSetting.dbTypeCashDesk, "FB");
			FileSettings.SetParameter(Const.FileSetting.srvLocationFB, FirebirdTestDb.Server);
			FileSettings.SetParameter(Const.FileSetting.dbNameFB, (string)FreshStart.Argument);
			FileSettings.SetParameter(Const.FileSetting.loginFB, "SYSDBA");
			FileSettings.SetParameter(Const.FileSetting.pswFB, FirebirdTestDb.Password);
			SessionManager.Initialize(new PCashDeskGatewayLoader());
			return SessionManager.Instance.AdminSession;
		}

		private static DocumentForPrint Receipt(int systemNumber)
		{
			DocumentForPrint document = new DocumentForPrint(null);
			document.Type = PrintDocType.Sale;
			document.IsFiscal = true;
			document.CashDeskId = 1;
			document.SystemNumber = systemNumber;
			document.SessId = 1;
			document.SystemId = 1;
			document.SareaId = 1;
			document.CashierId = 1;
			document.PriceLevelId = 1;
			document.ReceiptItems.Add(new ReceiptItem(1001, "Bread", new Money(4500), new Quantity(2), "pc", "",
				new Money(0), new Money(0), TaxGrp.TaxA, false));
			document.ReceiptItems.Add(new ReceiptItem(1002, "Kefir", new Money(8000), new Quantity(1), "pc", "",
				new Money(0), new Money(0), TaxGrp.TaxA, false));
			document.Payments.Add(new PaymentInfo(QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.Cash, new Money(17000)));
			return document;
		}

		[Fact]
		public void ReceiptSavedThroughSalesGatewayIsReadBackWithItsItems()
		{
			Assert.Equal("2  17000 |1  17000 |0 1001 9000 |0 1002 8000 |", Run(ReceiptJob));
		}

		private static void ReceiptJob()
		{
			Session session = Start();
			session.GetGateway<ISalesGateway>().Save(Receipt(7));
			OfflineReceiptDataSet receipt = session.GetGateway<ISalesGateway>().LoadPaymentBySRecNum(7);
			StringBuilder rows = new StringBuilder();
			foreach (OfflineReceiptDataSet.SALESRow row in receipt.SALES.Select("", "SALESNUM"))
				rows.AppendFormat("{0} {1} {2:0} |", row.SALESTAG, row["SALESCODE"], row["SALESSUM"]);
			FreshStart.Result = rows.ToString();
		}

		[Fact]
		public void ReceiptIsPrintedOnTheProfilesEmulatorThroughDeviceManager()
		{
			Assert.Equal("7", Run(PrintJob));
		}

		private static void PrintJob()
		{
			Session session = Start();
			LocalProfile[] profiles = session.GetGateway<ILocalProfileGateway>().LoadProfiles();
			PCashProfile profile = session.GetGateway<IPCashProfileGateway>().Load(1, profiles, 1);
			DeviceManager.GetUniqueInstance().Init(profile);
			// the on-screen keyboard's entry on a profile without a keyboard goes to no device
			DeviceManager.GetUniqueInstance().VirtualKeyboardInput("5");
			DocumentForPrint receipt = Receipt(7);
			DeviceManager.GetUniqueInstance().PrintManager.PrintDocument(receipt);
			FreshStart.Result = receipt.FiscalPrintInfo.FiscalNumber;
		}

		private static DbContextManager SaveClientWithCard(string cardCode)
		{
			DbContextManager contextManager = new DbContextManager(new DbDataProvider(DataBaseService.GetUniqueInstance().DataBaseParameters),
				new DbPrimaryKeyHolder(DataBaseService.GetUniqueInstance().DataBaseParameters));
			Client client = new Client(101, 1, null);
			client.ClientName = "Ann Smith";
			new ClientDbExecutor(contextManager, false).Save(ClientMapper.CreateTable(client, 0));
			new DCardDbExecutor(contextManager, false).Save(DCardMapper.CreateTable(
				new DCard("C101", 101, cardCode, "Ann's card", "", true, false, 0), 0));
			return contextManager;
		}

		[Fact]
		public void ClientSavedWithACardIsFoundByTheCardNumber()
		{
			Assert.Equal("C101 Ann Smith", Run(FindClientJob));
		}

		private static void FindClientJob()
		{
			Session session = Start();
			SaveClientWithCard("2000000000015");
			DCard card = session.GetGateway<IDCardGateway>().LoadByCode("2000000000015");
			FreshStart.Result = card.CardID + " " + session.GetGateway<IClientGateway>().LoadByID(card.ClientID).ClientName;
		}

		[Fact]
		public void ADeviceOfTheProfileIsNotEqualToNoDevice()
		{
			Device printer = new Device(-1, "Printer", QuaneRen.Devices.DeviceType.PRINTER, new QuaneRen.Devices.Port());
			Assert.True(printer != null && null != printer && !printer.Equals((Device)null));
		}

		[Fact]
		public void DeviceParametersOfEveryTypeSavedAreReadBack()
		{
			Device printer = new Device(-1, "Printer", QuaneRen.Devices.DeviceType.PRINTER, new QuaneRen.Devices.Port());
			printer.SaveDeviceParameters(new[] { new Parameter(1, true), new Parameter(2, 9, 0, 99, ""), new Parameter(3, "B", new[] { "A", "B" }, "") });
			Parameter[] read = printer.GetDeviceParameters(new[] { new Parameter(1, false), new Parameter(2, 0, 0, 99, ""), new Parameter(3, "A", new[] { "A", "B" }, "") });
			Assert.Equal("True 9 B", read[0].BoolVal + " " + read[1].IntValue + " " + read[2].StringValue);
		}

		[Fact]
		public void UnknownCardNumberFindsNoCard()
		{
			Assert.Equal("null", Run(UnknownCardJob));
		}

		private static void UnknownCardJob()
		{
			Session session = Start();
			SaveClientWithCard("2000000000015");
			DCard card = session.GetGateway<IDCardGateway>().LoadByCode("2000000000022");
			FreshStart.Result = card == null ? "null" : card.CardID;
		}
	}
}
