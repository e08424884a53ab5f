/*
 * A shared base for composite devices that combine a card reader, a text output and a DTR-driven
 * action on one serial port. Open gets the port from the subclass's CreateComPort and lets
 * PortPreOpen hook it. It then initialises and opens the port, raises RTS, and builds OutputDevice
 * and ActionDevice around that port and the common Settings. Close closes the port and calls
 * PortPostClose. Received bytes either are polled by CheckMessage or are pushed by a subclass
 * calling ProcessBuffer and then FlushMessage. ProcessBuffer cuts bytes into CR-terminated lines,
 * carries an unterminated tail into the next call, extracts the track text between configured
 * start and end characters, and queues it. FlushMessage drains that queue into StringDataInputed
 * events.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Devices.IO;
using QuaneRen.Devices.OutputDevices;
using QuaneRen.Devices.ActionDevices;
using QuaneRen.Globals;

namespace QuaneRen.Devices.CompositeDevice
{
    /// <summary>
    /// 이 클래스는 단순히 DLL 중복을 제거하기 위해 정의된 클래스이다.
    /// 모든 Building Block 은 이 클래스
    /// 모든 IO.dll 은 이 클래스를 사용하여
    /// </summary>
    abstract public class DeviceImpl : ICompositeDevice
    {
        #region Fields
        /// <summary>
        /// Null until the first Open and kept after Close, so IsOpened then reads the closed port's
        /// IsOpen.
        /// </summary>
        private IComPort comPort;
        private OutputDevice outputDevice;
        private ActionDevice actionDevice;
        /// <summary>
        /// Text after the last CR of the previous buffer; ProcessBuffer puts it in front of the
        /// next buffer so a card code split across reads is joined.
        /// </summary>
        private string receivedCardCodePart = "";
        /// <summary>
        /// Queue of extracted codes waiting for FlushMessage; every access is inside a lock on the
        /// list itself.
        /// </summary>
        private List<string> receivedCardCodeList = new List<string>();
        /// <summary>
        /// A single instance shared with OutputDevice and ActionDevice; GateOpenTimeout and the
        /// subclass Parameters setter write into it.
        /// </summary>
        private Settings settings = new Settings();
        #endregion
        #region Abstract Members
        abstract public string DeviceName
        {
            get;
        }
        abstract public string DeviceFriendlyName
        {
            get;
        }
        abstract public Port DefaultPort
        {
            get;
        }
        abstract public PortType[] PortTypes
        {
            get;
        }
        abstract public Globals.Parameter[] Parameters
        {
            get;
            set;
        }
        abstract public Globals.Parameter[] GetParameters(PortType portType);
        abstract public Globals.Parameter[] GetDefaultParameters(PortType portType);
        abstract public bool IsPortSupported(PortType portType);
        abstract protected void CheckPortSupported(PortType portType);
        abstract protected IComPort CreateComPort();
        #endregion
        #region IDeviceMessage Members
        /// <summary>
        /// No keys are handled; it returns false for every symbol.
        /// </summary>
        public bool OnKeyDown(char symbol)
        {
            return false;
        }
        /// <summary>
        /// The polling path: it throws if the device is closed, drains whatever the port holds,
        /// then raises an event for each code found.
        /// </summary>
        public void CheckMessage()
        {
            CheckOpened();
            ReadData();
            FlushMessage();
        }
        public void ClearMessage()
        {
            CheckOpened();
            // Same lock as the read loop in ReadData, so a reset cannot interleave with draining
            // the port.
            lock (comPort)
            {
                comPort.Reset();
            }
            lock (receivedCardCodeList)
            {
                receivedCardCodeList.Clear();
            }
            // Drops a half-received line as well, so the next bytes start a fresh card code.
            receivedCardCodePart = "";
        }
        public event StringDataInputedEventHandler StringDataInputed;
        #endregion
        #region ActionDevice Members
        public void SendOpen()
        {
            CheckOpened();
            actionDevice.SendOpen();
        }
        public void SendOpenAndClose(int time)
        {
            CheckOpened();
            actionDevice.SendOpenAndClose(time);
        }
        public void SendOpenAndClose()
        {
            CheckOpened();
            actionDevice.SendOpenAndClose();
        }
        public void SendClose()
        {
            CheckOpened();
            actionDevice.SendClose();
        }
        /// <summary>
        /// The interval used by the parameterless SendOpenAndClose; it can be changed only while
        /// closed.
        /// </summary>
        public int GateOpenTimeout
        {
            get
            {
                return settings.GateOpenTimeout;
            }
            set
            {
                if (IsOpened)
                {
                    throw new DeviceException(CultureStrings.ParamSetInvalidIsOpened);
                }
                settings.GateOpenTimeout = value;
            }
        }
        #endregion
        #region IDriver Members
        /// <summary>
        /// False before the first Open, and false again once the port reports closed.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                return comPort != null && comPort.IsOpen;
            }
        }
        /// <summary>
        /// The order matters: PortPreOpen sees the port before Init and Open, so event handlers
        /// exist before any data can arrive. The helpers are created last, around the now-open
        /// port.
        /// </summary>
        public virtual void Open(Port port)
        {
            if (IsOpened)
            {
                throw new DeviceException(CultureStrings.DriverAlreadyOpened);
            }
            CheckPortSupported(port.Type);

            // Clears codes and any partial line left over from an earlier session.
            ResetReceivedCodes();
            comPort = CreateComPort();
            PortPreOpen(comPort);
            comPort.Init(settings.ComPortSettings);
            comPort.Open(port.Number);
            comPort.SetRTS(true);
            outputDevice = new OutputDevice(comPort, settings);
            actionDevice = new ActionDevice(comPort, settings);
        }
        /// <summary>
        /// Does nothing when not open. PortPostClose runs after the port is closed so the subclass
        /// can unhook the port's events.
        /// </summary>
        public void Close()
        {
            if (IsOpened == false)
            {
                return;
            }
            if (comPort != null)
            {
                comPort.Close();
            }
            ResetReceivedCodes();
            PortPostClose(comPort);
        }
        #endregion
        #region OutputDevice Members
        public void SetDefaultMessage(string message)
        {
            CheckOpened();
            outputDevice.SetDefaultMessage(message);
        }
        public void SetDefaultMessage(string message, int row)
        {
            CheckOpened();
            outputDevice.SetDefaultMessage(message, row);
        }
        public void SetDefaultMessage(string[] messages)
        {
            CheckOpened();
            outputDevice.SetDefaultMessage(messages);
        }
        public void ShowMessage(string message)
        {
            CheckOpened();
            outputDevice.ShowMessage(message);
        }
        public void ShowMessage(string message, int row)
        {
            CheckOpened();
            outputDevice.ShowMessage(message, row);
        }
        public void ShowMessage(string[] messages)
        {
            CheckOpened();
            outputDevice.ShowMessage(messages);
        }
        public void Clear()
        {
            CheckOpened();
            outputDevice.Clear();
        }
        /// <summary>
        /// Reads the OutputDevice class-level value, not the instance, so it also works before
        /// Open.
        /// </summary>
        public int RowCount
        {
            get
            {
                return OutputDevice.RowCount;
            }
        }
        public int RowLength
        {
            get
            {
                return OutputDevice.RowLength;
            }
        }
        #endregion
        #region Port Hook
        /// <summary>
        /// Empty by default. The first is called with the new port before Init and Open, and the
        /// second with the port after Close.
        /// </summary>
        virtual protected void PortPreOpen(IComPort comPort)
        {}
        virtual protected void PortPostClose(IComPort comPort)
        {}
        #endregion
        /// <summary>
        /// One line of received text; IsComplete turns true once the CR ending that line has been
        /// seen.
        /// </summary>
        private class CardCodePair
        {
            private string cardCode;
            private bool isComplete;
            public CardCodePair(string cardCode, bool isComplete)
            {
                this.CardCode = cardCode;
                this.IsComplete = isComplete;
            }
            public string CardCode
            {
                get
                {
                    return cardCode;
                }
                set
                {
                    cardCode = value;
                }
            }
            public bool IsComplete
            {
                get
                {
                    return isComplete;
                }

                set
                {
                    isComplete = value;
                }
            }
        }
        /// <summary>
        /// Lets subclasses reach the current port; it is null before the first Open.
        /// </summary>
        virtual protected IComPort ComPort
        {
            get
            {
                return comPort;
            }
        }
        /// <summary>
        /// Example with ';' enabled as a track start and '?' as EndTrack: buffer ";12" gives
        /// [(";12", incomplete)], nothing is queued, and ";12" is kept. The next buffer "34?\r\n"
        /// extends it to [(";1234?", complete), ("", incomplete)], so "1234" is queued and the
        /// leftover becomes "".
        /// </summary>
        protected void ProcessBuffer(byte[] buffer)
        {
            List<CardCodePair> cardCodeList = new List<CardCodePair>();
            // The first item is seeded with the previous leftover so that bytes continue the
            // unfinished line.
            CardCodePair cardCodePair = new CardCodePair(receivedCardCodePart, false);
            cardCodeList.Add(cardCodePair);
            BuildCardCodeList(buffer, 0, cardCodeList);

            // For any other process type nothing is queued and the previous leftover stays as it
            // was.
            if (settings.CardCodeProcessType == CardCodeProcessType.FirstOnly)
            {
                // Only the first code in the buffer is kept; later complete lines in the same
                // buffer are discarded.
                string cardID = ExtractFirstCardID(cardCodeList, out receivedCardCodePart);
                if (cardID.Length == 0)
                {
                    return;
                }
                lock (receivedCardCodeList)
                {
                    receivedCardCodeList.Add(cardID);
                }
            }
            else if (settings.CardCodeProcessType == CardCodeProcessType.All)
            {
                string[] cardIDArray = ExtractAllCardID(cardCodeList, out receivedCardCodePart);
                if (cardIDArray.Length == 0)
                {
                    return;
                }
                lock (receivedCardCodeList)
                {
                    foreach (string cardID in cardIDArray)
                    {
                        receivedCardCodeList.Add(cardID);
                    }
                }
            }
        }
        /// <summary>
        /// Events are raised in arrival order while the lock is held, so other threads touching the
        /// queue wait until every handler returns.
        /// </summary>
        protected void FlushMessage()
        {
            lock (receivedCardCodeList)
            {
                while (receivedCardCodeList.Count > 0)
                {
                    SendCardCode(receivedCardCodeList[0]);
                    receivedCardCodeList.RemoveAt(0);
                }
            }
        }
        internal Settings Settings
        {
            get
            {
                return settings;
            }
        }
        private void CheckOpened()
        {
            if (IsOpened == false)
            {
                throw new DeviceException(CultureStrings.PortNotOpened);
            }
        }
        /// <summary>
        /// Drains the port one byte at a time under the port lock until Read reports nothing more,
        /// then parses outside the lock.
        /// </summary>
        private void ReadData()
        {
            if (IsOpened == false)
            {
                return;
            }
            List<byte> list = new List<byte>();
            byte data = 0;
            lock (comPort)
            {
                while (comPort.Read(out data))
                {
                    list.Add(data);
                }
            }
            if (list.Count == 0)
            {
                return;
            }
            ProcessBuffer(list.ToArray());
        }
        private void SendCardCode(string cardCode)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // delegate if a subscriber leaves in between.
            StringDataInputedEventHandler eh = StringDataInputed;
            if (eh != null)
            {
                eh(this, new StringDataInputedEventArgs(cardCode, false));
            }
        }
        /// <summary>
        /// Walks the lines in order and returns the first complete line that yields a non-empty ID.
        /// The leftover is set to the last line if that line is still open. If an incomplete line
        /// appears before the end, CheckItemValid logs it, and the method returns "" with an empty
        /// leftover.
        /// </summary>
        private string ExtractFirstCardID(List<CardCodePair> cardCodeList, out string remainedCardCode)
        {
            remainedCardCode = "";
            for (int i = 0; i < cardCodeList.Count; i++)
            {
                if (CheckItemValid(cardCodeList, i) == false)
                {
                    return "";
                }
                if (cardCodeList[i].IsComplete)
                {
                    string extractedCardID = ExtractCardID(cardCodeList[i].CardCode);
                    if (extractedCardID.Length > 0)
                    {
                        // Returning early must not lose an unfinished last line, so the leftover
                        // is set before returning.
                        if (cardCodeList[cardCodeList.Count - 1].IsComplete == false)
                        {
                            remainedCardCode = cardCodeList[cardCodeList.Count - 1].CardCode;
                        }
                        return extractedCardID;
                    }
                }
                else if (cardCodeList[i].IsComplete == false && i == cardCodeList.Count - 1)
                {
                    remainedCardCode = cardCodeList[i].CardCode;
                }
            }
            return "";
        }
        /// <summary>
        /// Like ExtractFirstCardID but collects every non-empty ID. If any line fails validation,
        /// the whole result is discarded, including IDs already found.
        /// </summary>
        private string[] ExtractAllCardID(List<CardCodePair> cardCodeList, out string remainedCardCode)
        {
            remainedCardCode = "";
            List<string> list = new List<string>();
            for (int i = 0; i < cardCodeList.Count; i++)
            {
                if (CheckItemValid(cardCodeList, i) == false)
                {
                    return new string[0];
                }
                if (cardCodeList[i].IsComplete)
                {
                    string extractedCardID = ExtractCardID(cardCodeList[i].CardCode);
                    if (extractedCardID.Length > 0)
                    {
                        list.Add(extractedCardID);
                    }
                }
                else if (cardCodeList[i].IsComplete == false && i == cardCodeList.Count - 1)
                {
                    remainedCardCode = cardCodeList[i].CardCode;
                }
            }
            return list.ToArray();
        }
        /// <summary>
        /// Skips characters until an enabled start character appears, then collects until EndTrack.
        /// With ';' enabled and '?' as EndTrack, "x;12?" yields "12", and ";?;5?" skips the empty
        /// track and yields "5". A start character met while collecting is kept as data, and text
        /// with no end character yields "".
        /// </summary>
        private string ExtractCardID(string data)
        {
            bool extractData = false;
            string extractedData = "";
            foreach (char ch in data)
            {
                if (extractData == false &&
                        ((ch == settings.BeginTrack1 && settings.UseTrack1) ||
                        (ch == settings.BeginTrack2 && settings.UseTrack2) ||
                        (ch == settings.BeginTrack3 && settings.UseTrack3)))
                {
                    extractData = true;
                }
                else if (extractData && ch == settings.EndTrack)
                {
                    if (extractedData.Length > 0)
                    {
                        return extractedData;
                    }
                    else
                    {
                        extractData = false;
                    }
                }
                else if (extractData)
                {
                    extractedData += ch;
                }
            }
            return "";
        }
        /// <summary>
        /// CR (0x0D) closes the current item and, if more bytes follow, opens a new one and
        /// recurses on the rest; LF (0x0A) is skipped. Example: "AB\r\nCD" gives [("AB", complete),
        /// ("CD", incomplete)]. A trailing CR leaves the last item complete, so no leftover is
        /// carried.
        /// </summary>
        private static void BuildCardCodeList(byte[] data, int dataIndex, List<CardCodePair> cardCodeList)
        {
            for (int i = dataIndex; i < data.Length; i++)
            {
                byte currentByte = data[i];
                if (currentByte == 0x0D)
                {
                    cardCodeList[cardCodeList.Count - 1].IsComplete = true;
                    if (i < data.Length - 1)
                    {
                        CardCodePair cardCodePair = new CardCodePair("", false);
                        cardCodeList.Add(cardCodePair);
                        BuildCardCodeList(data, i + 1, cardCodeList);
                    }
                    return;
                }
                else if (currentByte == 0x0A)
                {
                    continue;
                }
                CardCodePair pair = cardCodeList[cardCodeList.Count - 1];
                // Each byte is decoded alone as ASCII, so bytes above 0x7F become '?' with the
                // default replacement.
                pair.CardCode += Encoding.ASCII.GetString(new byte[] { currentByte });
            }
        }
        /// <summary>
        /// Only the last item may be incomplete, since every earlier item was ended by a CR; an
        /// index outside the list throws.
        /// </summary>
        private static bool CheckItemValid(List<CardCodePair> cardCodeList, int index)
        {
            if (index < 0 || index >= cardCodeList.Count)
            {
                throw new ArgumentOutOfRangeException("index is out of range");
            }
            if (cardCodeList[index].IsComplete == false && index != cardCodeList.Count - 1)
            {
                Log.Write(CultureStrings.InvalidCardCodeItemState, Log.MessageType.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Shared by Open and Close so that neither session sees codes or partial lines from the
        /// other.
        /// </summary>
        private void ResetReceivedCodes()
        {
            lock (receivedCardCodeList)
            {
                receivedCardCodeList.Clear();
            }
            receivedCardCodePart = "";
        }

        #region IIndicator Members

        /// <summary>
        /// A text indicator is not an additional display: the cash desk sends it no receipt,
        /// message or QR screens.
        /// </summary>
        public bool IsAddDisplay
        {
            get { return false; }
        }

        /// <summary>
        /// This member and the three that follow have empty bodies, so each call is accepted and
        /// ignored.
        /// </summary>
        public void ShowAddDisplayReceipt(ReceiptInfo info)
        {
        }

        public void ShowAddDisplayMessage(System.Drawing.Image image, string message)
        {
        }

        public void CloseAddDisplayMessage()
        {
        }

        public void ShowAddDisplayQr(string qr, string message)
        {
        }

        #endregion
    }
}
