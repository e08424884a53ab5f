/*
 * Exchanges request and reply datagrams with a payment terminal. SendAndReceiveMessage opens a
 * fresh UdpClient and sends a packet made of a sync byte, three zero bytes, the 8-byte Un and an
 * optional body. It then waits for a reply whose first byte matches the sync byte, answering Busy
 * or Pooling replies with a header-only packet. On a socket timeout it reconnects, raises the sync
 * byte and resends, and it returns null once the attempts run out. The caller gets the reply
 * without its first four bytes.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace AlriLia
{
	/// <summary>
	/// Клас для отправки и получения сообщений
	/// </summary>
	public class PosUdpClient
	{
		public PosUdpClient(string ipAddress, int port, int timeOut, int attemptsCount)
		{
			if (string.IsNullOrEmpty(ipAddress))
			{
				throw new ArgumentException("IpAddress");
			}

			// IPAddress.Parse throws FormatException for text that is not an address, so a bad
			// setting fails at construction.
			this._ipAddress = IPAddress.Parse(ipAddress);
			this._port = port;

			this._timeOut = timeOut;

			this._attemptsCount = attemptsCount;
		}

		/// <summary>
		/// отправляет и получает сообщения
		/// </summary>
		/// <param name="un">UN</param>
		/// <param name="message">Сообщение</param>
		/// <returns>Ответ</returns>
		public byte[] SendAndReceiveMessage(byte[] un, byte[] message)
		{
			// The Un fills bytes 4 to 11 of every packet and is compared against bytes 5 to 12 of
			// a successful reply, so its length is fixed.
			if (un.Length != 8)
				throw new Exception("UN is not 8 bytes!");

			this._un = un;

			byte[] response;
			// The sync byte doubles as the attempt number. It starts at 1 and each retry uses the
			// next value, so Receiver ignores replies to earlier attempts.
			byte syncronizationByte = 1;

			Connect();
			Sender(syncronizationByte, message);

			while (true)
			{
				try
				{
					response = Receiver(syncronizationByte);
				}
				catch (SocketException)
				{
					++syncronizationByte;
					// With _attemptsCount 3, the first two timeouts move the byte to 2 and 3 and
					// resend each time. The third timeout makes it 4 and returns null, after three
					// sends in total.
					if (syncronizationByte > this._attemptsCount) // количество попыток
					{
						Disconnect();
						return null;
					}
					else
					{
						try
						{
							Disconnect();
							Connect();
							// Both pauses use _timeOut, the same milliseconds value given to the
							// socket as ReceiveTimeout.
							Thread.Sleep(this._timeOut);
							Sender(syncronizationByte, message);
							Thread.Sleep(this._timeOut);
						}
						catch (Exception)
						{
							Disconnect();
							return null;
						}
					}

					// Продолжаем заново
					continue;
				}
				catch (Exception)
				{
					Disconnect();
					return null;
				}

				// Выход из цикла
				break;
			}
			Disconnect();
			return CorrectOut(response);
		}

		/// <summary>
		/// Обрезает пакет для получения только тела сообщения
		/// </summary>
		/// <param name="result">пакет</param>
		/// <returns>тело сообщения</returns>
		private byte[] CorrectOut(byte[] result)
		{
			List<byte> outputBytes = new List<byte>(result);
			// Strips the sync byte and the three bytes after it, so the caller's array starts with
			// the status byte.
			outputBytes.RemoveRange(0, 4);

			return outputBytes.ToArray();
		}

		/// <summary>
		/// Подключение
		/// </summary>
		private void Connect()
		{
			/* Инициалицазия объектов */
			this._ipEndPoint = new IPEndPoint(this._ipAddress, this._port);
			this._udp = new UdpClient() { Client = { ReceiveTimeout = _timeOut } };
		}

		/// <summary>
		/// Отправка сообщения
		/// </summary>
		/// <param name="synchroByte">Синхробайт</param>
		/// <param name="message">Тело сообщения</param>
		private void Sender(byte synchroByte, byte[] message)
		{
			/* Подготовка пакета */
			byte[] buf = PrepareMessage(synchroByte, message);

			/* Отправка пакета */
			_udp.Send(buf, buf.Length, _ipEndPoint);
		}

		/// <summary>
		/// Подготовка сообщения к отправке
		/// </summary>
		/// <param name="synchroByte">Синхробайт</param>
		/// <param name="message">Тело сообщения</param>
		/// <returns>Пакет UDP</returns>
		private byte[] PrepareMessage(byte synchroByte, byte[] message)
		{
			List<byte> tempList = new List<byte>
                {
                    synchroByte,
                    0x00,
                    0x00,
                    0x00
                };
			tempList.AddRange(_un);
			if (message != null && message.Length > 0)
			{
				tempList.AddRange(message);
			}
			return tempList.ToArray();
		}

		/// <summary>
		/// Получает сообщение
		/// </summary>
		/// <returns>Ответ</returns>
		private byte[] Receiver(byte syncronizationByte)
		{
			if (_udp != null)
			{
				byte[] rbyte;

				while (true)
				{
					Thread.Sleep(300);

					rbyte = _udp.Receive(ref _ipEndPoint);

					// Packets with a different sync byte are dropped, and the loop reads again.
					if (rbyte[0] == syncronizationByte)
					{
						// A Busy or Pooling status gets a header-only packet in reply and waiting
						// continues. Any other status ends the loop.
						if (rbyte[4] == (byte)ResponseCodeEnum.Busy || rbyte[4] == (byte)ResponseCodeEnum.Pooling)
						{
							Sender(syncronizationByte, null);
						}

						if (rbyte[4] != (byte)ResponseCodeEnum.Pooling && rbyte[4] != (byte)ResponseCodeEnum.Busy)
						{
							break;
						}
					}
				}

				if (rbyte[4] == (byte)ResponseCodeEnum.Success)
				{
					if (!IsCorrectUn(rbyte))
					{
						throw new Exception("Ошибка связи. Неверный UN");
					}
				}

				return rbyte;
			}
			// This empty array is returned only when no socket exists, which Connect prevents.
			return new byte[0];
		}

		/// <summary>
		/// Закрытие соединения
		/// </summary>
		private void Disconnect()
		{
			this._udp.Close();
		}

		private bool IsCorrectUn(byte[] message)
		{
			for (int i = 0; i < 8; ++i)
			{
				if (message[i + 5] != _un[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Enum ответ 
		/// </summary>
		private enum ResponseCodeEnum
		{
			Success = 0x02,
			Busy = 0x01,
			Pooling = 0x03
		}

		#region Fields

		readonly int _port;
		readonly int _timeOut;
		readonly int _attemptsCount;
		readonly IPAddress _ipAddress;

		IPEndPoint _ipEndPoint;
		UdpClient _udp;

		byte[] _un;

		#endregion
	}
}
