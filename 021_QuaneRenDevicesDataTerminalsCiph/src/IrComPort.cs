/*
 * Opens a serial port attached to an infrared adapter and switches the adapter to a requested
 * speed before the link is used. SetCOMPortProperties sets buffers and timeouts, then probes the
 * adapter at several baud rates until one echoes a test byte. It then toggles fRtsControl, sends
 * one-byte control codes for the requested rate and reprograms the port to that rate. Open
 * reapplies the stored DCB and timeouts after the base open. Read assembles one
 * carriage-return-terminated message a byte at a time, within a 5000 ms limit.
 */
using System;
using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;
using QuaneRen.Globals;

namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    /// <summary>
    /// Represents a COM port which is generally connected to a IrDA port for telling speed.
    /// </summary>
    class IrComPort : ComPort
    {
        /// <summary>
        /// Pause after each state change or control byte. TestIr lowers it to 100 after its first
        /// probe, and SetCOMPortProperties resets it to 200.
        /// </summary>
        int sleepTime = 200;
        /// <summary>
        /// The requested link speed; any rate other than 115200, 57600, 38400 and 19200 falls back
        /// to 9600.
        /// </summary>
        int baudRate;
        /// <summary>
        /// Shared port settings, changed by the probe and the speed switch and applied again in
        /// Open.
        /// </summary>
        ComPort.DCB dcb;
        SerialTimeouts timeOuts;

        internal IrComPort(int baudRate)
        {
            this.baudRate = baudRate;
        }

        unsafe bool TestIr(uint baudRatetoTest)
        {
            byte[] w_Buffer = new byte[4];

            // Applies the trial rate with fRtsControl set to 0 before the probe byte is written.
            dcb.BaudRate = baudRatetoTest;
            dcb.fRtsControl = 0; //on
            SetCommState(HFile, ref dcb);
            System.Threading.Thread.Sleep(sleepTime);

            // Only the first byte of the four-byte int is written, which is 0x0f on a
            // little-endian host.
            w_Buffer = BitConverter.GetBytes(0x0f);

            uint w_Response;
            fixed (byte* ptr = w_Buffer)
            {
                WriteFile(HFile, ptr, 1, out w_Response, null);
            }

            System.Threading.Thread.Sleep(sleepTime);

            int w_Ticks = Environment.TickCount;
            bool w_TestOK = false;
            // Polls for up to 100 ms. The first successful ReadFile ends the wait, and the probe
            // passes only if that byte is 0x0f.
            while ((Environment.TickCount - w_Ticks) < 100)
            {

                w_Buffer = new byte[4];
                fixed (byte* ptr = w_Buffer)
                {
                    if (ReadFile(HFile, ptr, 1, out w_Response, null))
                    {
                        // The buffer is fresh and only one byte is read into it, so the 16-bit
                        // value equals that byte.
                        if (BitConverter.ToUInt16(w_Buffer, 0) == 0x0f)
                        {
                            w_TestOK = true;
                            //Ritorna OK solo se trova il valore 15
                        }

                        break;
                    }
                }


            }
            // fRtsControl goes back to 1 before returning, whatever the result of the probe.
            dcb.fRtsControl = 1; //off
            SetCommState(HFile, ref dcb);
            System.Threading.Thread.Sleep(sleepTime);
            sleepTime = 100;
            return w_TestOK;
        }
        protected override unsafe void SetCOMPortProperties()
        {
            try
            {
                // Input and output queues of 256 bytes, the same as Read's message buffer size.
                SetupComm(HFile, 256, 256);

                //Imposto i tempi di attesa
                timeOuts = new SerialTimeouts();
                GetCommTimeouts(HFile, ref timeOuts);
                // 0xffffffff as a uint gives four 0xFF bytes, which read back as the int -1. With
                // a zero read multiplier and constant, this is the Win32 setting that makes
                // ReadFile return at once with whatever is buffered; Read and TestIr rely on this
                // when polling.
                timeOuts.ReadIntervalTimeout = BitConverter.ToInt32(BitConverter.GetBytes(0xffffffff), 0);
                timeOuts.ReadTotalTimeoutMultiplier = 0;
                timeOuts.ReadTotalTimeoutConstant = 0;
                // A write may take 5 ms per byte plus 50 ms, so a one-byte write gets 55 ms.
                timeOuts.WriteTotalTimeoutMultiplier = 5;
                timeOuts.WriteTotalTimeoutConstant = 50;
                SetCommTimeouts(HFile, ref timeOuts);

                dcb = new ComPort.DCB();
                // SetCommState needs DCBlength to hold the structure size.
                dcb.DCBlength = sizeof(ComPort.DCB);
                //        Baudrate
                dcb.BaudRate = 38400;
                //       Bit number by byte
                dcb.ByteSize = 8;
                //       Parity
                dcb.Parity = 0;
                // A StopBits value of 0 means one stop bit in the Win32 DCB.
                dcb.StopBits = 0;

                dcb.fRtsControl = 1;    //Ripristino a 1 
                dcb.fDtrControl = 1;    //Enables the DTR (Data Terminal Ready) flow control method

                SetCommState(HFile, ref dcb);
                sleepTime = 200;
                System.Threading.Thread.Sleep(sleepTime);

                // Probes in the order 9600, 38400, 115200, 57600, 19200 and keeps the first rate
                // whose probe echoes 0x0f. If none does, the throw is logged and wrapped by the
                // catch as an IrComPortException.
                if (TestIr(9600))
                    dcb.BaudRate = 9600;
                else if (TestIr(38400))
                    dcb.BaudRate = 38400;
                else if (TestIr(115200))
                    dcb.BaudRate = 115200;
                else if (TestIr(57600))
                    dcb.BaudRate = 57600;
                else if (TestIr(19200))
                    dcb.BaudRate = 19200;
                else
                    throw new COMPortException();


                // The control bytes below are sent at the detected rate, with fRtsControl set to
                // 0.
                dcb.fRtsControl = 0; //on
                SetCommState(HFile, ref dcb);
                System.Threading.Thread.Sleep(sleepTime);

                byte[] w_Buffer = BitConverter.GetBytes(0x07);
                uint w_Response;
                fixed (byte* ptr = w_Buffer)
                {
                    WriteFile(HFile, ptr, 1, out w_Response, null);
                }
                System.Threading.Thread.Sleep(sleepTime);

                // Picks a one-byte code for the requested rate and stores that rate in dcb; the
                // new rate takes effect only at the SetCommState after the codes are sent.
                // Example: 57600 sends 0x35 at the detected rate, and the port then switches to
                // 57600.
                switch (baudRate)
                {
                    case 115200:
                        dcb.BaudRate = 115200;
                        w_Buffer = BitConverter.GetBytes(0x36);
                        break;
                    case 57600:
                        dcb.BaudRate = 57600;
                        w_Buffer = BitConverter.GetBytes(0x35);
                        break;
                    case 38400:
                        dcb.BaudRate = 38400;
                        w_Buffer = BitConverter.GetBytes(0x34);
                        break;
                    case 19200:
                        dcb.BaudRate = 19200;
                        w_Buffer = BitConverter.GetBytes(0x33);
                        break;
                    case 9600:
                    default:

                        dcb.BaudRate = 9600;
                        w_Buffer = BitConverter.GetBytes(0x32);
                        break;
                }
                fixed (byte* ptr = w_Buffer)
                {
                    WriteFile(HFile, ptr, 1, out w_Response, null);
                }
                System.Threading.Thread.Sleep(sleepTime);
                w_Buffer = BitConverter.GetBytes(0x51);
                fixed (byte* ptr = w_Buffer)
                {
                    WriteFile(HFile, ptr, 1, out w_Response, null);
                }

                System.Threading.Thread.Sleep(sleepTime);
                dcb.fRtsControl = 1; //off
                // This SetCommState is where the requested baud rate takes effect.
                SetCommState(HFile, ref dcb);
                System.Threading.Thread.Sleep(sleepTime);




                // These fields are not applied here; they reach the port when Open calls
                // SetCommState again.
                dcb.Parity = 0; //none 
                dcb.ByteSize = 8;

                dcb.fOutxCtsFlow = 0;
                dcb.fOutX = 0; //no handshake

            }
            catch (Exception ex)
            {
                // Any failure here, including an unanswered probe, is logged and rethrown as an
                // IrComPortException.
                Log.Write(ex, this);
                throw new IrComPortException(CultureStrings.IrComPorSettingstError, ex);
            }
        }

        internal void Open(int portNumber)
        {
            try
            {
                base.Open(portNumber);
                // Reapplies the stored dcb and the same timeout values after the base open.
                SetCommState(HFile, ref dcb);
                timeOuts.ReadIntervalTimeout = BitConverter.ToInt32(BitConverter.GetBytes(0xffffffff), 0);

                timeOuts.ReadTotalTimeoutMultiplier = 0;
                timeOuts.ReadTotalTimeoutConstant = 0;

                timeOuts.WriteTotalTimeoutMultiplier = 5;
                timeOuts.WriteTotalTimeoutConstant = 50;
                SetCommTimeouts(HFile, ref timeOuts);

            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new IrComPortException(CultureStrings.IrComPorSettingstError, ex);
            }

        }
        /// <summary>
        /// Reads data from the COM port. The function tolerate a 5000 ms timeout
        /// </summary>
        /// <returns>the bytes read, up to and including the carriage return.</returns>
        internal unsafe byte[] Read()
        {
            uint readBytes, bytesRead;
            byte readingByte = 0;
            bytesRead = 0;
            int ticks = Environment.TickCount;
            byte[] messageBuffer = new byte[256];
            // Loops until the last byte received is 13, asking for one byte per ReadFile call.
            while (readingByte != 0x0d)   //13
            {

                byte[] buff = new byte[256];
                try
                {
                    fixed (byte* ptr = buff)
                    {
                        if (ReadFile(HFile, ptr, 1, out readBytes, null) && readBytes > 0)
                        {
                            for (int i = 0; i < readBytes; i++)
                            {
                                // At most 255 bytes are kept; later bytes are still read, and
                                // dropped, until the carriage return arrives.
                                if (bytesRead < (messageBuffer.Length - 1))
                                    messageBuffer[bytesRead++] = buff[i];
                            }
                            readingByte = buff[readBytes - 1];
                        }
                    }
                }
                catch
                {
                    // not explicited error
                    throw new IrComPortException(CultureStrings.IrComPortUnknownError);
                }
                // The 5000 ms limit counts from the start of the call, not from the last byte
                // received, so a slow long message also times out.
                if ((Environment.TickCount - ticks) > 5000)
                    throw new IrComPortException(CultureStrings.IrComPortTimeOut);
                // explicited error
            }
            messageBuffer[bytesRead] = 0;
            byte[] ret = new byte[bytesRead];
            // Returns exactly the bytes kept, including the final 13; the zero written above lies
            // outside the copied range.
            Array.ConstrainedCopy(messageBuffer, 0, ret, 0, (int)bytesRead);
            return ret;
        }
    }
}
