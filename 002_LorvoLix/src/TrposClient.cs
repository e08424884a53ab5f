/*
 * Performs one request and reply per TCP connection. Each exchange connects, sends the bytes,
 * reads a length-prefixed reply and closes. A one-shot timer armed before connecting closes the
 * socket when the wait runs out, ending a blocked call. The socket and timer fields are replaced
 * on each exchange, so calls on one instance must not overlap.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Timers;

namespace LorvoLix
{
    internal class TrposClient
    {
        private bool _clientRuning;
        private Socket _clientSocket;
        private readonly IPAddress _ipAddress;
        private IPEndPoint _ipEndPoint;
        private readonly int _port;
        private readonly int _timeOut;
        private Timer _timer;

        public bool ClientRuning
        {
            get { return _clientRuning; }
        }

        internal TrposClient(string ipAddress, int port, int timeOut)
        {
            if (string.IsNullOrEmpty(ipAddress))
            {
                throw new ArgumentException("IpAddress");
            }
            // IPAddress.Parse accepts only a literal address, so a host name throws here.
            _ipAddress = IPAddress.Parse(ipAddress);
            _port = port;
            _timeOut = timeOut;
        }

        internal byte[] SendAndReceiveMessage(byte[] message)
        {
            try
            {
                // The timer starts before Connect, so the connect time counts toward the timeout.
                TimerInitialize(_timeOut);
                Connect();
                Sender(message);
                var result = Receiver();
                StopTimer();
                Disconnect();
                return result;
            }
            catch (Exception ex)
            {
                Disconnect();
                StopTimer();
                // Callers get a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        private void Connect()
        {
            _ipEndPoint = new IPEndPoint(_ipAddress, _port);
            _clientSocket = new Socket(_ipEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            _clientSocket.Connect(_ipEndPoint);
            _clientRuning = true;
        }

        private void Sender(byte[] message)
        {
             _clientSocket.Send(message);  
        }

        private byte[] Receiver()
        {
            if (_clientSocket.Connected)
            {
                var buffer = new byte[1024*64];
                // The reply starts with its body length in two bytes, high byte first; it may arrive
                // in several TCP segments, so reading goes on until the whole body is in.
                var bytesRead = _clientSocket.Receive(buffer);
                var received = bytesRead;
                // For example, header bytes 0x01 0x2C announce a 300-byte body, so reading
                // continues until 302 bytes are in. A zero-byte read, which means the peer closed
                // the connection, ends the loop early.
                while (received > 0 && (bytesRead < 2 || bytesRead < 2 + (buffer[0] << 8 | buffer[1])))
                {
                    received = _clientSocket.Receive(buffer, bytesRead, buffer.Length - bytesRead, SocketFlags.None);
                    bytesRead += received;
                }
                return ChangeToCorrect(buffer, bytesRead);
            }
            // If the socket is not connected, an empty array is returned instead of an exception.
            return new byte[0];
        }

        /// <summary>
        /// Copies the first length bytes, so the 64 KiB buffer is trimmed to the bytes actually
        /// received.
        /// </summary>
        private static byte[] ChangeToCorrect(byte[] message, int length)
        {
            var result = new byte[length];
            for (var i = 0; i < length; i++)
            {
                result[i] = message[i];
            }
            return result;
        }
        
        private void Disconnect()
        {
            _clientRuning = false;
            _clientSocket.Close();
        }

        private void TimerInitialize(int interval = 180000)
        {
            // With AutoReset off, the timer fires at most once per exchange.
            _timer = new Timer(interval) {AutoReset = false};
            _timer.Elapsed += OnTimedEvent;
            _timer.Start();
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            Disconnect();
            StopTimer();
            throw new Exception("Истек интервал времени ожидания ответа от ppServer");
        }

        private void StopTimer()
        {
            _timer.Stop();
            _timer.Close();
        }
    }
}
