/*
 * Speaks a byte-level command protocol to a Digi scale over a TcpClient. Each command is one
 * command byte, one table byte and optional data, and the first byte of the reply is read as a
 * Consts.Response code. Open stores the port and connects, and the TCP port number is derived from
 * the last part of the IP address. A socket or stream error closes and clears the socket, and the
 * next SendCommand reconnects with the stored port, so Open must have run once before any command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Devices;
using System.Net.Sockets;
using System.Collections;

namespace QuaneRen.Devices.Scales.Digi
{
    class DigiScaleNativeProtocol
    {


        #region App

        /// <summary>
        /// The socket is null whenever the connection is closed; IsOpen and the reconnect in
        /// SendCommand depend on that.
        /// </summary>
        TcpClient socket;
        /// <summary>
        /// Kept from Open so Connect can reconnect after an error.
        /// </summary>
        Port port;

        public bool IsOpen
        {
            get { return socket != null; }
        }

        public void Open(Port port)
        {
            if (port.Type != PortType.Tcp)
                throw new DeviceException(CultureStrings.PortTypeCorrupt);

            this.port = port;

            //1. Connect to server
            Connect();
        }

        public void Close()
        {
            Disconnect();
        }


        /// <summary>
        /// Command byte 241 followed by the table byte and the table data, which is sent as it is.
        /// </summary>
        public void WriteDir(Consts.Tables dir, byte[] dirData)
        {
            //Send Write Dir command
            List<byte> comm = new List<byte>();
            comm.Add(241);
            comm.Add((byte)dir);
            comm.AddRange(dirData);
            Consts.Response SP_ANS = SendCommand(comm);

            switch (SP_ANS)
            {
                case Consts.Response.E1:
                    throw new DeviceException(CultureStrings.WriteError);
                case Consts.Response.E3:
                    throw new DeviceException(CultureStrings.WriteMemoryError);
                case Consts.Response.Ok:
                    return;                    
                default:
                    // An unknown reply is reported with its code in hexadecimal.
                    throw new DeviceException(CultureStrings.UnknownError + " " + SP_ANS.ToString("X"));
            }
        }

        public void DeleteDir(Consts.Tables dir)
        {
            // The loop runs up to three times, but only an E2 reply repeats the command. After
            // three E2 replies the method throws, so the caller can tell that
            // the table was not cleared.
            for (int i = 0; i <= 2; i++)  // таймаут TCP = 2. Пробуем 3 раза
            {
                List<byte> comm = new List<byte>();
                comm.Add(242);
                comm.Add((byte)dir);
                Consts.Response SP_ANS = SendCommand(comm);

                switch (SP_ANS)
                {
                    case Consts.Response.Ok:
                        return;
                    case Consts.Response.E1:
                        throw new DeviceException(CultureStrings.DeleteError);
                    case Consts.Response.E2:
                        if (i == 2)
                            throw new DeviceException(CultureStrings.DeleteError);
                        // The break leaves only the switch, so the loop sends the command again.
                        break;
                    default:
                        throw new DeviceException(CultureStrings.UnknownError);
                }
            }          
        }

        /// <summary>
        /// Command byte 243 with the table byte and the record number as 4 bytes from
        /// Consts.ConvertDECToBCB.
        /// </summary>
        public void DeleteRecord(Consts.Tables dir, int recordNumber)
        {
            //Send Delete Record command
            List<byte> comm = new List<byte>();
            comm.Add(243);
            comm.Add((byte)dir);
            comm.AddRange(Consts.ConvertDECToBCB(recordNumber, 4));
            Consts.Response SP_ANS = SendCommand(comm);

            switch (SP_ANS)
            {
                case Consts.Response.Ok:
                // An E2 reply is accepted the same as Ok.
                case Consts.Response.E2:
                    return;
                case Consts.Response.E1:
                    throw new DeviceException(CultureStrings.DeleteError);
                default:
                    throw new DeviceException(CultureStrings.UnknownError);
            }
        }

        #endregion


        #region Communication


        /// <summary>
        /// Reconnects first if an earlier error cleared the socket; the whole reply is read, but
        /// only its first byte is used.
        /// </summary>
        Consts.Response SendCommand(byte[] commandData)
        {
            if (!IsOpen)
                Connect();

            //Send command
            WriteData(commandData);

            return (Consts.Response)(ReadData()[0]);

        }

        Consts.Response SendCommand(List<byte> commandData)
        {
            return SendCommand(commandData.ToArray());
        }

        void Connect()
        {
            try
            {
                //Get Port
                string[] sap = port.IPAddress.Split(".".ToCharArray());
                int iport;
                if (!int.TryParse(sap[sap.Length - 1], out iport))
                    throw new DeviceException(CultureStrings.PortDataCorrupt);
                iport += 2000;

                // Any previous socket is closed before a new one is made.
                Disconnect();
                socket = new TcpClient();

                //конектимся
                socket.Connect(port.IPAddress, iport);

                //таймаут 8 сек
                socket.ReceiveTimeout = 8000;
                // The 8000 ms receive timeout set above limits how long each Read in ReadData can
                // block.
                socket.LingerState.Enabled = false;
                socket.LingerState.LingerTime = 0;
                socket.NoDelay = true;                

            }
            catch (SocketException sockEx)
            {
                Log.Write(sockEx, this);
                Disconnect();
                throw new DeviceException(String.Format("{0}{1}{2}", CultureStrings.NotConnect, Environment.NewLine, sockEx.Message), sockEx);
            }
            catch (Exception e)
            {
                // Any other failure is rewrapped as PortDataCorrupt, including the DeviceException
                // thrown for a non-numeric last part.
                Log.Write(e, this);
                Disconnect();
                throw new DeviceException(CultureStrings.PortDataCorrupt, e);
            }
        }

        /// <summary>
        /// Does nothing when no socket is open, so error paths can call it more than once.
        /// </summary>
        void Disconnect()
        {
            if (socket != null)
            {
                socket.Close();
                socket = null;
            }
        }

        void WriteData(string data)
        {
            WriteData(Encoding.GetEncoding(1251).GetBytes(data));
        }

        /// <summary>
        /// Errors close the socket before the method rethrows, so the next command reconnects.
        /// </summary>
        void WriteData(byte[] data)
        {
            try
            {
                if (!IsOpen)
                    throw new DeviceException(CultureStrings.DeviceNotOpened);

                NetworkStream networkStream = socket.GetStream();
                networkStream.Write(data, 0, data.Length);
            }
            catch (SocketException sockEx)
            {
                Log.Write(sockEx, this);
                Disconnect();
                throw new DeviceException(CultureStrings.NotConnect);
            }
            catch (System.IO.IOException ioEx)
            {
                Log.Write(ioEx, this);
                Disconnect();
                throw new DeviceException(CultureStrings.NotConnect);
            }
        }

        /// <summary>
        /// Keeps reading while more data is already waiting. A receive timeout surfaces from
        /// NetworkStream as an IOException and is reported as NotConnect.
        /// </summary>
        byte[] ReadData()
        {
            try
            {
                if (!IsOpen)
                    throw new DeviceException(CultureStrings.DeviceNotOpened);

                NetworkStream networkStream = socket.GetStream();
                ArrayList data = new ArrayList();

                if (networkStream.CanRead)
                {
                    byte[] readBuffer = new byte[1024];
                    int readCount = 0;
                    do
                    {
                        int lastCount = data.Count;
                        readCount = networkStream.Read(readBuffer, 0, readBuffer.Length);
                        // The whole buffer is appended, then everything past the bytes actually
                        // read is removed; with 10 bytes held and 3 read, 1034 entries shrink back
                        // to 13.
                        data.AddRange(readBuffer);
                        lastCount += readCount;
                        data.RemoveRange(lastCount, data.Count - lastCount);
                    } while (networkStream.DataAvailable);

                    // A first Read that returns 0 bytes, as when the peer closes the connection,
                    // leaves data empty.
                    if (data.Count == 0)
                    {
                        Disconnect();
                        throw new DeviceException(CultureStrings.PacketNotRecived);
                    }

                }

                return (byte[])data.ToArray(typeof(byte));
              
            }
            catch (SocketException sockEx)
            {
                Log.Write(sockEx, this);
                Disconnect();
                throw new DeviceException(CultureStrings.NotConnect);
            }
            catch (System.IO.IOException ioEx)
            {
                Log.Write(ioEx, this);
                Disconnect();
                throw new DeviceException(CultureStrings.NotConnect);
            }
        }


        #endregion
    }
}
