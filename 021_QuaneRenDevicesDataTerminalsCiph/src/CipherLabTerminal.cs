/*
 * Runs the line protocol to a CipherLab terminal over an IrComPort, one session at a time in
 * either read or write mode. OpenReadPort sends READ and OpenWritePort sends CIPHER, and each
 * expects an ACK line back. The status field then gates ReadData or WriteData, and ClosePort ends
 * a write session by sending OVER. Every message ends with a carriage return (13). Incoming data
 * frames carry a sequence byte, the text and a two-byte checksum, while outgoing frames carry only
 * the text and the checksum. Each good frame is acknowledged with ACK, and both directions give up
 * after three failures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuaneRen.Devices.IO.COMPort;
using QuaneRen.Devices.IO;
using QuaneRen.Devices.IO.COMPort;
using QuaneRen.Devices;
using QuaneRen.Globals;

namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    /// <summary>
    /// Represents a PDT CipherLab
    /// </summary>
    internal sealed class CipherLabTerminal
    {
        const int maxBuffer = 256;
        const int maxErrorNumber = 3;
        /// <summary>
        /// The sequence value expected before the first frame; with the modulo-10 counter, the
        /// first frame must carry 0.
        /// </summary>
        const int firstSequenceCount = 9;
        /// <summary>
        /// Frame terminator. IrComPort.Read stops at this byte, so it must never appear inside a
        /// checksum.
        /// </summary>
        const byte endOfStringByte = 13;
        const char endofStringChar = '\r';

        Encoding encoding;
        IrComPort port;
        byte sequenceCount;
        PortStatus status;

        #region Support functions

        static int CheckSumPos(int strLength)
        {
            return (strLength - 2);
        }

        static int DataPos()
        {
            return (1);
        }

        /// <summary>
        /// Example: 0 gives 9 and 5 gives 4. ReadData accepts a frame only when this equals the
        /// last accepted sequence value.
        /// </summary>
        static byte GetPreviousSequenceCount(byte sCount)
        {
            return (byte)((sCount + 9) % 10);
        }

        static byte GetNextSequenceCount(byte sCount)
        {
            return (byte)(++sCount % 10);
        }

        /// <summary>
        /// Calcola il chack sum dell'array indicato.
        /// </summary>
        /// <param name="bytes">L'array di cui fare il sum</param>
        /// <returns>Il valore di checksum</returns>
        static ushort CreateCheckSum(byte[] bytes)
        {

            // Sums all bytes into 16 bits, wrapping on overflow, then replaces a 13 in either byte
            // with 14 so the checksum cannot end a frame early. Example: a sum of 0x0D20 has a
            // high byte of 13 and becomes 0x0E20; 0x120D becomes 0x120E.
            ushort i = 0;
            for (int pointer = 0; pointer < bytes.GetLength(0); pointer++)
            {
                i = (ushort)(i + bytes[pointer]);
            }
            if ((i >> 8) == endOfStringByte)
                i = (ushort)((i & 0xff) | 0xe00);
            if ((i & 0xff) == endOfStringByte)
                i = (ushort)((i & 0xff00) | 0xe);
            return i;
        }

        string BytesToString(byte[] bytes)
        {
            if (bytes.GetLength(0) == 0)
                return null;
            // Drops the last byte, the trailing carriage return, so "ACK\r" decodes to "ACK"; an
            // empty array gives null.
            string str = new string(encoding.GetChars(bytes, 0, bytes.GetLength(0) - 1));
            return (str);
        }

        byte[] StringToBytes(string str)
        {
            return (encoding.GetBytes(str + endofStringChar));
        }

        void StopWriteData()
        {
            if (status == PortStatus.Closed) throw new CipherLabException(CipherError.PortNotOpend);
            if (status != PortStatus.OpenedForWrite) throw new CipherLabException(CipherError.InvalidOperation);

            // OVER tells the terminal that the write session is finished; ReadData treats the same
            // word from the terminal as the end of data.
            port.Write(encoding.GetBytes("OVER" + endofStringChar));
        }

        #endregion

        internal CipherLabTerminal()
        {
            status = PortStatus.Closed;
        }

        internal void OpenReadPort(int portNum, Encoding enc)
        {
            // Closes any earlier session first, while the field still points to its port.
            if (port != null)
                ClosePort();
            port = new IrComPort(115200);
            this.encoding = enc;
            try
            {
                port.Open(portNum);

                port.Write(StringToBytes("READ"));
                string res = BytesToString(port.Read());
                if (String.Compare(res, "ACK", true) != 0)
                {
                    port.Close();
                    throw new CipherLabException(CipherError.InvalidCPTAnswer);
                }
                // Resets the counter so the first data frame is expected to carry sequence 0.
                sequenceCount = firstSequenceCount;

                status = PortStatus.OpenedForRead;
            }
            catch (DeviceException ex)
            {
                // Device errors are logged, the port is closed, and the error is rethrown as a
                // CipherLabException with the Unknown code; other exceptions are closed and
                // rethrown unchanged.
                Log.Write(ex, null);
                ClosePort();
                throw new CipherLabException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                ClosePort();
                throw;
            }
        }

        internal void ReadData(out string data)
        {

            if (status == PortStatus.Closed) throw new CipherLabException(CipherError.PortNotOpend);
            if (status != PortStatus.OpenedForRead) throw new CipherLabException(CipherError.InvalidOperation);

            int errorNumber = 0;
            List<byte> bytes = new List<byte>();
            CipherError error = CipherError.None;

            do
            {
                // Reads one whole frame, up to and including the carriage return; IrComPort.Read
                // throws if none arrives within 5000 ms.
                bytes = new List<byte>(port.Read());
                data = BytesToString(bytes.ToArray());
                if (string.IsNullOrEmpty(data))
                    throw new CipherLabException(CipherError.InvalidDataRead);

                // A case-insensitive OVER ends the transfer: data becomes null and no ACK is sent.
                if (string.Compare(data, "OVER", true) == 0)
                {
                    data = null;
                    return;
                }
                bytes.RemoveAt(bytes.Count - 1);
                // A frame with the current sequence value repeats the last accepted one. It counts
                // as an error and, while there are fewer than three errors, is answered with ACK
                // again; it is never returned as data.
                if (bytes[0] == sequenceCount)
                {
                    errorNumber++;
                    error = CipherError.InvalidSequence;
                    if (errorNumber < maxErrorNumber)
                        port.Write(StringToBytes("ACK"));
                    continue;
                }
                // Any value other than the current or next one fails at once, with no retry.
                // Example: after 3 is accepted, frame 4 is taken, 3 is a repeat and 5 throws.
                if (GetPreviousSequenceCount(bytes[0]) != sequenceCount)
                {
                    // Sequenza errata
                    throw new CipherLabException(CipherError.InvalidSequence);
                }


                // With the CR removed, the frame is [sequence][text][checksum][checksum]. The
                // computed checksum covers the sequence byte and the text, and goes through the
                // same BitConverter call with its high byte first. The comparison therefore
                // matches only when the frame carries the high byte first, as WriteData sends it.
                ushort currentCheckSum = BitConverter.ToUInt16(bytes.ToArray(), CheckSumPos(bytes.Count));
                bytes.RemoveRange(CheckSumPos(bytes.Count), 2);
                ushort checkSum = CreateCheckSum(bytes.ToArray());
                ushort newCheckSum;
                byte[] ba;
                ba = new byte[2];
                ba[0] = (byte)(checkSum >> 8);
                ba[1] = (byte)(checkSum & 0xff);
                newCheckSum = BitConverter.ToUInt16(ba, 0);

                // A bad checksum counts as an error and, while there are fewer than three errors,
                // is answered with ACK; the frame is not returned.
                if (currentCheckSum != newCheckSum)
                {
                    // checksum errato
                    error = CipherError.InvalidCheckSum;
                    errorNumber++;
                    if (errorNumber < maxErrorNumber)
                        port.Write(StringToBytes("ACK"));
                    continue;
                }

                // Copies the text without the leading sequence byte; the target length and the
                // copy length are both Count − 1.
                ba = new byte[bytes.Count - DataPos()];
                Array.ConstrainedCopy(bytes.ToArray(), DataPos(), ba, 0, bytes.Count - 1);

                data = new string(encoding.GetChars(ba));
                // Remembers the accepted sequence value, so the next frame must be one higher,
                // modulo 10.
                sequenceCount = bytes[0];

                error = CipherError.None;
                break;
            } while (error != CipherError.None && errorNumber < maxErrorNumber);

            // After the third failed frame, the last error (InvalidSequence or InvalidCheckSum) is
            // thrown without a final ACK.
            if (error != CipherError.None)
                throw new CipherLabException(error);

            // Acknowledges the accepted frame so the terminal sends the next one.
            port.Write(StringToBytes("ACK"));
        }

        internal void OpenWritePort(int portNum, Encoding enc)
        {
            if (port != null)
                ClosePort();
            port = new IrComPort(115200);
            this.encoding = enc;

            try
            {
                port.Open(portNum);

                // CIPHER is the write-mode request, and the reply must be ACK, compared
                // case-insensitively.
                port.Write(StringToBytes("CIPHER"));
                byte[] bytes = port.Read();
                string str = BytesToString(bytes);
                if (String.Compare("ACK", str, true) != 0)
                {
                    ClosePort();
                    throw new CipherLabException(CipherError.InvalidCPTAnswer);
                }
                sequenceCount = firstSequenceCount;
                status = PortStatus.OpenedForWrite;
            }
            catch (DeviceException ex)
            {
                Log.Write(ex, null);
                ClosePort();
                throw new CipherLabException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, null);
                ClosePort();
                throw;
            }
        }

        internal void WriteData(string data)
        {

            if (status == PortStatus.Closed) throw new CipherLabException(CipherError.PortNotOpend);
            if (status != PortStatus.OpenedForWrite) throw new CipherLabException(CipherError.InvalidOperation);

            // The frame is built once as [text bytes][checksum high][checksum low][13]. No
            // sequence byte is added, and the checksum covers only the text.
            List<byte> buffer = new List<byte>(encoding.GetBytes(data));
            ushort checkSum = CreateCheckSum(buffer.ToArray());
            buffer.Add((byte)(checkSum >> 8));
            buffer.Add((byte)(checkSum & 0xff));

            buffer.Add(endOfStringByte);
            int errorNumber = 0;
            CipherError error = CipherError.None;

            do
            {
                port.Write(buffer.ToArray());

                byte[] ret = port.Read();
                // Only an exact, case-sensitive "ACK" counts. Any other reply resends the same
                // frame, up to three sends in total.
                if (String.Compare(BytesToString(ret), "ACK") == 0)
                {
                    error = CipherError.None;
                    break;
                }
                error = CipherError.InvalidCPTAnswer;
                errorNumber++;
            } while (error != CipherError.None && errorNumber < maxErrorNumber);

            if (error != CipherError.None)
            {
                // Closing here also sends OVER, because the status is still OpenedForWrite.
                ClosePort();
                throw new CipherLabException(error);
            }
        }

        internal void ClosePort()
        {
            // Order matters: OVER must go out before the port closes, and the status is reset last
            // so that a later ClosePort sends nothing.
            if (status == PortStatus.OpenedForWrite)
                StopWriteData();
            if (port.IsOpen)
                port.Close();
            status = PortStatus.Closed;
        }

        internal PortStatus TerminalStatus
        {
            get
            {
                return status;
            }
        }
    }
}
