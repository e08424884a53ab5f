/*
 * Drives a fiscal printer over a serial port: public methods build command payloads (little-endian
 * integers, BCD dates, length-prefixed code-page text) and pass them to SendCommand. SendCommand
 * frames each payload with a sequence number, 0x10 doubling and a zero-sum checksum, writes it,
 * and makes up to three attempts. On each attempt ReceivePacket collects the raw reply and
 * PrepareReceivedPacket checks it against the same sequence number and command. SendStatus stores
 * the printer version and language; later methods use them to pick offsets, timeouts, payload
 * layouts and the text encoding, and every parsed reply replaces extData. Connect must come before
 * any command, and large uploads such as the logo go out as blocks the printer asks for while its
 * reply is being read.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using System.Drawing;
using System.Collections.Generic;
using QuaneRen.Devices.IO.COMPort;
using QuaneRen.Devices.Printers.WelteVan;

namespace QuaneRen.Devices.Printers.WelteVanPrn
{
	using CultureStrings = QuaneRen.Devices.Printers.WelteVan.CultureStrings;

	#region касса
	/// <summary>
	/// Holds one serial connection plus the state of the current request and reply; callers connect
	/// first and should call SendStatus early, because the version and language it caches steer
	/// encoding, timeouts and every version switch below.
	/// </summary>
	internal class WelteVanDriver
	{
		/// <summary>
		/// Created with the driver and reused across Connect and Disconnect; every read and write
		/// below goes through it.
		/// </summary>
		private IO.IComPort comPort = new ComPort();

		/// <summary>
		/// Assigned only in SendStatus; until then it holds the enum default value, which also
		/// feeds Status and Result when replies are parsed.
		/// </summary>
		private PrinterStatus.Version version;
		/// <summary>
		/// Also assigned only in SendStatus; when it is Armenian, ConvertStringToEpsonString
		/// encodes through StringHelper instead of code page 866.
		/// </summary>
		private PrinterStatus.Language language;

		/// <summary>
		/// Sequence number put in every request and required in the echo of the reply; SendCommand
		/// advances it once per new command, keeping it within 1..254.
		/// </summary>
		private byte lastCommandNumber;
		/// <summary>
		/// Attempt counter for the command in flight, reset to 1 by SendCommand; a transport error
		/// reaches the caller only on the third attempt.
		/// </summary>
		private int lastRepeat;
		/// <summary>
		/// Extra status byte of the latest framed reply; Payment reads it right after its own
		/// command to report whether the receipt is still open.
		/// </summary>
		private ExtData extData;
		/// <summary>
		/// Command of the request in flight; PrepareReceivedPacket requires the reply to echo it
		/// and hands it to Status and Result.
		/// </summary>
		private Command lastCommand;

		#region Initialize
		public WelteVanDriver()
		{
		}
		/// <summary>
		/// The baud rate is fixed at 9600; only the port number comes from the Port argument.
		/// </summary>
		public void Connect(Port port)
		{
            Connect(port.Number, 9600);
		}
		/// <summary>
		/// Settings are passed to Init before Open is called with the port number.
		/// </summary>
		private void Connect(int comPortNumber, uint baudrate)
		{
            Log.Write(string.Format("Соединение с фискальным принтером: СОМ{0}, скорость {1}", comPortNumber, baudrate), Log.MessageType.Service, this);
			ConfigurePort(baudrate);
			comPort.Open(comPortNumber);
		}
		public void Disconnect()
		{
            Log.Write("Закрытие соединения с фискальным принтером", Log.MessageType.Service, this);
			comPort.Close();
		}
		/// <summary>
		/// Fixed framing of 8 data bits, no parity, one stop bit and no flow control; only the baud
		/// rate varies between calls.
		/// </summary>
		private void ConfigurePort(uint baudrate)
		{
            IO.ComPortSettings comPortSettings = new IO.ComPortSettings();
			comPortSettings.baudrate = baudrate;
			comPortSettings.databits = 8;
            comPortSettings.flowControl = IO.FlowControl.NONE;
            comPortSettings.parity = IO.Parity.NONE;
            comPortSettings.stopbits = IO.StopBits.One;
            comPortSettings.timeouts = new IO.SerialTimeouts(0, 0, 3000, 0, 3000);
			comPort.Init(comPortSettings);
		}
		#endregion

		#region SendCommand
		/// <summary>
		/// Shorthand for a command without payload: an empty array, so the checksum covers only the
		/// sequence number and the command code.
		/// </summary>
		private byte[] SendCommand(Command command)
		{
			return SendCommand(command, new byte[0], null);
		}
		private byte[] SendCommand(Command command, byte[] extendedData)
		{
            return SendCommand(command, extendedData, null);
		}
        /// <summary>
        /// Builds the framed packet once, then writes it and waits for the parsed reply, resending
        /// the identical bytes with the same sequence number after a corrupt or lost reply.
        /// enqData, when given, holds raw blocks the printer pulls one at a time during the reply,
        /// and each attempt starts again from the first block. FiscalPrinterException and
        /// Session24HoursException from the reply checks are not caught here and reach the caller
        /// on the first attempt.
        /// </summary>
        private byte[] SendCommand(Command command, byte[] extendedData, List<List<byte>> enqData)
		{
			// Pre-increment then wrap: 254 becomes 255, which is reset to 1, so 0 and 255 are
			// never sent and the first command after construction uses 1.
			if((++lastCommandNumber) >= Byte.MaxValue)
				lastCommandNumber = 1;

			// Both fields must be set before ReadAnswer runs, since the reply is validated against
			// them.
			lastCommand = command;
			lastRepeat = 1;

			// Built outside the loop so every attempt sends exactly the same bytes.
			byte[] sendPacket = PreparePacketToSend(command, extendedData);
			byte[] receivPacket;

			while(true)
			{
				try
				{
					Log.Write(string.Format("Отправка команды на фискальный принтер: {0} пакет({1})", command, BitConverter.ToString(sendPacket)), Log.MessageType.Service, this);
					// The port is reset before every write, retries included.
					comPort.Reset();
					comPort.Write(sendPacket);
					receivPacket = ReadAnswer(enqData);
				}
				catch(CorruptPacketException cpe)
				{
					// A malformed reply counts as one attempt; after the third it is rethrown as
					// LostConnectException with the original as inner exception, so callers see it
					// as a lost connection.
					Log.Write(cpe, Log.MessageType.Error, this);
					if(lastRepeat < 3)
						lastRepeat++;
					else
						throw new LostConnectException(cpe.Message, cpe);
					continue;
				}
				catch(LostConnectException lce)
				{
					// Missing bytes and timeouts get the same three attempts; the last one
					// rethrows the exception unchanged.
					Log.Write(lce, Log.MessageType.Error, this);
					if(lastRepeat < 3)
						lastRepeat++;
					else
						throw;
					continue;
				}

				// Reached only when ReadAnswer returned without throwing, so receivPacket is
				// assigned.
				break;
			}

			return receivPacket;
		}
        /// <summary>
        /// Collecting the bytes and checking the frame are split: ReceivePacket stops at the frame
        /// end, and PrepareReceivedPacket checks header, checksum and status and strips the
        /// framing.
        /// </summary>
        private byte[] ReadAnswer(List<List<byte>> enqData)
		{
			Log.Write("Получение ответа от фискального принтера.", Log.MessageType.Service, this);
			return PrepareReceivedPacket(ReceivePacket(enqData));
		}
        /// <summary>
        /// Reads one reply byte by byte until it ends with 0x10 0x03. Along the way it collapses
        /// doubled 0x10 bytes, skips 0x16 bytes that come right after the leading 0x06, and writes
        /// the next enqData block whenever the printer sends byte 5. A failed read throws
        /// LostConnectException at once, and a first byte other than 0x06 throws
        /// CorruptPacketException. If more than ReadTimeOut milliseconds pass since the start or
        /// the last 0x16 while bytes keep arriving, LostConnectException is thrown.
        /// </summary>
        private byte[] ReceivePacket(List<List<byte>> enqData)
		{
			// True right after a stored 0x10, so an immediately following 0x10 is taken as the
			// second half of a doubled pair.
			bool flagStart = false;
			// Set after a doubled 0x10 and cleared by the next single 0x10; while it is set, a
			// following 0x03 is data and does not end the frame.
			bool isDate = false;

            byte dat;
            // Index of the next enqData block; it starts at 0 on every call, so a retried command
            // sends the blocks again from the first.
            int indexEnq = 0;

            ArrayList receivedPacket = new ArrayList();
            // Start of the ReadTimeOut window, restarted by each 0x16 byte.
            DateTime sT = DateTime.Now;
            while (true)
            {
                if (comPort.Read(out dat))
                {
                    // Byte 5 is acted on only while unsent blocks remain; after the last block, a
                    // 5 falls through to the final branch and is stored as ordinary reply data.
                    if (dat == 5 && enqData!=null && enqData.Count > indexEnq)
                    {
                        // The block is written exactly as given, with no 0x10 doubling and no
                        // framing; LoadBMP appends its own checksum byte to each block.
                        comPort.Write(enqData[indexEnq].ToArray());
                        indexEnq++;
                        // The printer must answer each block with one byte, and that byte must be
                        // 0x06.
                        if (!comPort.Read(out dat))
                        {
                            throw new LostConnectException(CultureStrings.NotRecive);
                        }

                        // Если нотификатор сказал, что в порядке, то ждем подтверждение пакета
                        if (dat != Byte.Parse("06", NumberStyles.HexNumber))
                        {
                            throw new CorruptPacketException(CultureStrings.ReciveNo);
                        }
                        // The block's ACK is not stored. The reply's own leading ACK is stored
                        // separately.
                        continue;
                    }
                    else if (dat == Byte.Parse("10", NumberStyles.HexNumber) && flagStart != false)
                    {
                        // Second 0x10 of a pair: it is not stored, and flagStart is cleared so
                        // that a third 0x10 starts a new pair instead of pairing again.
                        flagStart = false;
                        isDate = true;
                    }
                    else
                    {
                        flagStart = false;
                        if (dat == Byte.Parse("10", NumberStyles.HexNumber))
                        {
                            flagStart = true;
                            isDate = false;
                        }
                        // Only the position right after the leading 0x06 is checked, so a 0x16
                        // anywhere later in the frame is kept as data.
                        if (receivedPacket.Count == 1 && dat == Byte.Parse("16", NumberStyles.HexNumber))
                        {
                            //дожидаемся основного ответа
                            Log.Write("Получен байт ожидания, полный ответ без байтов ожидания ниже: (16)", Log.MessageType.Service, this); 
                            // Restarting the window lets a slow command extend the wait for as
                            // long as the printer keeps sending 0x16 bytes.
                            sT = DateTime.Now;
                            continue;
                        }
                        receivedPacket.Add(dat);
                    }
                }
                else
                {
                    // Если при чтении что-то было получено, но не распознанно - записать в лог
                    if (receivedPacket.Count > 0)
                    {
                        Log.Write(string.Format("Получен пакет: ({0})", BitConverter.ToString((byte[])receivedPacket.ToArray(typeof(byte)))), Log.MessageType.Service, this);
                    }
                    // A failed Read ends the whole attempt; any partial packet has just been
                    // logged.
                    throw new LostConnectException(CultureStrings.NotRecive);
                }
                // Checked after every stored byte, so a reply whose first byte is not 0x06 fails
                // as soon as it arrives instead of at the frame end.
                if ((byte)receivedPacket[0] != Byte.Parse("06", NumberStyles.HexNumber))
                {
                    throw new CorruptPacketException(CultureStrings.ReciveNo);
                }

                // End of frame is a stored 0x10 followed by 0x03 with isDate clear. For example,
                // incoming 0x10 0x10 0x03 is stored as 0x10 0x03 with isDate set, so it does not
                // end the frame.
                if (receivedPacket.Count > 1 && (byte)receivedPacket[receivedPacket.Count-1] == 3 && (byte)receivedPacket[receivedPacket.Count-2] == 16 && !isDate){
                    break;
                }
                // Elapsed time is checked only after a byte arrives; a stall with no bytes at all
                // ends through a failed Read instead.
                if (Math.Abs((DateTime.Now - sT).TotalMilliseconds) > ReadTimeOut)
                {
                    //соединение кончилось
                    if (receivedPacket.Count > 0)
                    {
                        Log.Write(string.Format("Получен пакет: ({0})", BitConverter.ToString((byte[])receivedPacket.ToArray(typeof(byte)))), Log.MessageType.Service, this);
                    }
                    throw new LostConnectException(CultureStrings.PrinterBusy);
                }
            }
            if (receivedPacket.Count > 0)
            {
                Log.Write(string.Format("Получен пакет: ({0})", BitConverter.ToString((byte[])receivedPacket.ToArray(typeof(byte)))), Log.MessageType.Service, this);
            }
            return (byte[])receivedPacket.ToArray(typeof(byte));
		}
		/// <summary>
		/// Frames a request as 0x10 0x02, sequence number, command code, payload, checksum, 0x10
		/// 0x03. Any 0x10 in the sequence number, payload or checksum is sent twice, while the
		/// checksum is computed over the undoubled values; for example payload {0x10, 0x01} goes
		/// out as 0x10 0x10 0x01.
		/// </summary>
		private byte[] PreparePacketToSend(Command command, byte[] extendedData)
		{
            ArrayList sendPacket = new ArrayList();

			// The running sum starts with the sequence number plus the command code; byte
			// arithmetic wraps modulo 256.
			byte commandSum = (byte)(lastCommandNumber + (byte)command);

			sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));			//вообще-то это распознал на вскидку
			sendPacket.Add((byte)Byte.Parse("2", NumberStyles.HexNumber));
			sendPacket.Add((byte)lastCommandNumber);
			if(lastCommandNumber == Byte.Parse("10", NumberStyles.HexNumber))		//вообще-то это распознал на вскидку
				sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));
			sendPacket.Add((byte)command);
			if(command == Command.Avans)
				sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));

			foreach(byte b in extendedData)
			{
				sendPacket.Add((byte)b);
				commandSum += b;
				if(b == Byte.Parse("10", NumberStyles.HexNumber))		//вообще-то это распознал на вскидку
					sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));
			}

			// Two's complement of the sum, so sequence number, command, payload and checksum add
			// up to 0 modulo 256: a running sum of 0x3F gives 0xC1. A sum of 0 gives 256, which
			// the cast turns into 0.
			commandSum = (byte)(256-commandSum);
			sendPacket.Add((byte)commandSum);
			if(commandSum == Byte.Parse("10", NumberStyles.HexNumber))		//вообще-то это распознал на вскидку
				sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));

			sendPacket.Add((byte)Byte.Parse("10", NumberStyles.HexNumber));			//конец пакета
			sendPacket.Add((byte)Byte.Parse("3", NumberStyles.HexNumber));

			return (byte[])sendPacket.ToArray(typeof(byte));
		}
		/// <summary>
		/// Checks one reply, already collapsed by ReceivePacket, and returns only its data part.
		/// Expected layout: 0x06, optional 0x16 bytes, 0x10 0x02, echoed sequence number and
		/// command, status byte, result byte, extra byte, data, checksum, 0x10 0x03.
		/// CorruptPacketException goes back to SendCommand for another attempt; errors reported by
		/// the printer become FiscalPrinterException or Session24HoursException.
		/// </summary>
		private byte[] PrepareReceivedPacket(byte[] receivedPacket)
		{
            ArrayList data = new ArrayList();

			string errmsg = CultureStrings.ReciveBatPacket;

			#region Разбор полученного пакета
			try
			{
				int i=0;

                if (receivedPacket.Length < 2)
                {
                    throw new CorruptPacketException(errmsg);
                }

				// Index 0 is the 0x06 that ReceivePacket has already required.
				i++;

                while (i < receivedPacket.Length && receivedPacket[i] == Byte.Parse("16", NumberStyles.HexNumber))//основной ответ появится в пакете
                {
                    i++;
                }

				//проверяем начало пакета
                if (i == receivedPacket.Length || receivedPacket[i++] != Byte.Parse("10", NumberStyles.HexNumber))
					throw new CorruptPacketException(errmsg);
				if(i == receivedPacket.Length || receivedPacket[i++] != Byte.Parse("2", NumberStyles.HexNumber))
					throw new CorruptPacketException(errmsg);
				// A reply carrying a different sequence number or command code than the request in
				// flight is rejected as corrupt.
				if(i == receivedPacket.Length || receivedPacket[i++] != lastCommandNumber)
					throw new CorruptPacketException(errmsg);
				if(i == receivedPacket.Length || receivedPacket[i++] != (byte)lastCommand)
					throw new CorruptPacketException(errmsg);
				// The check sum starts again from sequence number plus command, mirroring
				// PreparePacketToSend.
				byte commandSum = (byte)(lastCommandNumber + (byte)lastCommand);

				// At least six bytes must remain: status, result, extra byte, checksum and the
				// closing 0x10 0x03; with exactly six the data part is empty.
				if(receivedPacket.Length - i < 6)
					throw new CorruptPacketException(errmsg);

				// Status and Result decode their bytes using the cached version and the command in
				// flight.
				Status status = new Status(receivedPacket[i], version, lastCommand);
				commandSum += receivedPacket[i];i++;
				Result result = new Result(receivedPacket[i], version, lastCommand);
				commandSum += receivedPacket[i];i++;
				// extData is replaced here, before the checksum and status checks run.
				extData = new ExtData(receivedPacket[i]);
				commandSum += receivedPacket[i];i++;
				// Everything before the last three bytes is data, and the loop leaves i on the
				// checksum byte. Example: a 20-byte reply with i at 8 after the extra byte gives
				// data at 8..16 and the checksum at 17.
				for(;i + 3 < receivedPacket.Length;i++)
				{
					data.Add(receivedPacket[i]);
					commandSum += receivedPacket[i];
				}
				// The sum including the checksum byte must wrap to zero; the closing 0x10 0x03 is
				// not checked again because ReceivePacket stopped on it.
				if((byte)(commandSum + receivedPacket[i]) != 0)
					throw new CorruptPacketException(errmsg);

				// When both bytes equal 1 the checks are skipped; otherwise IsOk decides, and the
				// status byte is checked before the result byte.
				if((status.ByteValue != 1) || (result.ByteValue != 1))
				{
					if(!status.IsOk)
					{
						// SmenaTooLong is raised as Session24HoursException; any other bad status
						// is raised as FiscalPrinterException carrying the status text.
						if (status.SmenaTooLong)
							throw new Session24HoursException(status.ToString());
						else
							throw new FiscalPrinterException(status.ToString());
					}
					if(!result.IsOk)
						throw new FiscalPrinterException(result.ToString());
				}

				// Если в ответе принтера будут специальные символы (10, 16), то передается 2 байта 10 илиt 16,
				// но при анализе полученного ответа - будет 1 байт 10 или 16

				return (byte[])data.ToArray(typeof(byte));
			}
			catch(IndexOutOfRangeException ioore)
			{
				// A read past the end of the reply becomes FiscalPrinterException, which
				// SendCommand does not retry.
				Log.Write(ioore, this);
				throw new FiscalPrinterException(CultureStrings.CorruptPacketPacket);
			}
			#endregion Разбор полученного пакета
		}
		#endregion

		#region SubFunc
		/// <summary>
		/// Milliseconds ReceivePacket allows for one reply, counted from the start or the last 0x16
		/// byte: 120000 for EP0501 and EP0502, and 60000 for the other listed versions and for any
		/// other value, including whatever version holds before SendStatus.
		/// </summary>
		private int ReadTimeOut
		{
			get
			{
				switch(version)
				{
					case PrinterStatus.Version.EP01:
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP05AR:
						return 60*1000;
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP0502:
						return 120*1000;
					default:
						return 60*1000;
				}
			}
		}

		/// <summary>
		/// конвертация строками с приставлением к слева нулей из строки dec в упакованный формат BCB
		/// </summary>
		/// <param name="dec"></param>
		/// <returns></returns>
		private byte[] ConvertDECToBCB(string dec)
		{
			// One byte per two digits, rounded up: six digits give three bytes, three digits give
			// two.
			byte[] bcb = new byte[dec.Length/2 + dec.Length%2];

			// Even positions fill the high nibble and odd ones the low nibble, so "123456" becomes
			// 0x12 0x34 0x56 and "123" becomes 0x12 0x30. Every character must be a decimal digit,
			// or byte.Parse throws.
			for(int i=0; i < dec.Length;i++)
			{
				//2 символ вначале, чтобы к первой тетраде биты приставлялись справа, а не слева - если длина 1
				bcb[i/2] |= (byte)(byte.Parse(dec.Substring(i, 1)) << (((i+2)%2)==0 ? 4 : 0));
			}

			return bcb;
		}

		/// <summary>
		/// конвертация массива пакованных значений в строку чисел
		/// </summary>
		/// <param name="bcb"></param>
		/// <param name="count">кол-во байтов</param>
		/// <returns></returns>
		private string ConvertBCBToDEC(byte[] bcb, int index, int count)
		{
			StringBuilder dec = new StringBuilder();

			// Each byte yields two digits, high nibble first, so 0x12 0x34 gives "1234"; the count
			// bytes starting at index must exist in bcb.
			for (int i = index; i < index + count; i++)
			{
				dec.Append((bcb[i] & 0xF0) >> 4);
				dec.Append((bcb[i] & 0xF));
			}

			return dec.ToString();
		}

		/// <summary>
		/// конвертировать строку в кодировку epson
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private byte[] ConvertStringToEpsonString(string data)
		{
			StringBuilder sb = new StringBuilder(data.Length);
			for (int i = 0; i < data.Length; i++)
			{
				switch (data[i])
				{
					case 'І':
						sb.Append('I');
						continue;

					case 'і':
						sb.Append('i');
						continue;

					case '№':
						sb.Append('N');
						continue;
                    case '\u00A0':
                        sb.Append(' ');
                        continue;
				}
				sb.Append(data[i]);
			}

			if (language == PrinterStatus.Language.Armenian)
			{
                return StringHelper.StringToArmSCII8(sb.ToString());
			}

			// Code page 866 is single-byte, so the byte count equals the character count that
			// callers send as the length prefix.
			return Encoding.GetEncoding(866).GetBytes(sb.ToString());
		}

		/// <summary>
		/// конвертировать строку в кодировке epson
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private string ConvertEpsonStringToString(byte[] data, int index, int count)
		{
			try
			{
				// Decoding uses code page 866 whatever the language; any exception, including an
				// index or count outside data, is rethrown as FiscalPrinterException.
				return Encoding.GetEncoding(866).GetString(data, index, count);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw new FiscalPrinterException(ex.Message, ex);
			}
		}

		/// <summary>
		/// конвертировать выбранное число младших байт числа в массив байтов
		/// </summary>
		/// <param name="value"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		private byte[] ConvertIntToByteArray(int value, int count)
		{
			// Little-endian, with byte i holding bits 8i..8i+7 and at most four bytes produced:
			// 0x01020304 with count 2 gives {0x04, 0x03}. Bytes beyond count are dropped, so a
			// value needing more bytes is truncated.
			if (count > sizeof(int))
				count = sizeof(int);

			byte[] arr = new byte[count];
			for (int i = 0; i < count; i++)
			{
				arr[i] = (byte)((value >> (i*8)) & 0xFF);
			}

			return arr;
		}
		/// <summary>
		/// Same little-endian layout for unsigned values, used where bit 31 is set, as in the
		/// discount amounts.
		/// </summary>
		private byte[] ConvertIntToByteArray(uint value, uint count)
		{
			if(count > sizeof(uint))
				count = sizeof(uint);

			byte[] arr = new byte[count];
			for (uint i = 0; i < count; i++)
			{
				arr[i] = (byte)((value >> (int)(i*8)) & 0xFF);
			}

			return arr;
		}

		/// <summary>
		/// конвертировать значения массива байтов в целое число
		/// </summary>
		/// <param name="data"></param>
		/// <param name="index"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		private int ConvertByteArrayToInt(byte[] data, int index, int count)
		{
			// Reads count bytes little-endian: {0x34, 0x12} gives 0x1234, which is 4660. With
			// count 4 and a top byte of 0x80 or more, the result is negative.
			int retVal = 0;
			for (int i = 0; i < count; i++)
			{
				retVal |= data[index+i] << (i*8);
			}

			return retVal;
		}

		/// <summary>
		/// конвертация суммы в формат, необходимый для принтера
		/// </summary>
		/// <param name="summa"></param>
		/// <returns></returns>
		private int GetMoneySum(Money summa)
		{
			int retVal = 0;
			try
			{
				// The getter runs inside try so that an OverflowException from it becomes a
				// DeviceException with the sum-too-large message.
				retVal = summa.Amount;
			}
			catch(OverflowException oe)
			{
				Log.Write(oe, this);
				throw new Devices.DeviceException(CultureStrings.SummaToMuth, oe);
			}

			return retVal;
		}

		/// <summary>
		/// конвертация количества в массив байтов (3 байта)
		/// </summary>
		/// <param name="count"></param>
		/// <returns></returns>
		private byte[] ConvertQuantityToByteArray(Quantity count)
		{
            // 16777215 is 2^24 - 1, the largest value three bytes can hold; the three bytes are
            // little-endian.
            if (count.Amount > 16777215)
				throw new FiscalPrinterException(CultureStrings.QuantityTooMuch);

			return ConvertIntToByteArray(count.Amount, 3);
		}
		#endregion

		#region Команды с 0 по 9 (часте серии команд)
		/// <summary>
		/// Статус принтера
		/// </summary>
		/// <returns></returns>
		public PrinterStatus SendStatus()
		{
			Log.Write("Получение статуса", Log.MessageType.Service, this);

			// Besides returning the status, this call refreshes the cached version and language
			// used by the encoder, the timeout and every version switch. GetNumbersInfo,
			// GetTaxRates, SetTaxRates and the sum properties call it first for that reason.
			byte[] data = SendCommand(Command.StatusRequest);

            PrinterStatus status = new PrinterStatus();
            // The version is read from the last five bytes before anything else because every
            // offset below depends on it; the cached fields change even if the version then turns
            // out unsupported.
            status.SetVersion(ConvertEpsonStringToString(data, data.Length - 5, 5));
			version = status.SoftVersion;
			language = status.PrinterLanguage;

			// Bytes 0 and 1 form a little-endian 16-bit flag word. For example 0x60 0x10 gives
			// 0x1060, which sets SessionOpened (32), RecOpened (64) and FiscalMode (4096) and
			// leaves Check as Sale.
			uint counter = (uint)data[0] | (((uint)data[1]) << 8);
			status.PaymentMode			= ((counter & 2) != 0);
			status.DrawerOpened			= ((counter & 4) != 0);
            // Bit 8 clear means Sale and set means Refund.
            status.Check				= ((counter & 8) == 0) ? PrinterStatus.CheckType.Sale : PrinterStatus.CheckType.Refund;
			status.NdsTax				= ((counter & 16) != 0);
			status.SessionOpened		= ((counter & 32) != 0);
			status.RecOpened			= ((counter & 64) != 0);
			status.DontDisplayRecSum	= ((counter & 128) != 0);
			status.TaxChanged			= ((counter & 512) != 0);
			status.FiscalMode			= ((counter & 4096) != 0);
			status.LastCommandFailed	= ((counter & 8192) != 0);
			status.OnlineMode			= ((counter & 16384) != 0);
			status.NoFiscalOpened		= ((counter & 2048) != 0);

			int start;
			int length;

			switch(version)
			{
				case (PrinterStatus.Version.EP01):
				case (PrinterStatus.Version.EP02):
				case (PrinterStatus.Version.EP05):
				case (PrinterStatus.Version.EP0501):
				case (PrinterStatus.Version.EP0502):
					start = 2;
					length = 10;
					break;

				case (PrinterStatus.Version.EP05AR):
					start = 2;
					length = 12;
					break;

				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}

			// The serial number text is 10 bytes at offset 2, or 12 for EP05AR, which shifts the
			// fixed fields after it by two.
			status.SerialNum = ConvertEpsonStringToString(data, start, length);

			switch(version)
			{
				case (PrinterStatus.Version.EP01):
				case (PrinterStatus.Version.EP02):
				case (PrinterStatus.Version.EP05):
				case (PrinterStatus.Version.EP0501):
				case (PrinterStatus.Version.EP0502):
					start = 13;
					length = 8;
					break;

				case (PrinterStatus.Version.EP05AR):
					start = 15;
					length = 8;
					break;

				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}
            // The manufacture date is text in dd-MM-yy form; ParseExact throws FormatException for
            // anything else.
            status.ManufactureDate = DateTime.ParseExact(ConvertEpsonStringToString(data, start, length), "dd-MM-yy", null);

			// Registration date and fiscal number are read only in fiscal mode; otherwise those
			// properties are left unset.
			if(status.FiscalMode)
			{
				// 21-длина
				string d;
                string t;

				switch(version)
				{
					case (PrinterStatus.Version.EP01):
					case (PrinterStatus.Version.EP02):
					case (PrinterStatus.Version.EP05):
					case (PrinterStatus.Version.EP0501):
					case (PrinterStatus.Version.EP0502):
						// Three BCD bytes of ddMMyy plus two of HHmm; EP05AR has no time bytes, so
						// "0000" is appended to fit the same ddMMyyHHmm pattern.
						d = ConvertBCBToDEC(data, 21, 3);
                        t = ConvertBCBToDEC(data, 24, 2);
						break;

					case (PrinterStatus.Version.EP05AR):
						d = ConvertBCBToDEC(data, 23, 3);
                        t = "0000";
						break;

					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
				}

                status.RegistrationDate = DateTime.ParseExact(d + t, "ddMMyyHHmm", null);

				switch(version)
				{
					case (PrinterStatus.Version.EP01):
					case (PrinterStatus.Version.EP02):
					case (PrinterStatus.Version.EP05):
					case (PrinterStatus.Version.EP0501):
					case (PrinterStatus.Version.EP0502):
						start = 26;
						length = 10;
						break;

					case (PrinterStatus.Version.EP05AR):
						start = 26;
						length = 8;
						break;

					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
				}

				status.FiscalNumber = ConvertEpsonStringToString(data, start, length);
			}

			switch(version)
			{
				case (PrinterStatus.Version.EP01):
				case (PrinterStatus.Version.EP02):
				case (PrinterStatus.Version.EP05):
				case (PrinterStatus.Version.EP0501):
				case (PrinterStatus.Version.EP0502):
					start = 37;
					break;

				case (PrinterStatus.Version.EP05AR):
					start = 35;
					break;

				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}

			// Header lines are length-prefixed: only the low six bits of each prefix count, so a
			// line holds up to 63 characters and a prefix of 0x45 means 5. The first prefix sits
			// just before start and each later prefix follows the previous text; the tax number
			// prefix uses all eight bits.
			length = data[start - 1]&0x3F;
			status.HeadLine1 = ConvertEpsonStringToString(data, start, length);
			start += length;

			length = data[start++]&0x3F;
			status.HeadLine2 = ConvertEpsonStringToString(data, start, length);
			start += length;

			length = data[start++]&0x3F;
			status.HeadLine3 = ConvertEpsonStringToString(data, start, length);
			start += length;

			length = data[start++];
			status.TaxNumber = ConvertEpsonStringToString(data, start, length);

			return status;
		}

		/// <summary>
		/// Комментарий в текущем чеке
		/// </summary>
		/// <param name="comment"></param>
		/// <param name="rowNumber"></param>
		public void SetString(string comment, int rowNumber)
		{
            Log.Write(string.Format("Изменение комментариев чека: ({0}) строка {1}", comment, rowNumber), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Comments are cut to 36 characters; the payload is row number, length and text.
			// rowNumber is cast to a byte, so only its low eight bits are sent.
			if(comment.Length > 36)
			{
				comment = comment.Substring(0, 36);
			}

			data.Add((byte)rowNumber);
			data.Add((byte)comment.Length);
			data.AddRange(ConvertStringToEpsonString(comment));

			SendCommand(Command.SetString, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Получить сумму в денежном ящике
		/// </summary>
		/// <returns></returns>
        public Money GetBox()
		{
			Log.Write("Получение суммы в денежном ящике", Log.MessageType.Service, this);

            // The amount is the first four reply bytes, little-endian.
            return new Money(ConvertByteArrayToInt(SendCommand(Command.GetBox), 0, 4));
		}

		/// <summary>
		/// Служебная выдача
		/// </summary>
		/// <param name="sum"></param>
        public void CashOut(Money sum)
		{
			Log.Write("Служебная выдача", Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// The four-byte little-endian amount is the whole payload; CashIn below uses the same
			// layout with its own command.
			data.AddRange(ConvertIntToByteArray(GetMoneySum(sum), 4));

			SendCommand(Command.CashOut, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Служебное внесение
		/// </summary>
		/// <param name="sum"></param>
        public void CashIn(Money sum)
		{
			Log.Write("Служебное внесение", Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			data.AddRange(ConvertIntToByteArray(GetMoneySum(sum), 4));

			SendCommand(Command.CashIn, (byte[])data.ToArray(typeof(byte)));
		}

		#endregion

		#region Продажа, Сторно
		/// <summary>
		/// Оплата
		/// </summary>
		/// <param name="type"></param>
		/// <param name="summa"></param>
		public bool Payment(Money summa, PaymentType type, string comment, bool notFiscal)
		{
            Log.Write(string.Format("Оплата: тип: {0} сумма: {1}", type, summa), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			byte paymentTypeValue;
			// Printer payment codes are Money 0, Check 1, Credit 2 and Cashless 3; any other
			// PaymentType throws before anything is sent.
			switch(type)
			{
				case PaymentType.Money:
					paymentTypeValue = 0;
					break;
				case PaymentType.Cashless:
					paymentTypeValue = 3;
					break;
				case PaymentType.Credit:
					paymentTypeValue = 2;
					break;
				case PaymentType.Check:
					paymentTypeValue = 1;
					break;
				default:
					throw new FiscalPrinterException(CultureStrings.UnknownPayment);
			}

			// A non-fiscal payment is flagged in two places: bit 64 of the type byte and bit 31 of
			// the amount.
			if(notFiscal)
				paymentTypeValue |= 64;

			data.Add(paymentTypeValue);

			int paymentTypeSum = GetMoneySum(summa);

			if(notFiscal)
				paymentTypeSum |= Int32.MinValue;

			data.AddRange(ConvertIntToByteArray(paymentTypeSum, 4));

			if(comment.Length > 0)
			{
				// Bit 0x80 of the type byte announces a comment; a non-fiscal cashless payment
				// with a comment therefore sends 3 | 64 | 128 = 0xC3.
				data[0] = (byte)(((byte)data[0]) | Byte.Parse("80", NumberStyles.HexNumber));

				if(comment.Length > 14)
				{
					// The comment is cut to 14 characters and sent as length and text; without a
					// comment a single zero length byte is sent.
					comment = comment.Substring(0, 14);
				}

				data.Add((byte)comment.Length);
				data.AddRange(ConvertStringToEpsonString(comment));
			}
			else
			{
				data.Add((byte)0);
			}

			SendCommand(Command.Payment, (byte[])data.ToArray(typeof(byte)));

			// extData describes this command's reply here, because SendCommand returned normally.
			return extData.ReceiptOpen;
		}

		/// <summary>
		/// Продажа - с печатью названия в чеке
		/// </summary>
		/// <param name="artName"></param>
		/// <param name="tax"></param>
		/// <param name="unitPrice"></param>
		/// <param name="count"></param>
		/// <param name="artNum"></param>
		/// <param name="printOneCount"></param>
		public void Sale(string artName, TaxGrp tax, Money unitPrice, Quantity count, int artNum, bool printOneCount)
		{
			ArrayList data = new ArrayList();

			// Payload: 3-byte quantity, quantity type, 4-byte unit price, tax byte, name length
			// and text, 4-byte article number, all integers little-endian.
			data.AddRange(ConvertQuantityToByteArray(count));

            // Type 0 for pieces and 3 for any other quantity type; bit 128 is added only for
            // exactly one piece when printOneCount is false.
            byte countType = (byte)(count.Type == Quantity.QuantityTypes.Pieces ? 0x00 : 0x03);
            if (!printOneCount && count == new Quantity(1, Quantity.QuantityTypes.Pieces))
            {
				countType |= 128;
			}
			data.Add(countType);

			data.AddRange(ConvertIntToByteArray(GetMoneySum(unitPrice), 4));

			// Tax1..Tax5 map to 0x80..0x84 and NoTax to 0x85; any other value throws before
			// sending.
			switch(tax)
			{
				case TaxGrp.Tax1:
					data.Add((byte)Byte.Parse("80", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax2:
					data.Add((byte)Byte.Parse("81", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax3:
					data.Add((byte)Byte.Parse("82", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax4:
					data.Add((byte)Byte.Parse("83", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax5:
					data.Add((byte)Byte.Parse("84", NumberStyles.HexNumber));
					break;
				case TaxGrp.NoTax:
					data.Add((byte)Byte.Parse("85", NumberStyles.HexNumber));
					break;
				default:
					throw new FiscalPrinterException(CultureStrings.UnknownTax);
			}

			// Names over 50 characters are cut, and the length byte follows the cut name.
			if(artName.Length > 50)
			{
				artName = artName.Substring(0, 50);
			}

			data.Add((byte)artName.Length);
			data.AddRange(ConvertStringToEpsonString(artName));

			data.AddRange(ConvertIntToByteArray(artNum, 4));

			SendCommand(Command.Sale, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Покупка - с печатью названия в чеке
		/// </summary>
		/// <param name="artName"></param>
		/// <param name="tax"></param>
		/// <param name="unitPrice"></param>
		/// <param name="count"></param>
		/// <param name="artNum"></param>
		/// <param name="printOneCount"></param>
		public void PayMoney(string artName, TaxGrp tax, Money unitPrice, Quantity count, int artNum, bool printOneCount)
		{
			ArrayList data = new ArrayList();

			// Same payload layout as Sale, including quantity type, tax byte and the 50-character
			// limit; only the command code differs.
			data.AddRange(ConvertQuantityToByteArray(count));

            byte countType = (byte)(count.Type == Quantity.QuantityTypes.Pieces ? 0x00 : 0x03);
            if (!printOneCount && count == new Quantity(1, Quantity.QuantityTypes.Pieces))
            {
                countType |= 128;
			}
			data.Add(countType);

			data.AddRange(ConvertIntToByteArray(GetMoneySum(unitPrice), 4));

			switch(tax)
			{
				case TaxGrp.Tax1:
					data.Add((byte)Byte.Parse("80", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax2:
					data.Add((byte)Byte.Parse("81", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax3:
					data.Add((byte)Byte.Parse("82", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax4:
					data.Add((byte)Byte.Parse("83", NumberStyles.HexNumber));
					break;
				case TaxGrp.Tax5:
					data.Add((byte)Byte.Parse("84", NumberStyles.HexNumber));
					break;
				case TaxGrp.NoTax:
					data.Add((byte)Byte.Parse("85", NumberStyles.HexNumber));
					break;
				default:
					throw new FiscalPrinterException(CultureStrings.UnknownTax);
			}

			if(artName.Length > 50)
			{
				artName = artName.Substring(0, 50);
			}

			data.Add((byte)artName.Length);
			data.AddRange(ConvertStringToEpsonString(artName));

			data.AddRange(ConvertIntToByteArray(artNum, 4));

			SendCommand(Command.PayMoney, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Сброс чека - обнуление итога
		/// </summary>
		public void ResetOrder()
		{
			Log.Write("Обнуление чека", Log.MessageType.Service, this);

			SendCommand(Command.ResetOrder);
		}
		#endregion

		#region Печатающие команды, отчеты, секции

		/// <summary>
		/// Комментарий
		/// </summary>
		/// <param name="comment"></param>
		/// <param name="checkType"></param>
		public void Comment(string comment, ReceiptType checkType)
		{
            Log.Write(string.Format("Печать комментария: ({0}) тип {1}", comment, checkType), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Comments are cut to Const.CommentLineLength; the length byte shares its top bit with
			// the receipt type flag below.
			if(comment.Length > Const.CommentLineLength)
			{
				comment = comment.Substring(0, Const.CommentLineLength);
			}

			switch (version)
			{
				case PrinterStatus.Version.EP0501:
				case PrinterStatus.Version.EP0502:
					// EP0501 and EP0502 send one space instead of an empty comment, then share the
					// common branch through goto.
					if (comment.Length == 0)
						comment = " ";
					goto case PrinterStatus.Version.EP01;

				case PrinterStatus.Version.EP01:
				case PrinterStatus.Version.EP02:
				case PrinterStatus.Version.EP05:
				case PrinterStatus.Version.EP05AR:
					// The length is ORed with 128 for any receipt type other than Sale.
					data.Add((byte)(comment.Length | ((checkType == ReceiptType.Sale) ? 0 : 128)));
					data.AddRange(ConvertStringToEpsonString(comment));

					SendCommand(Command.PrintComment, (byte[])data.ToArray(typeof(byte)));
					break;

				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}
		}

		/// <summary>
		/// Печать Z-отчета
		/// </summary>
		public void PrintZReport()
		{
			Log.Write("Печать Z-отчета", Log.MessageType.Service, this);

			int start;

			// The command code is the number 13 cast to Command, followed by two zero bytes;
			// PrintXReport and PrintArtReport below follow the same pattern with 9 and 10.
			start = 13;//0x0D;

			byte[] data = new byte[2]; 
			SendCommand((Command)start, data);
		}
		/// <summary>
		/// Печать журнала Z-отчетов
		/// </summary>
		public void PrintZReport(DateTime beginDate, DateTime endDate)
		{
            Log.Write(string.Format("Печать Z-отчета с {0} по {1}", beginDate, endDate), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Two zero bytes, then start and end dates as three BCD bytes each in ddMMyy order,
			// eight bytes in all.
			data.AddRange(new byte[2]);
			data.AddRange(ConvertDECToBCB(beginDate.ToString("ddMMyy")));
			data.AddRange(ConvertDECToBCB(endDate.ToString("ddMMyy")));

			SendCommand(Command.PrintZReport, (byte[])data.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Печать Z-отчетов без суммы при каждой продаже
		/// </summary>
		/// <param name="beginDate"></param>
		/// <param name="endDate"></param>
		public void PrintZReportShort(DateTime beginDate, DateTime endDate)
		{
            Log.Write(string.Format("Печать Z-отчета с {0} по {1}", beginDate, endDate), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Same eight-byte layout as the date-range PrintZReport, sent with PrintZReportShort.
			data.AddRange(new byte[2]);
			data.AddRange(ConvertDECToBCB(beginDate.ToString("ddMMyy")));
			data.AddRange(ConvertDECToBCB(endDate.ToString("ddMMyy")));

			SendCommand(Command.PrintZReportShort, (byte[])data.ToArray(typeof(byte)));
		}
		/// <summary>
		/// Печать Z-отчетов (короткий вариант) без суммы при каждой продаже
		/// </summary>
		/// <param name="beginNum"></param>
		/// <param name="endNum"></param>
		public void PrintZReport(int beginNum, int endNum)
		{
			Log.Write(string.Format("Печать Z-отчета с {0} по {1}", beginNum, endNum), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			data.AddRange(new byte[2]);
			// Two zero bytes, then first and last report numbers as two little-endian bytes each;
			// numbers above 65535 lose their high bits.
			data.AddRange(ConvertIntToByteArray(beginNum, 2));
			data.AddRange(ConvertIntToByteArray(endNum, 2));

			SendCommand(Command.PrintZReportShortNumeric, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Печать X-отчета
		/// </summary>
		public void PrintXReport()
		{
			Log.Write("Печать X-отчета", Log.MessageType.Service, this);

			int start;
			
			start = 9;//0x09;

			byte[] data = new byte[2]; 
			SendCommand((Command)start, data);
		}

		/// <summary>
		/// Печать артикулярного отчета
		/// </summary>
		public void PrintArtReport()
		{
			Log.Write("Печать артикулярного отчета", Log.MessageType.Service, this);

			int start;
			
			start = 10;//0x0A;

            byte[] data = new byte[2];
			SendCommand((Command)start, data);
		}

		/// <summary>
		/// печать отчета о продовжах за период
		/// </summary>
		/// <param name="beginDate"></param>
		/// <param name="endDate"></param>
		public void PrintSavedSalesReport(DateTime beginDate, DateTime endDate)
		{
			// Only EP0502 is handled; every other version, listed or not, throws.
			switch(version)
			{
				//нет возможности
				case PrinterStatus.Version.EP01:
				case PrinterStatus.Version.EP02:
				case PrinterStatus.Version.EP05:
				case PrinterStatus.Version.EP0501:
				case PrinterStatus.Version.EP05AR:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
				//EP0502
				case PrinterStatus.Version.EP0502:
					Log.Write(string.Format("найти дневные отчеты с указанной датой в карточке ММС с {0} по {1}", beginDate, endDate), Log.MessageType.Service, this);

					// Times are dropped so the day loop steps over whole dates.
					beginDate = beginDate.Date;
					endDate = endDate.Date;
				
					int startNum = -1;
					int endNum = 0;

					// An inverted range prints nothing, not even the report for today.
					if (beginDate > endDate)
						break;

					// One FindZRepByDate request per day; each reply holds two little-endian
					// 16-bit report indexes. startNum keeps the first positive begin index and
					// endNum the last positive end index, so days answering (5,7), (0,0), (8,9)
					// give the range 5..9.
					do
					{
						ArrayList data = new ArrayList();
						data.AddRange(ConvertDECToBCB(beginDate.ToString("ddMMyy")));

						byte[] indexes = SendCommand(Command.FindZRepByDate, (byte[])data.ToArray(typeof(byte)));
						int beginI = ConvertByteArrayToInt(indexes, 0, 2);
						int endI = ConvertByteArrayToInt(indexes, 2, 2);

						if (startNum == -1 && beginI > 0)
							startNum = beginI;

						if (endI > 0)
							endNum = endI;

						beginDate = beginDate.AddDays(1);
					} while (beginDate <= endDate);

					// Each index is printed by its own command carrying two zero bytes, the index
					// and four 0xFF bytes, so the range 5..9 means five requests.
					if (startNum > 0 && endNum > 0 && endNum >= startNum)
					{
						while (startNum <= endNum)
						{
							ArrayList data = new ArrayList();
							data.AddRange(new byte[2]);
							data.AddRange(ConvertIntToByteArray(startNum, 2));
							data.AddRange(new byte[4] { 0xFF, 0xFF, 0xFF, 0xFF });
							SendCommand(Command.PrintZRepByIndex, (byte[])data.ToArray(typeof(byte)));
							startNum++;
						}
					}

					// When the range ends today, one more PrintZRepByIndex with eight zero bytes
					// follows the stored reports.
					if(endDate.Date == DateTime.Today)
					{
						ArrayList data = new ArrayList();
						data.AddRange(new byte[8]);
						SendCommand(Command.PrintZRepByIndex, (byte[])data.ToArray(typeof(byte)));
					}
					break;
				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}
		}

		#endregion

		#region Сообщения, установки, статусы

		/// <summary>
		/// открыт ли порт
		/// </summary>
		public bool IsOpen
		{
			get
			{return comPort.IsOpen;}
		}

		/// <summary>
		/// Регистрация кассира
		/// </summary>
		/// <param name="cashierName"></param>
		public void SetCashier(string cashierName)
		{
			Log.Write("Регистрация кассира " + cashierName, Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			if(cashierName.Length > 15)
				cashierName = cashierName.Substring(0, 15);

			// Three zero bytes and the name length come before the text; names are cut to 15
			// characters.
			data.AddRange(new byte[] {0,0,0,(byte)cashierName.Length});
			data.AddRange(ConvertStringToEpsonString(cashierName));

			SendCommand(Command.SetCasher, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Запрашиваем номера в счетчиках
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public int GetNumbersInfo(NumbersType type)
		{
			Log.Write(string.Format("Получение информации о номере чека: {0}", type), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Refreshes the cached version first, since both the request and the decoding of the
			// reply depend on it.
			PrinterStatus status = SendStatus();

			switch (type)
			{
				case NumbersType.recNumber:
					// The payload is a two-byte little-endian counter number chosen by type (and,
					// for ZRepNumber, by version), followed by bytes 16 and 2; the 16 is 0x10, so
					// PreparePacketToSend doubles it on the wire.
					data.AddRange(ConvertIntToByteArray(12315, 2));
					break;

				case NumbersType.recRefundNumber:
					data.AddRange(ConvertIntToByteArray(12459, 2));
					break;

				case NumbersType.ZRepNumber:

					switch (status.SoftVersion)
					{
						case PrinterStatus.Version.EP01:
						case PrinterStatus.Version.EP02:
						case PrinterStatus.Version.EP05:
						case PrinterStatus.Version.EP0501:
						case PrinterStatus.Version.EP0502:
							data.AddRange(ConvertIntToByteArray(55, 2));
							break;

						case PrinterStatus.Version.EP05AR:
							data.AddRange(ConvertIntToByteArray(56, 2));
							break;

						default:
							throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
					}

					break;

				default:
                    throw new FiscalPrinterException(CultureStrings.UnknownNumbersType);
			}

			data.AddRange(new byte[] {16, 2});

			byte[] ret = SendCommand(Command.ReadCounter, (byte[])data.ToArray(typeof(byte)));

			switch (type)
			{
				case NumbersType.recNumber:
					switch (status.SoftVersion)
					{
						case PrinterStatus.Version.EP01:
						case PrinterStatus.Version.EP02:
						case PrinterStatus.Version.EP05:
						case PrinterStatus.Version.EP05AR:
							// These versions return the counter as two BCD bytes, low byte first;
							// they are swapped before conversion, so {0x34, 0x12} reads as "1234"
							// and yields 1234.
							return Int32.Parse(ConvertBCBToDEC(new byte[2] { ret[1], ret[0] }, 0, 2));
						case PrinterStatus.Version.EP0501:
						case PrinterStatus.Version.EP0502:
							// EP0501 and EP0502 return plain binary instead: the same {0x34, 0x12}
							// yields 4660.
							return ConvertByteArrayToInt(new byte[2] { ret[0], ret[1] }, 0, 2);
						default:
							throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
					}

				case NumbersType.recRefundNumber:
					switch (status.SoftVersion)
					{
						case PrinterStatus.Version.EP01:
						case PrinterStatus.Version.EP02:
						case PrinterStatus.Version.EP05:
						case PrinterStatus.Version.EP05AR:
							return Int32.Parse(ConvertBCBToDEC(new byte[2] { ret[1], ret[0] }, 0, 2));
						case PrinterStatus.Version.EP0501:
						case PrinterStatus.Version.EP0502:
							return ConvertByteArrayToInt(new byte[2] { ret[0], ret[1] }, 0, 2);
						default:
							throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
					}

				case NumbersType.ZRepNumber:
					// The Z-report counter is read as binary on every version.
					return ConvertByteArrayToInt(new byte[2] { ret[0], ret[1] }, 0, 2);

				default:
					throw new FiscalPrinterException(CultureStrings.UnknownNumbersType);
			}
		}

		/// <summary>
		/// Печать копии чека
		/// </summary>
		public void PrintCopy()
		{
			Log.Write("Печать копии чека", Log.MessageType.Service, this);

			SendCommand(Command.PrintCopy);
		}

		/// <summary>
		/// Открытие денежного ящика
		/// </summary>
		public void OpenDrawer()
		{
            Log.Write("Открытие денежного ящика", Log.MessageType.Service, this);

			SendCommand(Command.OpenDrawer);
		}

		/// <summary>
		/// Продвижение ленты
		/// </summary>
		public void Feed()
		{
            Log.Write("Продвижение ", Log.MessageType.Service, this);

			SendCommand(Command.Feed);
		}

		/// <summary>
		/// Установка времени
		/// </summary>
		/// <param name="time"></param>
		public void SetTime(DateTime time)
		{
            Log.Write("Установка времени" + time.ToString(), Log.MessageType.Service, this);

			SendCommand(Command.SetTime, ConvertDECToBCB(time.ToString("HHmmss")));
		}

		/// <summary>
		/// Установка даты
		/// </summary>
		/// <param name="date"></param>
		public void SetDate(DateTime date)
		{
            Log.Write("Установка даты" + date.ToString(), Log.MessageType.Service, this);

			SendCommand(Command.SetDate, ConvertDECToBCB(date.ToString("ddMMyy")));
		}

		/// <summary>
		/// получить дату и время
		/// </summary>
		/// <returns></returns>
		public DateTime GetDateTime()
		{
            Log.Write("Получение времени", Log.MessageType.Service, this);

			string d = ConvertBCBToDEC(SendCommand(Command.GetDate), 0, 3);
			string t = ConvertBCBToDEC(SendCommand(Command.GetTime), 0, 3);

			return DateTime.ParseExact(d+t, "ddMMyyHHmmss", null);
		}

		/// <summary>
		/// получение налоговых ставок
		/// </summary>
		/// <returns></returns>
		public Hashtable GetTaxRates()
		{
			Log.Write("Получение налоговых ставок", Log.MessageType.Service, this);

			byte[] data = null;		//массив данных ответа в котором находятся данные о налогах - ток. массив уже без лишних байт
			Hashtable retVal = new Hashtable();
			
			int st = 0;				//начало передаваемых данных в data где содержатся данные о налогах
			int s = 0;				//кол-во ставок содержащихся в соответствующем принтере

			// The version decides both the request and the layout; st is the offset of the first
			// rate and s the number of rates.
			PrinterStatus status = SendStatus();
			//разные принтеры - разные формы запросов
			switch(status.SoftVersion)
			{
				case (PrinterStatus.Version.EP02):
				case (PrinterStatus.Version.EP05):
				case (PrinterStatus.Version.EP0501):
				case (PrinterStatus.Version.EP0502):
				case (PrinterStatus.Version.EP05AR):
					data = SendCommand(Command.GetTaxRates);

					st = 4;							//4 - первые 4 байта содержат информацию (налоги начинаются с 4 байта), а также кол-во налогов

					// The first reply byte is the rate count, and the rates start at offset 4.
					s = data[0];
					break;
				
				case (PrinterStatus.Version.EP01):
					//1
					ArrayList tmp = new ArrayList();
					// EP01 needs two ReadCounter requests: the first returns the rate count in its
					// first reply byte. The second ends with 0x10 and 2*s+1, matching s two-byte
					// rates plus the type byte read below.
					tmp.AddRange(ConvertIntToByteArray(22, 2));
					tmp.AddRange(new byte[2]{0, 1});

					s = SendCommand(Command.ReadCounter, (byte[])tmp.ToArray(typeof(byte)))[0];

					//информация о налоговых ставках
					tmp.Clear();

					tmp.AddRange(ConvertIntToByteArray(336, 2));	//counter
					tmp.AddRange(new byte[2] {Byte.Parse("10", NumberStyles.HexNumber), (byte)(2*s+1)});

					data = SendCommand(Command.ReadCounter, (byte[])tmp.ToArray(typeof(byte)));

					st = 0;

					break;

				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax , status.SoftVersion));
			}
						
			// The type byte follows the rates: bit 16 selects Summary over Included, and on
			// versions other than EP01 bit 32 means second rates follow it. With st 4 and s 3, the
			// rates sit at 4, 6 and 8, the type byte at 10 and the second rates at 11, 13 and 15.
			byte typeTax = data[st + 2*s];	//типы налогов для тех. принтеров	
			PrinterTaxGrp.TaxType taxType = ((typeTax & 16) != 0) ? PrinterTaxGrp.TaxType.Summary : PrinterTaxGrp.TaxType.Included;

			//перебор налогов
			for(int i=0; i < s; i++)// по sT байтов начиная с 5го идут налоговые ставки остальное все - типы налогов и ставок в принтере необходимо только 8+ версии
			{
				//получаем значение ставки
				Percent rate = new Percent((uint)ConvertByteArrayToInt(data, st+2*i, 2));
				PrinterTaxGrp tax;

				switch(status.SoftVersion)
				{
					case (PrinterStatus.Version.EP02):
					case (PrinterStatus.Version.EP05):
					case (PrinterStatus.Version.EP0501):
					case (PrinterStatus.Version.EP0502):
					case (PrinterStatus.Version.EP05AR):
						//если налог второй то получаем вторую ставку, в след. х байте - вторая ставка всегда после первой
						if((typeTax & 32) != 0)
						{
							Percent rateSecond = new Percent((uint)ConvertByteArrayToInt(data, st+2*s+1+2*i, 2));
							tax = new PrinterTaxGrp(taxType, rate, rateSecond);
						}			
						else
						{
							tax = new PrinterTaxGrp(taxType, rate);
						}
						break;
					
					case (PrinterStatus.Version.EP01):
						tax = new PrinterTaxGrp(taxType, rate);
						break;

					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax , status.SoftVersion));
				}

				TaxGrp taxNumber;
				// Rate positions map to Tax1..Tax5 in order; a sixth rate throws ErrorReciveTax
				// and no table is returned.
				switch(i)
				{
					case 0:
						taxNumber = TaxGrp.Tax1;
						break;
					case 1:
						taxNumber = TaxGrp.Tax2;
						break;
					case 2:
						taxNumber = TaxGrp.Tax3;
						break;
					case 3:
						taxNumber = TaxGrp.Tax4;
						break;
					case 4:
						taxNumber = TaxGrp.Tax5;
						break;
					default:
						throw new FiscalPrinterException(CultureStrings.ErrorReciveTax);
				}

				retVal.Add(taxNumber, tax);
			}

			return retVal;
		}

		/// <summary>
		/// метод установок ставок в кассу
		/// </summary>
		/// <param name="taxes"></param>
		public void SetTaxRates(Hashtable taxes)
		{
			ArrayList data		= new ArrayList();		//ставки
			ArrayList dataSecond = new ArrayList();		//дополнительные ставки (при налоге сверх или включения сверх)

			//получаем данные в первые 2 байта и в следующие 10
			data.AddRange(ConvertIntToByteArray(0, 2));
			// The payload starts with two zero bytes and the byte 4, then four two-byte
			// little-endian rates for Tax1..Tax4; a Tax5 entry in the table is not sent.
			data.Add((byte)4);

			//налог1
			Percent rate, rateSecond;
			byte typeTax;

			// A missing group is sent as rate 0; for a present group the first entry of Taxes
			// supplies its second rate, or 0 if Taxes is empty. Second rates are gathered
			// separately and appended only after the type byte.
			if(taxes.Contains(TaxGrp.Tax1))
			{
				rate = ((PrinterTaxGrp)taxes[TaxGrp.Tax1]).Rate;

				if(((PrinterTaxGrp)taxes[TaxGrp.Tax1]).Taxes.Length > 0)
					rateSecond = ((PrinterTaxGrp)taxes[TaxGrp.Tax1]).Taxes[0];
				else
					rateSecond = new Percent(0);
			}
			else
			{
				rate = new Percent(0);
				rateSecond = new Percent(0);
			}

			data.AddRange(ConvertIntToByteArray(rate.Amount, 2));
			dataSecond.AddRange(ConvertIntToByteArray(rateSecond.Amount, 2));

			//налог2
			if(taxes.Contains(TaxGrp.Tax2))
			{
				rate = ((PrinterTaxGrp)taxes[TaxGrp.Tax2]).Rate;

				if(((PrinterTaxGrp)taxes[TaxGrp.Tax2]).Taxes.Length > 0)
					rateSecond = ((PrinterTaxGrp)taxes[TaxGrp.Tax2]).Taxes[0];
				else
					rateSecond = new Percent(0);
			}
			else
			{
				rate = new Percent(0);
				rateSecond = new Percent(0);
			}

			data.AddRange(ConvertIntToByteArray(rate.Amount, 2));
			dataSecond.AddRange(ConvertIntToByteArray(rateSecond.Amount, 2));

			//налог3
			if(taxes.Contains(TaxGrp.Tax3))
			{
				rate = ((PrinterTaxGrp)taxes[TaxGrp.Tax3]).Rate;

				if(((PrinterTaxGrp)taxes[TaxGrp.Tax3]).Taxes.Length > 0)
					rateSecond = ((PrinterTaxGrp)taxes[TaxGrp.Tax3]).Taxes[0];
				else
					rateSecond = new Percent(0);
			}
			else
			{
				rate = new Percent(0);
				rateSecond = new Percent(0);
			}

			data.AddRange(ConvertIntToByteArray(rate.Amount, 2));
			dataSecond.AddRange(ConvertIntToByteArray(rateSecond.Amount, 2));

			//налог4
			if(taxes.Contains(TaxGrp.Tax4))
			{
				rate = ((PrinterTaxGrp)taxes[TaxGrp.Tax4]).Rate;

				if(((PrinterTaxGrp)taxes[TaxGrp.Tax4]).Taxes.Length > 0)
					rateSecond = ((PrinterTaxGrp)taxes[TaxGrp.Tax4]).Taxes[0];
				else
					rateSecond = new Percent(0);
			}
			else
			{
				rate = new Percent(0);
				rateSecond = new Percent(0);
			}

			data.AddRange(ConvertIntToByteArray(rate.Amount, 2));
			dataSecond.AddRange(ConvertIntToByteArray(rateSecond.Amount, 2));

			//типы ставок
			typeTax = 0;
			typeTax += 0;	//0 налог обычный;1 с включением в продажную цену
			typeTax += 2;	//0 цена указана без налога;2 цена включ. налог 
			// typeTax is 2 here regardless of the taxes argument.
			typeTax = (byte)typeTax;

			// The status is read after the rates are built and before the version switch, so the
			// layout follows the printer actually connected.
			SendStatus();	// узнаем тип принтера и на основе этого отсылаем кол-во вторых налогом:2 ставки или только 1 ставку

			switch(version)
			{
				//1 налог
				case (PrinterStatus.Version.EP01):
					data.Add(typeTax);
					break;
				//2 налога
				case (PrinterStatus.Version.EP02):
				case (PrinterStatus.Version.EP05):
				case (PrinterStatus.Version.EP0501):
				case (PrinterStatus.Version.EP0502):
				case (PrinterStatus.Version.EP05AR):
					// Second rates are sent only if any of their eight bytes is non-zero;
					// otherwise the payload ends at the type byte, as it does for EP01.
					bool exists = false;
					foreach(byte b in dataSecond)
					{
						if(b != 0)
						{
							exists = true;
							break;
						}
					}

					if(exists)
					{
						data.Add(typeTax);
						data.AddRange(dataSecond);
					}
					else
					{
						data.Add(typeTax);
					}

					break;
				//если неизвестный принтер
				default:
					throw new FiscalPrinterException(string.Format(CultureStrings.VersionNotSupport, version));
			}
			SendCommand(Command.SetTaxRates, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Скидка на чек
		/// </summary>
		/// <param name="summa"></param>
		/// <param name="name"></param>
        public void RecDiscount(Money summa, string name)
		{
            Log.Write(string.Format("Установка скидки на чек: сумма: {0} название: {1}", summa, name), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Discount kind 3 here; ItemDiscount sends 1 with the same layout.
			data.Add((byte)3);

			uint summ = (uint)GetMoneySum(summa);
			// Bit 31 is set in the four-byte little-endian amount, so an amount of 500 goes out as
			// F4 01 00 80.
			summ |= 0x80000000;

			data.AddRange(ConvertIntToByteArray(summ, 4));

			// Discount names are cut to 25 characters.
			if(name.Length > 25)
				name = name.Substring(0, 25);

			data.Add((byte)name.Length);
			data.AddRange(ConvertStringToEpsonString(name));

			SendCommand(Command.AddDiscount, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Скидка на позицию
		/// </summary>
		/// <param name="summa"></param>
		/// <param name="name"></param>
        public void ItemDiscount(Money summa, string name)
		{
            Log.Write(string.Format("Установка скидки на позицию: сумма: {0} название: {1}", summa, name), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// Same layout as RecDiscount except for the kind byte 1.
			data.Add((byte)1);

			uint summ = (uint)GetMoneySum(summa);
			summ |= 0x80000000;

			data.AddRange(ConvertIntToByteArray(summ, 4));

			if(name.Length > 25)
				name = name.Substring(0, 25);

			data.Add((byte)name.Length);
			data.AddRange(ConvertStringToEpsonString(name));

			SendCommand(Command.AddDiscount, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Вывод сообщения на индикатор
		/// </summary>
		/// <param name="message"></param>
		/// <param name="header"></param>
		public void Display(string message, bool header)
		{
            Log.Write(string.Format("Передача строки на индикатор: ({0})", message), Log.MessageType.Service, this);

			ArrayList data = new ArrayList();

			// The first byte is 0 for the header line and 1 otherwise; the message is cut to 20
			// characters.
			data.Add((byte)(header ? 0 : 1));

			if(message.Length > 20)
				message = message.Substring(0, 20);
	
			data.Add((byte)message.Length);
			data.AddRange(ConvertStringToEpsonString(message));

			SendCommand(Command.DisplayString, (byte[])data.ToArray(typeof(byte)));
		}

		/// <summary>
		/// Перевод принтера в состояние Online режима до истечения счетчика данных в ОЗУ
		/// </summary>
		public void CplOnline()
		{
            Log.Write("Изменение режима Online", Log.MessageType.Service, this);

			SendCommand(Command.SetOnline);
		}
		/// <summary>
		/// Перевод принтера в состояние Indicator режима немедленно
		/// </summary>
		public void CplInd()
		{
            Log.Write("Изменение режима Indicator", Log.MessageType.Service, this);

			SendCommand(Command.SetIndicator);
		}

		#endregion

		#region Сумма по секциям и по видам оплаты
		/// <summary>
		/// Sales totals per payment type from the PrintLastReportTerminal reply: four 4-byte
		/// little-endian values at start + i*next. They sit at 32, 37, 42 and 47 on EP02, EP05,
		/// EP0501 and EP0502, and at 26, 30, 34 and 38 on EP05AR. EP01 and unknown versions throw.
		/// </summary>
		QuaneRen.Globals.Units.Money[] SalesPaymentSums
		{
			get
			{
				int start = 0;
				int count = 0;
				int next = 0;

				byte[] data = null;
				List<Money> ret = new List<Money>();

				// Every read of the property makes two exchanges: a status request, then the
				// report command.
				PrinterStatus status = SendStatus();
				switch (status.SoftVersion)
				{
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP0502:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 32;
						count = 4;
						next = 5;
						break;
					case PrinterStatus.Version.EP05AR:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 26;
						count = 4;
						next = 4;
						break;
					case PrinterStatus.Version.EP01:
					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax, status.SoftVersion));
				}

				for (int i = 0; i < count; i++)
				{
					ret.Add(new Money(ConvertByteArrayToInt(data, start + i * next, 4)));
				}

				return ret.ToArray();
			}
		}
		/// <summary>
		/// Refund totals per payment type from the same reply: four values from offset 99 with
		/// stride 5, or from 86 with stride 4 on EP05AR.
		/// </summary>
		QuaneRen.Globals.Units.Money[] RefundPaymentSums
		{
			get
			{
				int start = 0;
				int count = 0;
				int next = 0;

				byte[] data = null;
				List<Money> ret = new List<Money>();

				PrinterStatus status = SendStatus();
				switch (status.SoftVersion)
				{
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP0502:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 99;
						count = 4;
						next = 5;
						break;
					case PrinterStatus.Version.EP05AR:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 86;
						count = 4;
						next = 4;
						break;
					case PrinterStatus.Version.EP01:
					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax, status.SoftVersion));
				}

				for (int i = 0; i < count; i++)
				{
					ret.Add(new Money(ConvertByteArrayToInt(data, start + i * next, 4)));
				}

				return ret.ToArray();
			}
		}

		/// <summary>
		/// Six refund totals: from the report reply at offset 69 with stride 5, or 56 with stride 4
		/// on EP05AR; EP01 reads them with ReadCounter and takes six values from offset 0 with
		/// stride 5.
		/// </summary>
		QuaneRen.Globals.Units.Money[] RefundTaxSums
		{
			get
			{
				int start = 0;
				int count = 0;
				int next = 0;

				byte[] data = null;
				List<Money> ret = new List<Money>();

				PrinterStatus status = SendStatus();
				switch (status.SoftVersion)
				{
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP0502:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 69;
						count = 6;
						next = 5;
						break;
					case PrinterStatus.Version.EP05AR:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 56;
						count = 6;
						next = 4;
						break;
					case PrinterStatus.Version.EP01:
						ArrayList tmp = new ArrayList();
						tmp.AddRange(ConvertIntToByteArray(22, 2));
						tmp.AddRange(new byte[2] { 0, 1 });
						//sección
						count = 6;
						//cargamos la información
						tmp.Clear();
						// The ReadCounter payload is counter 12461 as two little-endian bytes
						// followed by 0x10 and count*10, which is 60.
						tmp.AddRange(ConvertIntToByteArray(12461, 2));
						tmp.AddRange(new byte[2] { 0x10, (byte)(count * 10) });
						data = SendCommand(Command.ReadCounter, (byte[])tmp.ToArray(typeof(byte)));

						start = 0;
						next = 5;
						break;
					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax, status.SoftVersion));
				}

				for (int i = 0; i < count; i++)
				{
					ret.Add(new Money(ConvertByteArrayToInt(data, start + i * next, 4)));
				}

				return ret.ToArray();
			}
		}

		/// <summary>
		/// Six sales totals: from offset 2 in the report reply with stride 5, or stride 4 on EP05AR
		/// (2, 6, 10 and so on); EP01 reads them with ReadCounter from counter 12317.
		/// </summary>
		QuaneRen.Globals.Units.Money[] SalesTaxSums
		{
			get
			{
				int start = 0;
				int count = 0;
				int next = 0;

				byte[] data = null;
				List<Money> ret = new List<Money>();

				PrinterStatus status = SendStatus();
				switch (status.SoftVersion)
				{
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP0502:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 2;
						count = 6;
						next = 5;
						break;
					case PrinterStatus.Version.EP05AR:
						data = SendCommand(Command.PrintLastReportTerminal);
						start = 2;
						count = 6;
						next = 4;
						break;
					case PrinterStatus.Version.EP01:
						ArrayList tmp = new ArrayList();
						tmp.AddRange(ConvertIntToByteArray(22, 2));
						tmp.AddRange(new byte[2] { 0, 1 });
						//devuelve las secciones
						count = 6;
						//cargamos las secciones
						tmp.Clear();
						tmp.AddRange(ConvertIntToByteArray(12317, 2));
						tmp.AddRange(new byte[2] { 0x10, (byte)(count * 10) });
						data = SendCommand(Command.ReadCounter, (byte[])tmp.ToArray(typeof(byte)));

						start = 0;
						next = 5;
						break;
					default:
						throw new FiscalPrinterException(string.Format(CultureStrings.NotReciveTax, status.SoftVersion));
				}

				for (int i = 0; i < count; i++)
				{
					ret.Add(new Money(ConvertByteArrayToInt(data, start + i * next, 4)));
				}

				return ret.ToArray();
			}
		}

		/// <summary>
		/// Adds the six values of SalesTaxSums, costing one status request and one report request.
		/// </summary>
		public Money GetSalesSum()
		{
			Log.Write("Получение суммы продаж", Log.MessageType.Service, this);

			Money ret = new Money(0);
			foreach (Money m in SalesTaxSums)
			{
				ret += m;
			}
			return ret;
		}

		/// <summary>
		/// Same as GetSalesSum, over RefundTaxSums.
		/// </summary>
		public Money GetRefundSum()
		{
			Log.Write("Получение суммы возвратов", Log.MessageType.Service, this);

			Money ret = new Money(0);
			foreach (Money m in RefundTaxSums)
			{
				ret += m;
			}
			return ret;
		}

		/// <summary>
		/// Builds a comma-separated list with the last total first and the rest after it in order:
		/// totals a, b, c, d give "d,a,b,c", each formatted with "S". An empty array gives an empty
		/// string.
		/// </summary>
		public string GetSalesSumByPayment()
		{
			Log.Write("Получение суммы продаж по типам оплаты", Log.MessageType.Service, this);

			string retVal = "";
			Money[] sums = SalesPaymentSums;

			if (sums.Length > 0)
				retVal += sums[sums.Length - 1].ToString("S");

			for (int i = 0; i < sums.Length - 1; i++)
			{
				if (retVal.Length > 0)
					retVal += ",";

				retVal += sums[i].ToString("S");
			}

			return retVal;
		}

		/// <summary>
		/// Same ordering and format as GetSalesSumByPayment, over RefundPaymentSums.
		/// </summary>
		public string GetRefundSumByPayment()
		{
			Log.Write("Получение суммы возвратов по типам оплаты", Log.MessageType.Service, this);

			string retVal = "";
			Money[] sums = RefundPaymentSums;

			if(sums.Length > 0)
				retVal += sums[sums.Length-1].ToString("S");

			for (int i = 0; i < sums.Length - 1; i++)
			{
				if(retVal.Length > 0)
					retVal += ",";

				retVal += sums[i].ToString("S");
			}

			return retVal;
		}

		/// <summary>
		/// Same ordering and format as GetSalesSumByPayment, over SalesTaxSums.
		/// </summary>
		public string GetSalesSumByTax()
		{
			Log.Write("Получение суммы продаж по налоговым ставкам", Log.MessageType.Service, this);

			string retVal = "";
			Money[] sums = SalesTaxSums;

			if (sums.Length > 0)
				retVal += sums[sums.Length - 1].ToString("S");

			for (int i = 0; i < sums.Length - 1; i++)
			{
				if (retVal.Length > 0)
					retVal += ",";

				retVal += sums[i].ToString("S");
			}

			return retVal;
		}

		/// <summary>
		/// Same ordering and format as GetSalesSumByPayment, over RefundTaxSums.
		/// </summary>
		public string GetRefundSumByTax()
		{
			Log.Write("Получение суммы возвратов по налоговым ставкам", Log.MessageType.Service, this);

			string retVal = "";
			Money[] sums = RefundTaxSums;

			if (sums.Length > 0)
				retVal += sums[sums.Length - 1].ToString("S");

			for (int i = 0; i < sums.Length - 1; i++)
			{
				if (retVal.Length > 0)
					retVal += ",";

				retVal += sums[i].ToString("S");
			}

			return retVal;
		}
		#endregion

		#region Нефискальная печать (служебный отчет)
		public void EndTransPrint()
		{
			Log.Write("Завершение печати служебного отчета", Log.MessageType.Service, this);
			// Sends the EndTransPrint command with the single byte 255; SetNoPrintToControlType
			// sends the same command with 254.
			SendCommand(Command.EndTransPrint, new byte[]{255});
		}

		public void SetNoPrintToControlType()
		{
			SendCommand(Command.EndTransPrint, new byte[] { 254 });
		}

        public void TransPrint(string line)
		{
            Log.Write("Печать строки служебного отчета" + line, Log.MessageType.Service, this);

			// Lines are cut to Const.TextLineLength and an empty line becomes one space; the
			// payload is the length byte followed by the text.
			if (line.Length > Const.TextLineLength)
				line = line.Substring(0, Const.TextLineLength);
			if (line.Length == 0)
				line = " ";

			List<byte> dat = new List<byte>();
			dat.Add((byte)line.Length);
			dat.AddRange(ConvertStringToEpsonString(line));

			SendCommand(Command.TransPrint, dat.ToArray());
		}
		#endregion

		#region Штрихкод
        public void PrintBarcode(string barcode)
        {
            Log.Write(string.Format("Печать штрихкода: ({0})", barcode), Log.MessageType.Service, this);

            List<byte> dat = new List<byte>();
            // Barcodes are cut to 16 characters and encoded like other text, behind a length byte.
            if (barcode.Length > 16)
                barcode = barcode.Substring(0, 16);
            dat.Add((byte)barcode.Length);
            dat.AddRange(ConvertStringToEpsonString(barcode));

            SendCommand(Command.PrintBarcode, dat.ToArray());
        }
		#endregion

		#region печать графики
		public void LoadBMP(Bitmap bmp)
		{
            Log.Write("Загрузка логотипа", Log.MessageType.Service, this);
			
            List<byte> data = new List<byte>();
			
            // Header payload: two zero bytes and the byte 1, then width and height of the
            // converted logo as two-byte little-endian values; the pixels travel separately as
            // enqData blocks.
            data.AddRange(ConvertIntToByteArray(0, 2));
			data.Add(1);

            int? rightX = null;
            // Narrower images get a right edge rounded up to a multiple of 8, so width 100 gives
            // 104 and 96 stays 96; images at least Const.maxLogoWidth wide pass null.
            if (bmp.Width < Const.maxLogoWidth)
            {
                rightX = (bmp.Width / 8 + (bmp.Width % 8 == 0 ? 0 : 1)) * 8;
            }

            bool[,] logo = FiscalPrinterHelper.ConvertBmp(bmp, Const.maxLogoWidth, Const.maxLogoHeight, rightX, null);

			// Dimension 0 of the array is sent as the width and dimension 1 as the height,
			// matching the loop order below.
			data.AddRange(ConvertIntToByteArray(logo.GetLength(0), 2));
			data.AddRange(ConvertIntToByteArray(logo.GetLength(1), 2));

            List<List<byte>> bytes = new List<List<byte>>();

			byte curByte = 0;
            int curBit = 0;
            List<byte> curList = new List<byte>();

            // Pixels are packed row by row, eight per byte with the first pixel in the most
            // significant bit; bits run on across row ends, and each 64 bytes form one block.
            for (int j = 0; j < logo.GetLength(1); j++)
			{
                for (int i = 0; i < logo.GetLength(0); i++)
				{
					//если есть бит в значении, то пишем его под индексом = curBit(0..7), начиная с начала byte, т.е. байта <-[012345678]
                    curByte |= (byte)((logo[i, j] ? 1 : 0) << (7 - curBit));

                    //переходим к следующему биту
                    if ((++curBit) == 8)
					{
						curList.Add(curByte);
                        curBit = 0;
                        curByte = 0;
					}

					//большой блок не может быть отослан
					if (curList.Count == 64)
					{
                        bytes.Add(curList);
                        curList = new List<byte>();
					}
				}
			}
			
			//канчаем листы
            if (curList.Count > 0)
            {
                // A shorter final block holds the remaining full bytes.
                bytes.Add(curList);
            }


			//контрольные суммы, два перезльных байта: +только младший байт суммы всего блока
            int sumIndex;
            // Each block gets one extra byte, the negated low byte of its sum, so all its bytes
            // add to 0 modulo 256: a block summing to 0x3A gets 0xC6, and a full block grows to 65
            // bytes.
            foreach (List<byte> b in bytes)
            {
                sumIndex = 0;
                foreach (byte l in b)
					sumIndex = (byte)(sumIndex + l);
                b.Add((byte)(-sumIndex));
			}

			// The header is the command payload; while reading the reply, ReceivePacket writes
			// each block when the printer sends byte 5 and requires 0x06 after it.
			SendCommand(Command.TransmitBlock, data.ToArray(), bytes);
		}
		#endregion

	}
	#endregion
}
