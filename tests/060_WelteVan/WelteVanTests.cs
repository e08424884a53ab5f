using System;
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
	public class WelteVanTests
	{
		/// <summary>
		/// The printer's side of the pty: reads DLE STX n cmd data sum DLE ETX (0x10 doubled inside),
		/// checks the sum and answers ACK DLE STX n cmd status result ext data sum DLE ETX.
		/// </summary>
		class PrinterEnd
		{
			readonly PtyPair pty;
			public readonly List<byte[]> Frames = new List<byte[]>();
			public byte Result = 1;

			public PrinterEnd(PtyPair pty) { this.pty = pty; }

			public byte[] ReadFrame()
			{
				Assert.Equal(new byte[] { 0x10, 0x02 }, pty.Read(2));
				List<byte> body = new List<byte>();
				while (true)
				{
					byte b = pty.Read(1)[0];
					if (b == 0x10)
					{
						byte next = pty.Read(1)[0];
						if (next == 0x03)
							break;
						Assert.Equal(0x10, next);
					}
					body.Add(b);
				}
				byte sum = 0;
				foreach (byte b in body)
					sum += b;
				Assert.Equal(0, sum);
				byte[] frame = body.GetRange(0, body.Count - 1).ToArray();
				Frames.Add(frame);
				return frame;
			}

			public void Answer(byte[] frame, byte ext, byte[] data)
			{
				List<byte> body = new List<byte>();
				body.AddRange(new byte[] { frame[0], frame[1], 1, Result, ext });
				body.AddRange(data);
				byte sum = 0;
				foreach (byte b in body)
					sum += b;
				body.Add((byte)(256 - sum));
				List<byte> packet = new List<byte>(new byte[] { 0x06, 0x10, 0x02 });
				foreach (byte b in body)
				{
					packet.Add(b);
					if (b == 0x10)
						packet.Add(0x10);
				}
				packet.AddRange(new byte[] { 0x10, 0x03 });
				pty.Write(packet.ToArray());
			}

			/// <summary>EP-05 status, not fiscal, no header lines; flags as given.</summary>
			public static byte[] StatusData(ushort flags)
			{
				List<byte> d = new List<byte>();
				d.Add((byte)flags);
				d.Add((byte)(flags >> 8));
				d.AddRange(Encoding.ASCII.GetBytes("0123456789"));
				d.Add(0);
				d.AddRange(Encoding.ASCII.GetBytes("01-02-09"));
				d.AddRange(new byte[15]);
				d.AddRange(new byte[] { 0, 0, 0, 0 });
				d.AddRange(Encoding.ASCII.GetBytes("EP-05"));
				return d.ToArray();
			}

			public void Serve(int count)
			{
				for (int i = 0; i < count; i++)
				{
					byte[] f = ReadFrame();
					Answer(f, 0, f[1] == 0x20 ? StatusData(0) : new byte[0]);
				}
			}
		}

		[Fact]
		public void ReceiptIsSoldPaidAndRefusalsAreReported()
		{
			using (PtyPair pty = new PtyPair())
			{
				IFiscalPrinter printer = (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "A8C521FB-5FC1-4ca0-B412-E0FEC21EF19E");
				PrinterEnd end = new PrinterEnd(pty);
				Thread serve = new Thread(() => end.Serve(6));
				serve.Start();
				printer.Open(pty.Port);
				try
				{
					printer.BeginReceipt(ReceiptType.SALE, 1, 41, "", "");
					printer.PrintReceiptItem(1001, "Хлеб", new Money(1250), new Quantity(2), "шт", new Money(2500), "",
						new Money(0), new Money(0), TaxGrp.Tax1, 7, false, "", "");
					PrinterPayment payment = new PrinterPayment();
					payment.SetSum(new Money(2500), PaymentType.Cash);
					printer.EndReceipt(new Money(2500), payment);
					Assert.True(serve.Join(5000));

					// status, two comments (cash desk number with № as N, empty comment), sale, cash payment, status
					Assert.Equal(new byte[] { 0x20, 0x31, 0x31, 0x2C, 0x2B, 0x20 }, end.Frames.ConvertAll(f => f[1]).ToArray());
					Assert.Equal(Encoding.GetEncoding(866).GetBytes("\u0009Касса N 1"), end.Frames[1].Skip(2));
					// quantity (3 bytes), unit byte, price 12.50 in kopecks, tax group 1, name, article number
					List<byte> sale = new List<byte>();
					sale.AddRange(new byte[] { 2, 0, 0, 0 });
					sale.AddRange(BitConverter.GetBytes(1250));
					sale.Add(0x80);
					sale.Add(4);
					sale.AddRange(Encoding.GetEncoding(866).GetBytes("Хлеб"));
					sale.AddRange(BitConverter.GetBytes(7));
					Assert.Equal(sale.ToArray(), end.Frames[3].Skip(2));
					// cash, 25.00, no comment
					Assert.Equal(new byte[] { 0, 0xC4, 0x09, 0, 0, 0 }, end.Frames[4].Skip(2));

					// the printer refuses a cash-in with result code 3
					end.Result = 3;
					serve = new Thread(() => end.Serve(1));
					serve.Start();
					FiscalPrinterException e = Assert.Throws<FiscalPrinterException>(() => printer.CashIn(new Money(10000)));
					Assert.Equal("Функция заблокирована", e.Message);
					Assert.True(serve.Join(5000));
				}
				finally
				{
					printer.Close();
				}
			}
		}

		[Fact]
		public void InitLeavesADisplayModeThatAlreadyMatches()
		{
			using (PtyPair pty = new PtyPair())
			{
				IFiscalPrinter printer = (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "A8C521FB-5FC1-4ca0-B412-E0FEC21EF19E");
				PrinterEnd end = new PrinterEnd(pty);
				// Open and Init read the status; the printer shows the receipt sum as asked, so no switch
				Thread serve = new Thread(() => end.Serve(2));
				serve.Start();
				printer.Open(pty.Port);
				try
				{
					printer.Init(new string[0], new string[0], new string[0], new string[0], "", "", PrinterOptions.None);
					Assert.True(serve.Join(5000));
					Assert.Equal(new byte[] { 0x20, 0x20 }, end.Frames.ConvertAll(f => f[1]).ToArray());
				}
				finally
				{
					printer.Close();
				}
			}
		}
	}

	static class FrameExtensions
	{
		public static byte[] Skip(this byte[] frame, int count)
		{
			byte[] r = new byte[frame.Length - count];
			Array.Copy(frame, count, r, 0, r.Length);
			return r;
		}
	}
}
