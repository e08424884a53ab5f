using System.Collections.Generic;
using System.Text;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.Printers
{
	[Collection("devices")]
	public class MariaM301T7Tests
	{
		static readonly Encoding Cp866 = Encoding.GetEncoding(866);

		/// <summary>
		/// The register's side of the pty: reads 0xFD text length 0xFE, answers with the command's
		/// echo (and its data) or with an error state, then READY.
		/// </summary>
		class RegisterEnd
		{
			readonly PtyPair pty;
			public readonly List<string> Frames = new List<string>();
			public string Refusal;

			public RegisterEnd(PtyPair pty) { this.pty = pty; }

			string ReadFrame()
			{
				Assert.Equal(0xFD, pty.Read(1)[0]);
				List<byte> body = new List<byte>();
				for (byte b = pty.Read(1)[0]; b != 0xFE; b = pty.Read(1)[0])
					body.Add(b);
				// the length byte counts the text and itself
				Assert.Equal(body.Count, body[body.Count - 1]);
				string frame = Cp866.GetString(body.ToArray(), 0, body.Count - 1);
				Frames.Add(frame);
				return frame;
			}

			void Send(string text)
			{
				List<byte> p = new List<byte>();
				p.Add(0xFD);
				p.AddRange(Cp866.GetBytes(text));
				p.Add((byte)(text.Length + 1));
				p.Add(0xFE);
				pty.Write(p.ToArray());
			}

			public void Connect()
			{
				// baud rate byte, then the SetBaudrate packet (the same single byte)
				Assert.Equal(new byte[] { 0x55, 0x55 }, pty.Read(2));
				Send("READY");
			}

			public void Serve(int count)
			{
				for (int i = 0; i < count; i++)
				{
					string cmd = ReadFrame().Substring(0, 4);
					if (Refusal != null)
						Send(Refusal);
					else if (cmd == "GLCN")
						Send(cmd + new string('0', 31));
					else if (cmd == "CNAL")
						Send(cmd + "A        02000B        02000C        00700D        00000E        00000" + new string(' ', 42));
					else
						Send(cmd);
					Send("READY");
				}
			}
		}

		[Fact]
		public void ReceiptIsSoldPaidAndRefusalsAreReported()
		{
			using (PtyPair pty = new PtyPair())
			{
				IFiscalPrinter printer = (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "29DB9C11-8790-43a3-8A17-3D4E2CAE69C9");
				RegisterEnd end = new RegisterEnd(pty);
				// open: cashier, article mode, tax table; the receipt: begin, two text lines, one sale, close
				Thread serve = new Thread(() => { end.Connect(); end.Serve(8); });
				serve.Start();
				printer.Open(pty.Port);
				try
				{
					printer.BeginReceipt(ReceiptType.Sale, 1, 41, "", "");
					printer.PrintReceiptItem(1001, "Хлеб", new Money(1250), new Quantity(2), "шт", new Money(2500), "",
						new Money(0), new Money(0), TaxGrp.None, 7, false, "", "");
					PrinterPayment payment = new PrinterPayment();
					payment.SetSum(new Money(2500), PaymentType.Cash);
					printer.EndReceipt(new Money(2500), payment);
					Assert.True(serve.Join(10000));

					Assert.Equal("UPAS1111111111           ", end.Frames[0]);
					Assert.Equal(new[] { "GLCN", "CNAL", "PREP", "TEXT010Касса № 1", "TEXT010" }, end.Frames.GetRange(1, 5).ToArray());
					// name (12), sum, price, quantity, quantity kind, no taxes, article number, no discount
					Assert.Equal("FISCХлеб        000002500000001250000020" + "0" + new string('0', 48) + "0007-" + new string(' ', 13) + "000000000", end.Frames[6]);
					// sale total, no refund, cashless 3, 2, 1, then cash
					Assert.Equal("COMP0000002500" + "0000000000" + "0000000000" + "0000000000" + "0000000000" + "0000002500", end.Frames[7]);

					// the register refuses a cash-in: out of paper
					end.Refusal = "SOFTPAPER";
					serve = new Thread(() => end.Serve(1));
					serve.Start();
					FiscalPrinterException e = Assert.Throws<FiscalPrinterException>(() => printer.CashIn(new Money(10000)));
					Assert.Equal("Закончилась бумага", e.Message);
					Assert.True(serve.Join(5000));
					Assert.Equal("CAIOI0000010000", end.Frames[8]);
				}
				finally
				{
					printer.Close();
				}
			}
		}
	}
}
