/*
 * Owns the serial link to the display and writes raw bytes to it. The constructor fixes the text
 * encoding and builds the SerialPort through Init. Connect opens that port and, for type "IBM",
 * sends a setup sequence right after. ShowMessage clears the screen, then writes both rows as one
 * 40-byte block. _port and _pageDest are static, so constructing another manager replaces the port
 * and encoding used by every instance.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace BradaTix
{
    public class DiasplayManager
    {
        private string PortName { get; set; }
        private int BaudRate { get; set; }
        private Parity Parity { get; set; }
        private short DataBits { get; set; }
        private StopBits StopBits { get; set; }
        public string DisplayType { get; set; }
        /// <summary>
        /// Static, so it is shared across all instances of this class.
        /// </summary>
        private static SerialPort _port;
        private readonly object _sync = new object();
        private static Encoding _pageDest;

        public DiasplayManager(string portName, int baudRate, Parity parity, short dataBits, StopBits stopBits, string encoding)
        {
            lock (_sync)
            {
                // Encoding.GetEncoding throws for an unknown name, in which case no port is
                // created.
                _pageDest = Encoding.GetEncoding(encoding);
                Init(portName, baudRate, parity, dataBits, stopBits);
            }
        }

        public void Init(string portName, int baudRate, Parity parity, short dataBits, StopBits stopBits)
        {
            lock (_sync)
            {
                PortName = portName;
                BaudRate = baudRate;
                Parity = parity;
                DataBits = dataBits;
                StopBits = stopBits;
                // Only builds the port object; nothing is opened until Connect.
                _port = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits);
            }
        }

        /// <summary>
        /// Written only for the IBM type, right after the port opens; the bytes are sent as given.
        /// </summary>
        private void SetIbmParam()
        {
            var channelCommand = new byte[] { 0x00, 0x01, 0x02, 0x0A, 0x11, 0x14 };
            _port.Write(channelCommand, 0, 6);
        }

        public void Connect()
        {
            lock (_sync)
            {
                if (_port != null)
                {
                    if (!_port.IsOpen)
                    {
                        try
                        {
                            _port.Open();
                            // The comparison is case-sensitive; any value other than "IBM" gets
                            // the default behaviour.
                            if (DisplayType=="IBM")
                            {
                                SetIbmParam();
                            }

                        }
                        catch (Exception ex)
                        {
                            // Failures in opening or in the IBM setup become ConnectException with
                            // the original exception inside.
                            throw new ConnectException(ex.Message, ex);
                        }
                    }
                    else
                    {
                        // Connecting an already open port is an error, not a no-op.
                        throw new ConnectException("Порт уже открыт");
                    }
                }
            }
        }
        

        public void Disconnect()
        {
            lock (_sync)
            {
                // Disconnecting when there is no port, or the port is already closed, does
                // nothing.
                if (_port != null)
                {
                    if (_port.IsOpen)
                    {
                        try
                        {
                            _port.Close();
                        }
                        catch (Exception ex)
                        {
                            throw new ConnectException(ex.Message, ex);
                        }
                    }
                }
            }
        }
        
        public void ShowMessage(string line1, string line2)
        {
            // Clear takes the lock itself. It resets the screen and homes the cursor so the text
            // starts at the top left.
            Clear();
            lock (_sync)
            {
                // With rows padded to 20 characters and a single-byte code page such as cp866 or
                // windows-1251, the two rows encode to exactly the 40 bytes written.
                _port.Write(_pageDest.GetBytes(line1 + line2), 0, 40);
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                // The IBM type skips the initialize sequence; both types get the clear and home
                // bytes.
                if (DisplayType != "IBM")
                {
                    // "<ESC> @" - инициалищация дисплея
                    _port.Write(new byte[] { 0x1B, 0x40 }, 0, 2);
                }

                // <FF> очистка экрана
                _port.Write(new byte[] { 0x0C }, 0, 1);

                // <VT> курсор в дом
                _port.Write(new byte[] { 0x0B }, 0, 1);
            }
        }


        /// <summary>
        /// Returns false when no port has been built.
        /// </summary>
        public bool IsOpen()
        {
            lock (_sync)
            {
                if (_port != null)
                {
                    return _port.IsOpen;
                }
            }
            return false;
        }
    }
}
