using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using CalsaTec.Enums;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Tests.Devices;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.Printers
{
	[Collection("devices")]
	public class SaFiscalPrinterTests
	{
		static readonly Encoding Cp866 = Encoding.GetEncoding(866);

		/// <summary>
		/// The SA-97 block's side of the pty: answers the readiness byte 0A with 51, reads
		/// '#' hex(command, data) hex(xor) 0D and answers '#' hex(error, status, data) hex(xor) 0D.
		/// It keeps the parameters PR writes and GP reads.
		/// </summary>
		class PrinterEnd
		{
			readonly PtyPair pty;
			readonly Thread thread;
			volatile bool stop;
			public readonly List<string> Frames = new List<string>();
			public readonly Dictionary<byte, byte[]> Parameters = new Dictionary<byte, byte[]>();
			public Commands Refused = (Commands)0;
			public byte Error;
			public byte Status;
			public bool BadCrc;

			public PrinterEnd(PtyPair pty)
			{
				this.pty = pty;
				Parameters[40] = new byte[] { 2 };
				Parameters[26] = new byte[] { 32 };
				Parameters[42] = Cp866.GetBytes("грн\0");
				pty.Far.ReadTimeout = 200;
				thread = new Thread(Serve);
				thread.Start();
			}

			public static string Hex(IEnumerable<byte> data)
			{
				StringBuilder sb = new StringBuilder();
				foreach (byte b in data)
					sb.Append(b.ToString("X2"));
				return sb.ToString();
			}

			static byte Xor(string chars)
			{
				byte x = 0;
				foreach (char c in chars)
					x ^= (byte)c;
				return x;
			}

			void Serve()
			{
				while (!stop)
				{
					int b;
					try { b = pty.Far.ReadByte(); }
					catch (TimeoutException) { continue; }
					if (b == 0x0A)
						pty.Write(0x51);
					else if (b == 0x23)
						Answer();
				}
			}

			void Answer()
			{
				StringBuilder chars = new StringBuilder();
				for (int c = pty.Far.ReadByte(); c != 0x0D; c = pty.Far.ReadByte())
					chars.Append((char)c);
				string body = chars.ToString(0, chars.Length - 2);
				Assert.Equal(Xor(body).ToString("X2"), chars.ToString(chars.Length - 2, 2));
				byte[] frame = new byte[body.Length / 2];
				for (int i = 0; i < frame.Length; i++)
					frame[i] = Convert.ToByte(body.Substring(i * 2, 2), 16);
				Commands cmd = (Commands)frame[0];
				byte[] data = new byte[frame.Length - 1];
				Array.Copy(frame, 1, data, 0, data.Length);
				lock (Frames)
					Frames.Add(cmd + " " + Hex(data));

				List<byte> reply = new List<byte> { cmd == Refused ? Error : (byte)0, Status };
				if (cmd == Commands.VR)
					reply.AddRange(new byte[] { 0x12, 0x34, 0x20 });
				else if (cmd == Commands.IC)
					reply.AddRange(Cp866.GetBytes("SA000123\0"));
				else if (cmd == Commands.GP)
					reply.AddRange(Parameters.ContainsKey(data[0]) ? Parameters[data[0]] : new byte[] { 0 });
				else if (cmd == Commands.PR)
				{
					byte[] value = new byte[data.Length - 1];
					Array.Copy(data, 1, value, 0, value.Length);
					Parameters[data[0]] = value;
				}
				string answer = Hex(reply);
				byte crc = Xor(answer);
				if (BadCrc)
					crc ^= 1;
				pty.Write(Encoding.ASCII.GetBytes("#" + answer + crc.ToString("X2") + "\r"));
			}

			public string[] Take()
			{
				lock (Frames)
				{
					string[] r = Frames.ToArray();
					Frames.Clear();
					return r;
				}
			}

			public void Stop()
			{
				stop = true;
				thread.Join();
			}
		}

		[Fact]
		public void ReceiptIsSoldPaidAndRefusalsAreReported()
		{
			// the cash desk database in which the driver keeps its report counters (REPORTINFO)
			string db = FirebirdTestDb.Create("calsatec");
			if (!FileSettings.IsInitialized)
				FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
			FileSettings.SetParameter("dbTypeCashDesk", "dbFirebird");
			FileSettings.SetParameter("srvLocation", FirebirdTestDb.Server);
			FileSettings.SetParameter("dbNameFB", db);
			FileSettings.SetParameter("loginFB", "SYSDBA");
			FileSettings.SetParameter("pswFB", FirebirdTestDb.Password);

			using (PtyPair pty = new PtyPair())
			{
				PrinterEnd end = new PrinterEnd(pty);
				IFiscalPrinter printer = (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "SA-97-262FR");
				try
				{
					// decimal places, line width, version, three barcode settings, status, currency, decimal places
					printer.Open(pty.Port);
					Assert.Equal(new[] { "GP 28", "GP 1A", "VR ", "EC 31443737303100", "EC 31443638353000", "EC 31443438303200", "IC ", "GP 2A", "GP 28" }, end.Take());

					// bit 6 of the status byte, the fiscal mode, tells the fiscal mode alone
					end.Status = 0x40;
					Assert.True(printer.FiscalMode);
					Assert.False(printer.DemoMode);
					end.Status = 0;
					end.Take();

					// the payment names go into the block's credit counters once
					Dictionary<PaymentType, string> names = new Dictionary<PaymentType, string>();
					names[PaymentType.Cash] = "НАЛИЧНЫЕ";
					names[PaymentType.Card] = "КАРТА";
					names[PaymentType.Check] = "ЧЕК";
					names[PaymentType.Coupon] = "КУПОН";
					names[PaymentType.Certificate] = "СЕРТИФИКАТ";
					names[PaymentType.Bonus] = "БОНУС";
					printer.SetPaymentTypes(names);
					Assert.Equal(Cp866.GetBytes("КАРТА\0"), end.Parameters[(byte)FiscalBlockParameters.CounterCredit1]);
					Assert.Equal(Cp866.GetBytes("БОНУС\0"), end.Parameters[(byte)FiscalBlockParameters.CounterCredit5]);
					end.Take();

					printer.BeginReceipt(ReceiptType.Sale, 1, 41, "", "");
					printer.PrintReceiptItem(1001, "Хлеб", new Money(1250), new Quantity(2), "шт", new Money(2500), "",
						new Money(0), new Money(0), TaxGrp.Tax1, 7, false, "", "");
					PrinterPayment payment = new PrinterPayment();
					payment.SetSum(new Money(2500), PaymentType.Cash);
					printer.EndReceipt(new Money(2500), payment);
					// status, open; name, 2.000 in thousandths and 12.50 in BCD, tax group 1; cash 25.00 with its name
					Assert.Equal(new[] { "IC ", "FS 00",
						"FO " + PrinterEnd.Hex(Cp866.GetBytes("Хлеб")) + "00" + "000000002000" + "000000001250" + "10",
						"FF " + PrinterEnd.Hex(Cp866.GetBytes("НАЛИЧНЫЕ")) + "00" + "000000002500" + "00" }, end.Take());

					// a name longer than two lines printed in full: the lines go out as text, the item
					// is registered; a cancelled item shown under its pack name is voided under that name
					printer.Init(null, null, null, null, "", "", PrinterOptions.PrintFullGoodName |
						PrinterOptions.PrintPackageNameForNewLine | PrinterOptions.PrintPackageNameAfterArticleName);
					end.Take();
					string longName = new string('Х', 32) + new string('Б', 28);
					printer.BeginReceipt(ReceiptType.Sale, 1, 42, "", "");
					printer.PrintReceiptItem(1002, longName, new Money(1250), new Quantity(1), "шт", new Money(1250), "",
						new Money(0), new Money(0), TaxGrp.Tax1, 8, false, "", "");
					printer.PrintReceiptItem(1001, "Хлеб", new Money(1250), new Quantity(1), "шт", new Money(1250), "",
						new Money(0), new Money(0), TaxGrp.Tax1, 7, true, "", "Батон");
					Assert.Equal(new[] { "IC ", "FS 00",
						"NT " + PrinterEnd.Hex(Cp866.GetBytes(new string('Х', 32))) + "00",
						"NT " + PrinterEnd.Hex(Cp866.GetBytes(new string('Б', 28))) + "00",
						"FO 00" + "000000001000" + "000000001250" + "10",
						"NT " + PrinterEnd.Hex(Cp866.GetBytes("Хлеб")) + "00",
						"FO " + PrinterEnd.Hex(Cp866.GetBytes("Батон")) + "00" + "000000001000" + "000000001250" + "10",
						"NT " + PrinterEnd.Hex(Cp866.GetBytes("Отмена")) + "00",
						"FO " + PrinterEnd.Hex(Cp866.GetBytes("Батон")) + "00" + "000000001000" + "000000001250" + "90" }, end.Take());
					payment = new PrinterPayment();
					payment.SetSum(new Money(1250), PaymentType.Cash);
					printer.EndReceipt(new Money(1250), payment);
					end.Take();

					// the block refuses the cash-in: error 7, no paper
					end.Refused = Commands.NO;
					end.Error = 7;
					FiscalPrinterException e = Assert.Throws<FiscalPrinterException>(() => printer.CashIn(new Money(10000)));
					Assert.Equal("Нет бумаги", e.Message);
					Assert.Equal(new[] { "IC ", "NO " + PrinterEnd.Hex(Cp866.GetBytes("Внесение")) + "00" + "000000010000" + "10" }, end.Take());

					// a reply with a wrong control byte
					end.BadCrc = true;
					e = Assert.Throws<FiscalPrinterException>(() => printer.CashOut(new Money(10000)));
					Assert.Equal("Неверная контрольная сумма ответа принтера", e.Message);
				}
				finally
				{
					printer.Close();
					end.Stop();
					new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(db));
				}
			}
		}
	}
}
