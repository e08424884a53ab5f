/*
 * Stream over a connected socket. It passes the standard Stream members on to an inner
 * NetworkStream and adds timed Read and Write calls. The timed calls run Socket.Select on the
 * socket field while the data moves through the NetworkStream, so both must refer to the same
 * socket. A timeout or a closed peer is reported as SocketDeviceException.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice
{
	#region using

	using System;
	using System.Net.Sockets;
	using Device;
	using System.IO;
	using System.Collections;

	#endregion

	/// <summary>
	/// Summary description for SocketStream.
	/// </summary>
	public class SocketStream : DeviceStream
	{
		#region Const
		const int defaultReadTimeout = 60000;
		const int defaultWriteTimeout = 60000;
		#endregion
		private System.Net.Sockets.NetworkStream stream;
		private System.Net.Sockets.Socket socket;

		#region Constructors

		internal SocketStream(Socket socket)
		{
			this.socket = socket;
			stream = new System.Net.Sockets.NetworkStream (socket);

			SetDefaultTimeouts (stream);
		}

		internal SocketStream(Socket socket, bool ownsSocket)
		{
			this.socket = socket;
			// ownsSocket decides whether closing this stream also closes the socket; the
			// one-argument constructor leaves that to NetworkStream's default, which does not
			// close it.
			stream = new System.Net.Sockets.NetworkStream (socket, ownsSocket);

			SetDefaultTimeouts (stream);
		}

		internal SocketStream(Socket socket, System.IO.FileAccess access)
		{
			this.socket = socket;
			stream = new System.Net.Sockets.NetworkStream (socket, access);

			SetDefaultTimeouts (stream);
		}

		internal SocketStream(Socket socket, System.IO.FileAccess access, bool ownsSocket)
		{
			this.socket = socket;
			stream = new System.Net.Sockets.NetworkStream (socket, access, ownsSocket);

			SetDefaultTimeouts (stream);
		}

		private static void SetDefaultTimeouts(NetworkStream stream)
		{
		}

		#endregion

		#region Stream

		public override System.IAsyncResult BeginRead(byte[] buffer, int offset, int size, System.AsyncCallback callback, object state)
		{
			return stream.BeginRead(buffer, offset, size, callback, state);
		}

		public override System.IAsyncResult BeginWrite(byte[] buffer, int offset, int size, System.AsyncCallback callback, object state)
		{
			return stream.BeginWrite(buffer, offset, size, callback, state);
		}

		public override void Close()
		{
			stream.Close();
		}

		public override int EndRead(System.IAsyncResult asyncResult)
		{			
			return stream.EndRead (asyncResult);
		}

		public override void EndWrite(System.IAsyncResult asyncResult)
		{			
			stream.EndWrite (asyncResult);
		}

		public override void Flush()
		{
			stream.Flush ();
		}

		public override int Read(byte[] buffer, int offset, int size)
		{
			return stream.Read (buffer, offset, size);
		}

		/// <summary>
		/// Keeps reading until size bytes have arrived, waiting up to microSeconds for the socket
		/// to become readable before each chunk. For example, with size 10 a first chunk of 4
		/// leaves bytesLeft at 6, and the next read fills offset+4 with up to 6 bytes. Each wait
		/// starts over, so the whole call can take longer than microSeconds.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int size, int microSeconds)
		{
			int bytesLeft = size;
			int bytesRead = 1; // для начала цикла

			ArrayList socketList = new ArrayList (1);

			while ((bytesLeft>0) && (bytesRead>0))
			{
				socketList.Clear();
				socketList.Add (socket);

				// Select removes the socket from the list if it does not become readable in time,
				// so an empty list means the wait timed out.
				Socket.Select (socketList, null, null, microSeconds);

				if (socketList.Count==0)
					throw new SocketDeviceException (CultureStrings.ReadTimeOut);

				bytesRead = stream.Read (buffer, offset+size-bytesLeft, bytesLeft);

				// A zero-byte read right after Select reported the socket readable means the peer
				// closed the connection.
				if (bytesRead==0)
					throw new SocketDeviceException (CultureStrings.RemouteSideClosed);

				bytesLeft -= bytesRead;
			}

			// Every other way out of the loop throws, so the result equals size, or 0 when size is
			// 0.
			return size-bytesLeft;
		}
        
		public override void Reset()
		{
		}

		/// <summary>
		/// NetworkStream does not support seeking, so Seek, SetLength, Length and setting Position
		/// all throw NotSupportedException.
		/// </summary>
		public override long Seek (long offset, SeekOrigin origin)
		{
			return stream.Seek (offset, origin);
		}

		public override void SetLength(long value)
		{
			stream.SetLength (value);
		}

		public override void Write (byte[] buffer, int offset, int size)
		{
			stream.Write (buffer, offset, size);
		}

		public override void Write (byte[] buffer, int offset, int size, int microSeconds)
		{
			ArrayList socketList = new ArrayList (1);
			
			socketList.Add (socket);

			// The socket is waited on once for writability; the write that follows blocks and is
			// not itself limited by microSeconds.
			Socket.Select (null, socketList, null, microSeconds);

			// An empty list after Select means the socket did not become writable in time.
			if (socketList.Count==0)
				throw new SocketDeviceException (CultureStrings.WriteTimeOut);

			stream.Write (buffer, offset, size);
		}

		public override bool CanRead 
		{
			get { return stream.CanRead; }
		}

		public override bool CanSeek 
		{
			get { return stream.CanSeek;}
		}

		public override bool CanWrite
		{
			get { return stream.CanWrite; }
		}

		/// <summary>
		/// Added beyond Stream so callers can poll NetworkStream.DataAvailable before reading.
		/// </summary>
		public virtual bool DataAvailable
		{
			get { return stream.DataAvailable; }
		}
        
		public override long Length
		{
			get { return stream.Length; }
		}

		public override long Position
		{
			get { return stream.Position; }
			set { stream.Position = value; }
		}
        

		#endregion
	}
}
