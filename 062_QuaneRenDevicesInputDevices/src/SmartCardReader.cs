/*
 * Polls a PC/SC smart card reader through the ModWinsCard wrappers and raises each newly presented
 * card's identifier as a hex string. Open establishes a context kept in deviceContext. Each
 * CheckMessage connects to the reader named by deviceName, sends one of two fixed requests chosen
 * by iso14443A, disconnects, and raises the event only when the number differs from lastMessage.
 * deviceName starts out null and is set only through the Parameters setter, which should therefore
 * run before polling. Close releases the context.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using QuaneRen.Devices.InputDevices.ProximityReaders;
using QuaneRen.Globals;

namespace QuaneRen.Devices.InputDevices
{
    public class SmartCardReader: IProximityReader
    {
        bool isOpened = false;
        string deviceName;

        /// <summary>
        /// Context handle filled by SCardEstablishContext in Open. Every SCardConnect in
        /// CheckMessage uses it, and Close releases it.
        /// </summary>
        int deviceContext = 0;
        /// <summary>
        /// Protocol negotiated by the latest successful SCardConnect; SendBuffer copies it into the
        /// request header.
        /// </summary>
        int cardProtocol = 0;

        /// <summary>
        /// These localized strings are both the choices offered for the Iso14443A parameter and the
        /// text the setter compares against. Any other text, including the same word in another
        /// language, reads as false.
        /// </summary>
        string yes = InputDevicesStrings.GetString(36);
        string no = InputDevicesStrings.GetString(37);
        bool iso14443A = false;

        #region IDevice Members

        public string DeviceName
        {
            get { return "8E22CDA3-8645-460a-B6D7-EF7E416E251B"; }
        }

        public string DeviceFriendlyName
        {
            get { return InputDevicesStrings.GetString(34); }
        }

        public Port DefaultPort
        {
            get { return new Port(PortType.Custom); }
        }

        public PortType[] PortTypes
        {
            get { return new PortType[] { PortType.Custom }; }
        }

        /// <summary>
        /// Keys that link each Parameter produced by the getter to its branch in the setter.
        /// </summary>
        enum SettingsParameter
        {
            Device = 1, 
            Iso14443A = 2
        } 

        public Parameter[] Parameters
        {
            // Rebuilt on every read. The Device options come from GetDevices, which opens and
            // releases its own context, so the reader list is available even before Open.
            get
            {
                List<Parameter> parameterList = new List<Parameter>();
                parameterList.Add(new Parameter(
                    (int)SettingsParameter.Device, deviceName, GetDevices(),
                    InputDevicesStrings.GetString(35)));
                parameterList.Add(new Parameter(
                    (int)SettingsParameter.Iso14443A, iso14443A ? yes : no, new string[] { yes, no },
                    InputDevicesStrings.GetString(38)));
                return parameterList.ToArray();
            }
            set
            {
                // Unknown keys are skipped, and settings not present in the array keep their
                // previous values.
                foreach (Parameter parameter in value)
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.Device:
                            deviceName = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.Iso14443A:
                            iso14443A = parameter.StringValue == yes;
                            break;
                    }
            }
        }

        /// <summary>
        /// The port argument is ignored. Any failure is logged and surfaces as a DeviceException.
        /// </summary>
        public void Open(Port port)
        {
            try
            {
                int returnValue = ModWinsCard.SCardEstablishContext(0, 0, 0, ref deviceContext);
                if (returnValue != ModWinsCard.SCARD_S_SUCCESS)
                {
                    string msg = "SCardListReaders Error: " +
                        ModWinsCard.GetScardErrMsg(returnValue);
                    Log.Write(Log.MessageType.Error, msg);
                    throw new DeviceException(msg);
                }

                IsOpened = true;
                // Clearing lastMessage makes the first card read after opening raise an event even
                // if it matches the card last seen before.
                lastMessage = null;
            }
            catch (Exception e)
            {
                Log.Write(e);
                throw new DeviceException(e.Message, e);
            }
        }

        /// <summary>
        /// Errors from releasing the context are only logged. IsOpened becomes false in every case,
        /// so a later Open starts from a new context.
        /// </summary>
        public void Close()
        {
            try
            {
                if (IsOpened)
                    ModWinsCard.SCardReleaseContext(deviceContext);
            }
            catch (Exception e)
            {
                Log.Write(e);
            }

            IsOpened = false;
        }

        public bool IsOpened
        {
            get
            {
                return isOpened;
            }
            private set
            {
                isOpened = value;
            }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
                if (pt == portType)
                    return true;
            return false;
        }
        #endregion

        #region IDeviceMessage Members

        public bool OnKeyDown(char symbol)
        {
            return false;
        }

        string lastMessage = null;
        /// <summary>
        /// Connects in shared mode on each call. If the connect fails, lastMessage is cleared, so
        /// the same card is reported again when it is next presented. Example: card A is placed on
        /// the reader and an event fires with A's number. While A stays on the reader, each later
        /// poll reads the same number and raises nothing. After A is lifted the connect fails and
        /// lastMessage becomes null, so putting A back fires the event again.
        /// </summary>
        public void CheckMessage()
        {
            if (!IsOpened)
                return;

            int activeProtocol = 0;
            int hCard = 0;

            try
            {
                int returnValue;

                returnValue = ModWinsCard.SCardConnect(deviceContext, deviceName, (int)ModWinsCard.Scope.SCARD_SHARE_SHARED,
                    ModWinsCard.T0_or_T1, ref hCard, ref activeProtocol);

                if (returnValue == ModWinsCard.SCARD_S_SUCCESS)
                {
                    string number;
                    cardProtocol = activeProtocol;
                    try
                    {
                        byte[] request;
                        // The iso14443A setting decides which of the two fixed requests is sent.
                        if (iso14443A)
                            request = new byte[] { 0xFF, 0xCA, 0x01, 0x00, 0x00 };
                        else
                            request = new byte[] { 0xFF, 0xCA, 0x00, 0x00, 0x00 };
                        number = SendBuffer(hCard, request);
                    }
                    finally
                    {
                        // Runs even when SendBuffer throws, so the card handle is always
                        // disconnected and the card unpowered. The two-second sleep blocks the
                        // calling thread after every successful connect, so each poll with a card
                        // present takes at least that long.
                        ModWinsCard.SCardDisconnect(hCard, ModWinsCard.Release.SCARD_UNPOWER_CARD);
                        Thread.Sleep(2000);
                    }
                    // A null or empty number, from a failed transmit or a rejected status, raises
                    // nothing and leaves lastMessage unchanged.
                    if (!string.IsNullOrEmpty(number) && number != lastMessage)
                    {
                        lastMessage = number;
                        OnStringDataInputed(number);
                    }
                }
                else
                    lastMessage = null;
            }
            catch (Exception e)
            {
                Log.Write(e);
            }
        }

        /// <summary>
        /// ReceiveBuffSize goes in as the capacity, 255, and comes back as the count of bytes
        /// received. The last two received bytes are a status checked against two listed values,
        /// and either one yields null. Otherwise the bytes before the status are returned as
        /// uppercase hex. Example: received 11 22 33 44 55 66, status "5566" is not listed, result
        /// "11223344".
        /// </summary>
        string SendBuffer(int hCard, byte[] sendBuff)
        {
            byte[] receiveBuff = new byte[263];
            int ReceiveBuffSize = 255;
            ModWinsCard.SCARD_IO_REQUEST pioSendRequest;
            pioSendRequest.dwProtocol = cardProtocol;
            pioSendRequest.cbPciLength = 8;

            int returnValue = ModWinsCard.SCardTransmit(hCard, ref pioSendRequest,
                ref sendBuff[0], sendBuff.Length, ref pioSendRequest, ref receiveBuff[0], ref ReceiveBuffSize);

            if (returnValue != ModWinsCard.SCARD_S_SUCCESS)
                return null;

            string resultString = String.Empty;
            // If fewer than two bytes come back, the index goes negative, and the exception is
            // caught and logged by CheckMessage.
            for (int i = ReceiveBuffSize - 2; i <= ReceiveBuffSize - 1; i++)
                resultString += String.Format("{0:X2}", receiveBuff[i]);

            if (resultString.Trim() == "6A81")
                return null;
            
            if (resultString.Trim() == "6300")
                return null;

            resultString = String.Empty;
            for (int i = 0; i <= ReceiveBuffSize - 3; i++)
                resultString += String.Format("{0:X2}", receiveBuff[i]);

            return resultString;
        }        

        public void ClearMessage()
        {
        }

        public event StringDataInputedEventHandler StringDataInputed;

        void OnStringDataInputed(string message)
        {
            // The event args carry false as their second argument.
            StringDataInputedEventArgs method = new StringDataInputedEventArgs(message, false);
            if (StringDataInputed != null)
                StringDataInputed(this, method);
        }

        #endregion

        public void SendMessageTest(string msg)
        {
        }

        /// <summary>
        /// Uses a temporary context separate from deviceContext. SCardListReaders is called twice:
        /// first with a null buffer to learn the size, then to fill the buffer. Any failure is
        /// logged and gives an empty array.
        /// </summary>
        string[] GetDevices()
        {
            try
            {
                int size = 0;
                int context = 0;
                List<string> res = new List<string>();

                int ret = ModWinsCard.SCardEstablishContext(0, 0, 0, ref context);
                if (ret != ModWinsCard.SCARD_S_SUCCESS)
                {
                    Log.Write(Log.MessageType.Error, "SCardListReaders Error: " +
                        ModWinsCard.GetScardErrMsg(ret));
                    return new string[0];
                }
                
                try
                {
                    ret = ModWinsCard.SCardListReaders(context, null, null, ref size);
                    if (ret != ModWinsCard.SCARD_S_SUCCESS)
                    {
                        Log.Write(Log.MessageType.Error, "SCardListReaders Error: " +
                            ModWinsCard.GetScardErrMsg(ret));
                        return new string[0];
                    }

                    byte[] pmszReaders = new byte[size];
                    ret = ModWinsCard.SCardListReaders(context, null, pmszReaders, ref size);
                    if (ret != ModWinsCard.SCARD_S_SUCCESS)
                    {
                        Log.Write(Log.MessageType.Error, "SCardListReaders Error: " +
                            ModWinsCard.GetScardErrMsg(ret));
                        return new string[0];
                    }

                    // Reader names are stored one after another, each ended by a zero byte, with
                    // an extra zero closing the list. Example: bytes A 0 B 0 0 give ["A", "B"].
                    // Each byte is cast straight to char, so only single-byte characters come out
                    // intact.
                    int begin = 0;
                    string device = "";
                    while (pmszReaders[begin] != 0)
                    {
                        while ((pmszReaders[begin] != 0))
                        {
                            device += ((char)pmszReaders[begin]).ToString();
                            begin++;
                        }
                        res.Add(device);
                        device = "";
                        begin++;
                    }
                    return res.ToArray();
                }
                finally
                {
                    // Releases the temporary context on every path after it was established,
                    // including the early error returns.
                    ModWinsCard.SCardReleaseContext(context);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                return new string[0];
            }
        }
    }
}
