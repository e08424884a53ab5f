using System;
using System.Collections;
using System.IO;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskGUI;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

namespace QuaneRen.MP2003.Wrappers.Example
{
	/// <summary>
	/// Пример программы над обёртками кассы (104), как их вызывают сервисы киоска и web-кассы:
	/// открытие дня и смены, продажа по коду и штрихкоду с оплатой наличными, X-отчёт и закрытие
	/// дня, аннулирование чека, внесение и выплата, чеки со скидками (112); меню пользовательских отчётов принтера
	/// (плагин IPrinterUserReports, 099), как его открывает интерфейс кассы. Печать - принтер профиля (эмулятор 056),
	/// данные - база кассы Firebird.
	/// CashDeskExample.exe задание(1|2|3|4|5) путь_к_базе [сервер]; логин и пароль - ISC_USER/ISC_PASSWORD.
	/// </summary>
	public static class Program
	{
		public const int CashProfileId = 1;
		public const string CashierPassword = "1111";

		public static int Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.WriteLine("CashDeskExample 1|2|3|4|5 database [server]");
				return 2;
			}
			try
			{
				Hashtable dbParam = DbParam(args[1], args.Length > 2 ? args[2] : "localhost");
				CashDeskDomainService domain = Start(dbParam);
				switch (args[0])
				{
					case "1":
						Money paid = Sale(domain, dbParam, "1001", "4600000000028");
						Console.WriteLine("Receipt paid in cash: {0}", paid);
						SimpleReceipt unknown = NewReceipt(domain, dbParam);
						unknown.Open();
						if (!unknown.AddReceiptItem("2999999999999"))
						{
							Console.WriteLine("Barcode 2999999999999 refused: {0}", unknown.LastMessage);
						}
						unknown.CancelReceipt();
						break;
					case "2":
						domain.PrintReport(ReportType.XReport);
						Console.WriteLine("X report printed");
						domain.CloseSession();
						domain.CloseWorkDay();
						Console.WriteLine("Working day closed: {0}", !domain.IsWorkDayOpen);
						break;
					case "4":
						Money discounted = Sale(domain, dbParam, "1003");
						Console.WriteLine("Receipt with the offer's discount paid: {0}", discounted);
						Money withCard = Sale(domain, dbParam, "1003", "1001", "7770000000001");
						Console.WriteLine("Receipt with the discount card paid: {0}", withCard);
						SimpleReceipt unknownCard = NewReceipt(domain, dbParam);
						unknownCard.Open();
						if (!unknownCard.AddDiscountCard("7779999999999"))
						{
							Console.WriteLine("Card 7779999999999 refused: {0}", unknownCard.LastMessage);
						}
						unknownCard.CancelReceipt();
						break;
					case "3":
						SimpleReceipt cancelled = NewReceipt(domain, dbParam);
						cancelled.Open();
						cancelled.AddReceiptItem("1001");
						Console.WriteLine("Receipt cancelled: {0}", cancelled.CancelReceipt());
						domain.CashIO(new Money(50000), true, new TxtBinInfo(0, TxtBinCls.CashIO, 0, ""));
						domain.CashIO(new Money(20000), false, new TxtBinInfo(0, TxtBinCls.CashIO, 0, ""));
						Console.WriteLine("Cash in 500.00, cash out 200.00");
						break;
					case "5":
						ShowPrinterUserReports(domain);
						break;
				}
				DeviceManager.GetUniqueInstance().Exit();
				return 0;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex);
				return 1;
			}
		}

		public static Hashtable DbParam(string dbName, string server)
		{
			Hashtable dbParam = new Hashtable();
			dbParam[DBConst.dbType] = DBType.dbFirebird.ToString();
			dbParam[DBConst.srvLocation] = server;
			dbParam[DBConst.dbName] = dbName;
			dbParam[DBConst.login] = Environment.GetEnvironmentVariable("ISC_USER") ?? "SYSDBA";
			dbParam[DBConst.psw] = Environment.GetEnvironmentVariable("ISC_PASSWORD") ?? "";
			return dbParam;
		}

		public static ICashDeskRemoteControlService[] RemoteControls = new ICashDeskRemoteControlService[0];

		/// <summary>
		/// Старт хоста: файл настроек программы (CashDeskExample.xml, если есть), база, профиль кассы, устройства профиля, вход кассира, открытие дня и смены.
		/// </summary>
		public static CashDeskDomainService Start(Hashtable dbParam)
		{
			if (!FileSettings.IsInitialized)
			{
				FileSettings.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CashDeskExample.xml"));
			}
			DataHolder.GetUniqueInstance().Connect(dbParam);
			CashProfile.GetUniqueInstance().LoadSettings(DataHolder.GetUniqueInstance().LocalDB, CashProfileId);
			CashDeskDomainService domain = CashDeskDomainService.GetUniqueInstance();
			DeviceManager devices = DeviceManager.GetUniqueInstance();
			devices.DomainCommon = domain;
			devices.Init();
			domain.CashierLogin(CashierPassword);
			if (!domain.IsWorkDayOpen)
			{
				domain.OpenWorkDay();
			}
			if (!domain.IsSessionOpen)
			{
				domain.OpenSession();
			}
			// центр сообщений кассы (017) с клиентами сообщений (069), найденными в библиотеках программы;
			// нижняя строка сообщений - в консоль
			MessageCenter.GetUniqueInstance().Start();
			domain.BottomLineMessages.MessageRecived += delegate(object sender, MessageRecivedEventArgs e)
			{
				Console.WriteLine("Bottom line: {0}", e.Message);
				((IShowMessage)sender).MessageComplete();
			};
			if (CashProfile.GetUniqueInstance().Parameters[CashPvg.RunRemoteControl])
			{
				// служба удалённого управления (016), найденная в библиотеках программы, на порту профиля
				RemoteControls = FactoryBase.LoadByInterface<ICashDeskRemoteControlService>();
				foreach (ICashDeskRemoteControlService remoteControl in RemoteControls)
				{
					remoteControl.Start(CashProfile.GetUniqueInstance().Parameters.RemoteControlLocalPort, domain);
				}
			}
			return domain;
		}

		/// <summary>
		/// Меню пользовательских отчётов принтера: интерфейс кассы отвечает на действия домена
		/// IsUserPrinterReportLoaded и ShowUserPrinterReport плагином IPrinterUserReports из
		/// библиотек рядом с программой; форма открыта, пока кассир её не закроет.
		/// </summary>
		public static void ShowPrinterUserReports(CashDeskDomainService domain)
		{
			IPrinterUserReports[] plugins = FactoryBase.LoadByInterface<IPrinterUserReports>();
			IPrinterUserReports reports = plugins.Length > 0 ? plugins[0] : null;
			domain.RunAction += delegate(object sender, RunActionEventArgs e)
			{
				if (e.Action == DomainActions.IsUserPrinterReportLoaded)
				{
					e.Result = new object[] { reports != null };
				}
				else if (e.Action == DomainActions.ShowUserPrinterReport && reports != null)
				{
					reports.GetForm().ChildShow(null);
				}
			};
			Console.WriteLine("Printer user reports loaded: {0}", domain.IsUserPrinterReportLoaded);
			domain.ShowUserPrinterReport();
		}

		public static SimpleReceipt NewReceipt(CashDeskDomainService domain, Hashtable dbParam)
		{
			SessionInfo session = domain.SessionInfo;
			return new SimpleReceipt(session.SessId, session.SareaId, session.SystemId, session.CashierId,
				domain.CurrentCashierName, session.WorkDayId, dbParam, SystemType.stCashdesk, CashProfileId);
		}

		/// <summary>
		/// Чек с товарами по кодам (код товара или штрихкод), оплата наличными всей суммы; ждёт,
		/// пока принтер напечатает и закроет чек. Возвращает сумму чека.
		/// </summary>
		public static Money Sale(CashDeskDomainService domain, Hashtable dbParam, params string[] codes)
		{
			SimpleReceipt receipt = NewReceipt(domain, dbParam);
			if (!receipt.Open())
			{
				throw new InvalidOperationException(receipt.LastMessage);
			}
			foreach (string code in codes)
			{
				if (!receipt.AddReceiptItem(code))
				{
					throw new InvalidOperationException(code + ": " + receipt.LastMessage);
				}
			}
			Money sum = receipt.ReceiptSum;
			receipt.Payment(sum);
			for (int i = 0; i < 300 && receipt.IsOpen; i++)
			{
				Thread.Sleep(100);
			}
			if (receipt.IsOpen)
			{
				throw new InvalidOperationException(receipt.LastMessage);
			}
			return sum;
		}
	}
}
