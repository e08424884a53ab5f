/*
 * Runs a background TCP server that takes one client at a time on the given port. For each client
 * it collects bytes until an EndMessageSymbol byte arrives, decodes them with code page 1251 and
 * passes the text to the OnPrintEvent callback. It then answers with a single EndMessageSymbol
 * byte and closes the connection. The listener thread starts in the constructor, and Dispose
 * aborts it and stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;

namespace AlriLia
{
	/// <summary>
	/// Класс перехвата TCP пакетов
	/// </summary>
	public class VirtualTcpPrinter : IDisposable
	{
		private readonly OnPrintEvent _onPrint;
		private const int BufferSize = 8192;
		private readonly Thread _thread;
		private const byte EndMessageSymbol = 0x04;
		private readonly int _port;
		private TcpListener _listener;

		/// <summary>
		/// Конструктор VirtualTCPPrinter
		/// </summary>
		/// <param name="method">
		/// Метод обработки печати
		/// </param>
		/// <param name="port">
		/// Порт,на котором будет работать сервер
		/// </param>
		public VirtualTcpPrinter(OnPrintEvent method, int port)
		{
			_onPrint = method;
			_port = port;
			// _onPrint runs on this thread, not the caller's. Because the thread is a background
			// thread, it does not keep the process alive.
			_thread = new Thread(Run) { IsBackground = true, Name = "VirtualTCPPrinter" };
			//запуск потока
			_thread.Start();
		}

		/// <summary>
		/// Тело запускаемого потока
		/// </summary>
		private void Run()
		{
			try
			{
				List<byte> resul = new List<byte>(100);
				// Listens on all IPv4 interfaces.
				_listener = new TcpListener(new IPAddress(new byte[] { 0, 0, 0, 0 }), _port);
				_listener.Start();//Старт Сервера

				while (true)//Пока выполняется поток
				{
					try
					{
						Socket clientSocket = _listener.AcceptSocket();//Ждём сессии с клиента

						resul.Clear();//Чистим полученное на прошлом шаге

						// This flag stays true unless the client closes before the terminator
						// arrives. In that case the partial data is dropped and _onPrint is not
						// called.
						bool isMessageComplete = true;

						do//Получаем данные от клиента
						{
							// Each read overwrites the shared buffer, so only its first tempSize
							// bytes are copied.
							int tempSize = clientSocket.Receive(this._buffer);//получаем байты

							if (tempSize == 0)//Клиент закрыл соединение
							{
								isMessageComplete = false;
								break;
							}

							for (int i = 0; i < tempSize; ++i)
								resul.Add(_buffer[i]);

							Thread.Sleep(500);

						} while (!resul.Contains(EndMessageSymbol));//Пока не получим в буфере символ конца передачи

						if (!isMessageComplete)
						{
							clientSocket.Close();
							continue;
						}

						// The terminator byte, and anything received with it, stays in the text
						// passed on.
						string result = this._win1251Encoding.GetString(resul.ToArray());

						_onPrint(result);//Передаём данные

						CloseClientSession(clientSocket);//Закрываем сессию с клиентом
					}
					catch (Exception ex)
					{
						// A failed session is logged, and the listener keeps accepting clients.
						QuaneRen.Globals.Log.Write(ex, this);
					}
				}
			}
			catch (ThreadAbortException)
			{
			}
		}

		/// <summary>
		/// завершение сессии с клиентом
		/// </summary>
		/// <param name="client">объект клиента</param>
		private void CloseClientSession(Socket client)
		{
			client.Send(new[] { EndMessageSymbol }, 0x01, SocketFlags.None);
			client.Shutdown(SocketShutdown.Both);
			client.Close();
		}

		/// <summary>
		/// Остановка
		/// </summary>
		private void Abort()
		{
			_thread.Abort("Exit");
			if (_listener != null)
				_listener.Stop();
			_thread.Join();
		}

		#region Реализация интерфейста IDisposable

		/// <summary>
		/// Реализация методов интерфейса IDisposable, который сработает при закрытии объекта.
		/// </summary>
		public void Dispose()
		{
			// Once the thread has stopped, Dispose does nothing, so calling it twice is harmless.
			if ((_thread != null) && _thread.IsAlive)
				Abort();
		}

		#endregion

		#region Fields

		readonly byte[] _buffer = new byte[BufferSize];
		readonly Encoding _win1251Encoding = Encoding.GetEncoding(1251);

		#endregion

		#region Delegates

		/// <summary>
		/// Делегат на отдачу полученной строки для дальнейшей обработки
		/// </summary>
		/// <param name="str">
		/// полученная строка
		/// </param>
		public delegate void OnPrintEvent(string str);

		#endregion
	}
}
