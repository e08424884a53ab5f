using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Devices.Printers.Exellio;
using QuaneRen.Globals.Units;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.Printers
{
	[Collection("devices")]
	public class ExellioTests
	{
		static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

		/// <summary>Behind the licence check: the driver as it runs when its licence is granted.</summary>
		class LicensedExellio : Exellio
		{
			public LicensedExellio() { useLicense = false; }
		}

		/// <summary>
		/// The printer's side of the pty: reads 01 LEN SEQ CMD DATA 05 BCC 03, checks LEN and BCC,
		/// answers 01 LEN SEQ CMD DATA 04 STATUS 05 BCC 03 with the reply given for the command.
		/// </summary>
		class PrinterEnd
		{
			readonly PtyPair pty;
			public readonly List<string> Frames = new List<string>();
			public readonly List<byte> Seqs = new List<byte>();
			public Func<string, string> Reply = frame => "";
			public bool BadChecksum;

			public PrinterEnd(PtyPair pty) { this.pty = pty; }

			static byte[] Bcc(List<byte> body)
			{
				int sum = 0;
				foreach (byte b in body)
					sum += b;
				return new byte[] { (byte)(0x30 + (sum >> 12 & 0xF)), (byte)(0x30 + (sum >> 8 & 0xF)), (byte)(0x30 + (sum >> 4 & 0xF)), (byte)(0x30 + (sum & 0xF)) };
			}

			public void Serve(int count)
			{
				for (int i = 0; i < count; i++)
				{
					Assert.Equal(0x01, pty.Read(1)[0]);
					List<byte> body = new List<byte>();
					for (byte b = pty.Read(1)[0]; b != 0x05; b = pty.Read(1)[0])
						body.Add(b);
					body.Add(0x05);
					Assert.Equal(Bcc(body), pty.Read(4));
					Assert.Equal(0x03, pty.Read(1)[0]);
					Assert.Equal(0x20 + body.Count, body[0]);
					byte cmd = body[2];
					Seqs.Add(body[1]);
					Frames.Add(cmd.ToString("X2") + " " + Cp1251.GetString(body.ToArray(), 3, body.Count - 4));

					List<byte> answer = new List<byte> { 0, body[1], cmd };
					answer.AddRange(Cp1251.GetBytes(Reply(Frames[Frames.Count - 1])));
					answer.AddRange(new byte[] { 0x04, 0x80, 0x80, 0x80, 0x80, 0x80, 0x88, 0x05 });
					answer[0] = (byte)(0x20 + answer.Count);
					byte[] bcc = Bcc(answer);
					if (BadChecksum)
						bcc[3] ^= 1;
					answer.AddRange(bcc);
					answer.Insert(0, 0x01);
					answer.Add(0x03);
					pty.Write(answer.ToArray());
				}
			}
		}

		[Fact]
		public void ReceiptIsPrintedBehindTheLicenceAndRefusalsAreReported()
		{
			using (PtyPair pty = new PtyPair())
			{
				PrinterEnd end = new PrinterEnd(pty);
				Thread serve = new Thread(() => end.Serve(2));
				serve.Start();
				// the found driver answers two status queries, then its licence check refuses (no licence installed)
				IFiscalPrinter found = (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "F1C6F50F-E0B0-4a4d-AD25-B120428E2219");
				FiscalPrinterException refused = Assert.Throws<FiscalPrinterException>(() => found.Open(pty.Port));
				Assert.Equal("Нет лицензии на драйвер фискального принтера", refused.Message);
				Assert.False(found.IsOpened);
				Assert.True(serve.Join(5000));

				IFiscalPrinter printer = new LicensedExellio();
				// status twice; the receipt: begin, article read (not stored) and programmed, sale, cash, close
				end.Reply = f => f.StartsWith("6B R") ? "F" : f.StartsWith("6B") ? "P" : f.StartsWith("35") ? "D,0.00" : f.StartsWith("46") ? "F,50.00,0.00,0.00" : "";
				serve = new Thread(() => end.Serve(8));
				serve.Start();
				printer.Open(pty.Port);
				// cash desk 0 is sent as 1; the article is not stored yet, so it is programmed before the sale
				printer.BeginReceipt(ReceiptType.Sale, 0, 41, "", "");
				printer.PrintReceiptItem(1001, "Хлеб", new Money(1250), new Quantity(2), "шт", new Money(2500), "",
					new Money(0), new Money(0), TaxGrp.A, 7, false, "", "");
				PrinterPayment payment = new PrinterPayment();
				payment.SetSum(new Money(2500), PaymentType.Cash);
				printer.EndReceipt(new Money(2500), payment);
				Assert.True(serve.Join(5000));
				Assert.Equal(new[] { "4A ", "4A ", "4A ", "4A ",
					"30 1,0000,1,I", "6B R7", "6B PA7,1,12.50,0000,Хлеб", "3A 7*2", "35 \tP25.00", "38 " }, end.Frames.ToArray());

				// the printer refuses a cash-out larger than the drawer: F
				serve = new Thread(() => end.Serve(1));
				serve.Start();
				FiscalPrinterException e = Assert.Throws<FiscalPrinterException>(() => printer.CashOut(new Money(10000)));
				Assert.Equal("Принтер отказал в выполнении операции", e.Message);
				Assert.True(serve.Join(5000));
				Assert.Equal("46 -100.00", end.Frames[end.Frames.Count - 1]);

				// a reply with a wrong checksum: asked three times with the same sequence number, then reported
				end.BadChecksum = true;
				end.Reply = f => "P,5000";
				serve = new Thread(() => end.Serve(3));
				serve.Start();
				e = Assert.Throws<FiscalPrinterException>(() => { Money m = printer.CashSum; });
				Assert.Equal("Неверная контрольная сумма ответа фискального принтера", e.Message);
				Assert.True(serve.Join(5000));
				Assert.Equal(new[] { "67 0", "67 0", "67 0" }, end.Frames.GetRange(end.Frames.Count - 3, 3).ToArray());
				Assert.Equal(end.Seqs[end.Seqs.Count - 1], end.Seqs[end.Seqs.Count - 3]);
				printer.Close();
			}
		}
	}
}
