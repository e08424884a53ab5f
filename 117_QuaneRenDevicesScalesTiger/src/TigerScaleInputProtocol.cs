#region

using System;
using System.Globalization;
using System.Text;
using System.IO.Ports;

#endregion

namespace QuaneRen.Devices.Scales.Tiger
{
	/// <summary>
	/// Протокол подключения для весов Tiger
	/// </summary>
	internal class TigerScaleInputProtocol
	{
		/// <summary>
		/// Список команд
		/// </summary>
		public enum Command : byte
		{
			SetTare = 1,
			SetPrice = 2,
			GetTotal = 3,
			/// <summary>
			/// Запрос веса (как GetDisplayWeight в протоколе весов Масса-К)
			/// </summary>
			Draw100 = 69
		}

		/// <summary>
		/// COM-порт пользователя
		/// </summary>
		protected Port Port;
		private bool _isOpen;
		protected SerialPort ComPort;

		/// <summary>
		/// Инициализация нового экземпляра класса
		/// </summary>
		public TigerScaleInputProtocol()
		{
			ComPort = new SerialPort();
		}

		/// <summary>
		/// Подключиться
		/// </summary>
		/// <param name="port"></param>
		public void Connect(Port port)
		{
			// Only USB and serial ports are accepted.
			if (port.Type != PortType.USB && port.Type != PortType.Serial)
			{
				throw new DeviceException(TigerStrings.GetString(1));
			}

			Port = port;
			ComPort = new SerialPort(port.ToString());
			ComPort.BaudRate = 4800;
			ComPort.DataBits = 8;
			ComPort.Parity = Parity.Even;
			ComPort.StopBits = StopBits.One;
			ComPort.ReadTimeout = 500;

			ComPort.Open();
			_isOpen = true;
		}

		/// <summary>
		/// Статус
		/// </summary>
		public bool IsOpen
		{
			get { return _isOpen; }
		}

		/// <summary>
		/// Разорвать соединение
		/// </summary>
		public void Disconnect()
		{
			ComPort.Close();
			_isOpen = false;
		}

		/// <summary>
		/// Пишет в буфер данных команду
		/// </summary>
		/// <param name="cmd"> Команда </param>
		public void SendCommand(Command cmd)
		{
			if (!IsOpen)
			{
				throw new DeviceException(TigerStrings.GetString(5));
			}

			byte[] cmdBuffer = new byte[3];

			cmdBuffer[0] = 0x00;
			cmdBuffer[1] = 0x00;
			cmdBuffer[2] = (byte)cmd;

			// Stale bytes are dropped first so that the next GetData reads only this command's
			// reply.
			ClearBufer();
			ComPort.Write(cmdBuffer, 0, cmdBuffer.Length);
		}

		private void SendCommand(Command cmd, uint param)
		{
			if (!IsOpen)
			{
				throw new DeviceException(TigerStrings.GetString(5));
			}
			
			byte[] cmdBuffer = new byte[9];

			cmdBuffer[0] = 0x00;
			cmdBuffer[1] = 0x00;
			cmdBuffer[2] = (byte)cmd;

			string Params = param.ToString(CultureInfo.InvariantCulture);
			// Values above six digits keep their leading six digits, so 1234567 is sent as 123456.
			if(Params.Length > 6)
				Params = Params.Substring(0, 6);
			Params = new string('0', 6 - Params.Length) + Params;

			for (int i = 0; i < Params.Length; i++)
			{
				// Digits are written in reverse: the leftmost digit lands at index 8 and the last
				// at index 3. For example, 1250 pads to "001250" and is sent as
				// '0','5','2','1','0','0'.
				cmdBuffer[8-i] = Encoding.ASCII.GetBytes(new [] {Params[i]})[0];
			}
			
			ClearBufer();
			ComPort.Write(cmdBuffer, 0, cmdBuffer.Length);
		}

		/// <summary>
		/// Пишет в буфер данных команду
		/// </summary>
		/// <param name="cmd"> Команда </param>
		public void SendCommand1B(Command cmd)
		{
			if (!IsOpen)
			{
				throw new DeviceException(TigerStrings.GetString(5));
			}

			ClearBufer();
			ComPort.Write(new [] { (byte)cmd }, 0, 1);
		}

		/// <summary>
		/// Читает из буфера данные и парсит их
		/// </summary>
		/// <returns> Сумма к оплате за товар в десятичной системе счисления </returns>
		public uint GetData()
		{
			if (!IsOpen)
			{
				throw new DeviceException(TigerStrings.GetString(5));
			}

			byte[] result = new byte[1];
			string str = "";
			string strInt = "";		

			ulong length = 6;
			// The six bytes of the reply are read, each awaited up to ReadTimeout (set in Connect).
			try
			{
				while (length > 0 && ComPort.Read(result, 0, 1) == 1)
				{
					str += Encoding.ASCII.GetString(new [] { result[0] });
					length--;
				}
			}
			catch (TimeoutException)
			{
			}

			// A reply that stops short of six bytes within the timeout throws.
			if (length != 0)
			{
				throw new DeviceException(TigerStrings.GetString(4));
			}

			// The scale sends the amount least significant digit first, so the string is reversed
			// before parsing. For example, the bytes "000521" read back as 125000.
			for (int i = str.Length - 1; i >= 0; i--)
			{
				strInt += str[i];
			}

			uint total;
			bool succes = uint.TryParse(strInt, out total);

			// A reply with non-digit characters yields zero instead of an exception.
			return succes ? total : 0;
		}

		/// <summary>
		/// Очищает буфер обмена от мусорных значений
		/// </summary>
		private void ClearBufer()
		{
			int count = ComPort.BytesToRead;

			if (count > 0)
			{
				var temp = new byte[count];

				ComPort.Read(temp, 0, count);
			}

		}
	}
}
