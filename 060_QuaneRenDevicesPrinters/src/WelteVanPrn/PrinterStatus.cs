using System;
using System.Collections.Generic;
using QuaneRen.Devices.Printers.WelteVan;

namespace QuaneRen.Devices.Printers.WelteVanPrn
{
	using CultureStrings = QuaneRen.Devices.Printers.WelteVan.CultureStrings;

	/// <summary>
	/// Команды принтера (второй байт кадра после порядкового номера).
	/// Значения не содержат 0x10: байт команды в кадре не удваивается.
	/// </summary>
	internal enum Command : byte
	{
		StatusRequest = 0x20,
		GetDate,
		SetDate,
		GetTime,
		SetTime,
		SetCasher,
		SetOnline,
		SetString,
		GetBox,
		CashIn,
		CashOut,
		Payment,
		Sale,
		PayMoney,
		AddDiscount,
		Avans,
		ResetOrder,
		PrintComment,
		PrintBarcode,
		PrintCopy,
		TransPrint,
		EndTransPrint,
		TransmitBlock,
		PrintZReport,
		PrintZReportShort,
		PrintZReportShortNumeric,
		PrintZRepByIndex,
		FindZRepByDate,
		PrintLastReportTerminal,
		ReadCounter,
		GetTaxRates,
		SetTaxRates,
		OpenDrawer,
		Feed,
		DisplayString,
		SetIndicator
	}

	/// <summary>
	/// Счетчики, которые читает WelteVanDriver.GetNumbersInfo.
	/// </summary>
	internal enum NumbersType
	{
		recNumber,
		recRefundNumber,
		ZRepNumber
	}

	/// <summary>
	/// Состояние принтера из ответа на StatusRequest.
	/// </summary>
	internal class PrinterStatus
	{
		public enum Version
		{
			Unknown,
			EP01,
			EP02,
			EP05,
			EP05AR,
			EP0501,
			EP0502
		}

		public enum Language
		{
			Russian,
			Armenian
		}

		public enum CheckType
		{
			Sale,
			Refund
		}

		public Version SoftVersion = Version.Unknown;
		public Language PrinterLanguage = Language.Russian;
		public CheckType Check;

		public bool PaymentMode;
		public bool DrawerOpened;
		public bool NdsTax;
		public bool SessionOpened;
		public bool RecOpened;
		public bool DontDisplayRecSum;
		public bool TaxChanged;
		public bool FiscalMode;
		public bool LastCommandFailed;
		public bool OnlineMode;
		public bool NoFiscalOpened;

		public string SerialNum = string.Empty;
		public DateTime ManufactureDate;
		public DateTime RegistrationDate;
		public string FiscalNumber = string.Empty;
		public string HeadLine1 = string.Empty;
		public string HeadLine2 = string.Empty;
		public string HeadLine3 = string.Empty;
		public string TaxNumber = string.Empty;

		/// <summary>
		/// Версия программы принтера - 5 последних байтов ответа: "EP-01", "EP-02", "EP-05",
		/// "EP5AR" (армянская), "EP051", "EP052".
		/// </summary>
		public void SetVersion(string ver)
		{
			switch (ver)
			{
				case "EP-01": SoftVersion = Version.EP01; break;
				case "EP-02": SoftVersion = Version.EP02; break;
				case "EP-05": SoftVersion = Version.EP05; break;
				case "EP5AR": SoftVersion = Version.EP05AR; break;
				case "EP051": SoftVersion = Version.EP0501; break;
				case "EP052": SoftVersion = Version.EP0502; break;
				default: SoftVersion = Version.Unknown; break;
			}
			PrinterLanguage = SoftVersion == Version.EP05AR ? Language.Armenian : Language.Russian;
		}
	}

	/// <summary>
	/// Байт состояния ответа: 1 - принтер готов, остальные биты - неисправности.
	/// </summary>
	internal class Status
	{
		public readonly byte ByteValue;

		// Значение битов одинаково для всех версий и команд.
		public Status(byte value, PrinterStatus.Version version, Command command)
		{
			ByteValue = value;
		}

		public bool Ready { get { return (ByteValue & 0x01) != 0; } }
		public bool PaperOut { get { return (ByteValue & 0x02) != 0; } }
		public bool LowVoltage { get { return (ByteValue & 0x04) != 0; } }
		public bool FiscalMemoryFailed { get { return (ByteValue & 0x08) != 0; } }
		public bool DateTimeCorrupt { get { return (ByteValue & 0x10) != 0; } }
		public bool IndicatorError { get { return (ByteValue & 0x20) != 0; } }
		public bool SmenaTooLong { get { return (ByteValue & 0x40) != 0; } }

		public bool IsOk
		{
			get { return Ready && (ByteValue & 0x7E) == 0; }
		}

		public override string ToString()
		{
			List<string> errors = new List<string>();
			if (!Ready) errors.Add(CultureStrings.PrinterNotReady);
			if (PaperOut) errors.Add(CultureStrings.PaperOut);
			if (LowVoltage) errors.Add(CultureStrings.LowVoltage);
			if (FiscalMemoryFailed) errors.Add(CultureStrings.FiscalMemoryFailed);
			if (DateTimeCorrupt) errors.Add(CultureStrings.DateTimeCorrupt);
			if (IndicatorError) errors.Add(CultureStrings.IndicatorError);
			if (SmenaTooLong) errors.Add(CultureStrings.SmenaTooLong);
			return string.Join(" ", errors.ToArray());
		}
	}

	/// <summary>
	/// Байт результата выполнения команды: 1 - выполнена, иначе код отказа.
	/// </summary>
	internal class Result
	{
		public readonly byte ByteValue;
		private readonly Command command;

		public Result(byte value, PrinterStatus.Version version, Command command)
		{
			ByteValue = value;
			this.command = command;
		}

		public bool IsOk
		{
			get { return ByteValue == 1; }
		}

		public override string ToString()
		{
			switch (ByteValue)
			{
				case 1: return string.Empty;
				case 2: return CultureStrings.FunctionNotSupport;
				case 3: return CultureStrings.FunctionBlocking;
				case 4: return CultureStrings.DocumentAlreadyOpen;
				case 5: return CultureStrings.DocumentNotOpen;
				case 6: return CultureStrings.NullReceipt;
				case 7: return CultureStrings.SummaToMuth;
				default: return string.Format("{0} ({1}: {2})", CultureStrings.ReciveNo, command, ByteValue);
			}
		}
	}

	/// <summary>
	/// Дополнительный байт ответа: бит 0 - чек остался открытым (оплата не покрыла сумму).
	/// </summary>
	internal class ExtData
	{
		public readonly byte ByteValue;

		public ExtData(byte value)
		{
			ByteValue = value;
		}

		public bool ReceiptOpen
		{
			get { return (ByteValue & 0x01) != 0; }
		}
	}
}
