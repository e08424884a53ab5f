/*
 * Implements IDataIo over TCP. Open checks that the Port is of type IP, remembers it and connects,
 * replacing any earlier client. Afterwards IsOpen only reports whether a TcpClient object is held,
 * not whether the peer is still reachable. Strings are sent in code page 1251, and a read returns
 * whatever bytes arrive in one burst. A socket or I/O failure during connect, write or read is
 * logged, drops the client and surfaces as a DeviceException, so Open must be called again before
 * further use.
 */
using System;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.Devices;


namespace QuaneRen.Devices.Scales.Tiger
{
	internal class EthernetDataIo : IDataIo
	{
		private TcpClient _socket;
		private Port _port;
        /// <summary>
        /// Milliseconds, applied as ReceiveTimeout; a read that waits longer fails with an
        /// IOException, which ReadData turns into a DeviceException after disconnecting.
        /// </summary>
        private const int _readTimeOut = 8000;
		#region Private Mthods
		private void Connect()
		{
			try
			{
				// Drops any previous client first, so calling Open twice does not leave an earlier
				// connection open.
				Disconnect();
				_socket = new TcpClient();
				_socket.Connect(_port.IPAddress, _port.Number);
                _socket.ReceiveTimeout = _readTimeOut;
				_socket.LingerState.Enabled=false;
				_socket.LingerState.LingerTime=0;
				_socket.NoDelay=true;
			}
			catch(SocketException ex)
			{
				// The socket message is appended on a second line after the localized text, and
				// the client is discarded so IsOpen stays false.
				Log.Write(ex,this);
				Disconnect();
				throw new DeviceException(
					string.Format("{0}{1}{2}",TigerStrings.GetString(2),Environment.NewLine,ex.Message),ex);
			}
			catch(Exception ex)
			{
				Log.Write(ex,this);
				Disconnect();
				throw new DeviceException(TigerStrings.GetString(3),ex);
			}

		}

		/// <summary>
		/// Прерывает соединение по, если оно есть.
		/// </summary>
		private void Disconnect()
		{
			if (_socket != null) 
			{
				_socket.Close();
				_socket = null;
			}
		}

		#endregion
		#region IDataIo Members

		public bool IsOpen
		{
			get	{ return _socket != null;}
		}

		public void Open(Port port)
		{
			if(port.Type != PortType.IP)
				throw new DeviceException(TigerStrings.GetString(1));

			_port = port;
			Connect();
		}

		public void Close()
		{
			Disconnect();
		}

		public void WriteData(string data)
		{
			WriteData(Encoding.GetEncoding(1251).GetBytes(data));
		}

		public void WriteData(byte[] data)
		{
            try
            {
                // This DeviceException is neither a SocketException nor an IOException, so it
                // passes the catch blocks unchanged.
                if (!IsOpen)
                    throw new DeviceException(TigerStrings.GetString(5));
      
                _socket.GetStream().Write(data,0,data.Length);
            }
            catch (SocketException ex)
            {
                //Exception if server goes down.
                Log.Write(ex, this);
                Disconnect();
                throw new DeviceException(TigerStrings.GetString(2));
            }
            catch (IOException ex)
            {
                //Exception if server goes down.
                Log.Write(ex, this);
                Disconnect();
                throw new DeviceException(TigerStrings.GetString(2));
            }
		}

        public byte[] ReadData(int length)
        {
            try
            {
                if (!IsOpen)
                    throw new DeviceException(TigerStrings.GetString(5));

                NetworkStream networkStream;
                networkStream = _socket.GetStream();
                ArrayList result = new ArrayList();
                if (networkStream.CanRead)
                {
                    byte[] readData = new byte[1024];
                    // Keeps reading only while more bytes are already waiting; bytes that arrive
                    // after a pause are left for the next ReadData call.
                    do
                    {
                        // AddRange appends the whole 1024-byte buffer, then RemoveRange cuts
                        // everything past the old count plus the bytes actually read. Example:
                        // holding 10 bytes, a read of 5 makes the list 1034 long, and 1019 entries
                        // are removed to leave 15.
                        int beginInd = result.Count;
                        int readEnd = networkStream.Read(readData, 0, readData.Length);
                        result.AddRange(readData);
                        beginInd += readEnd;
                        result.RemoveRange(beginInd, result.Count - beginInd);

                    }
                    while (networkStream.DataAvailable);
                    // The list is empty only when the first Read returns 0, which means the peer
                    // closed the connection; that case disconnects and reports message 4. A stream
                    // that cannot read returns an empty array instead.
                    if(result.Count==0)
                    {
                        Disconnect();
                        throw new DeviceException(TigerStrings.GetString(4));
                    }
                }
              
                return (byte[])result.ToArray(typeof(byte));
            }
            catch (SocketException ex)
            {
                //Exception if server goes down.
                Log.Write(ex, this);
                Disconnect();
                throw new DeviceException(TigerStrings.GetString(2));
            }
            catch (IOException ex)
            {
                //Exception if server goes down.
                Log.Write(ex, this);
                Disconnect();
                throw new DeviceException(TigerStrings.GetString(2));
            }
        }

		#endregion
	}
}
