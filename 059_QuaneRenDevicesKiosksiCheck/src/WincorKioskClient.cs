/*
 * Drives one kiosk session over a socket. Each ProcessCycle reads a frame, initialises the device
 * when the kiosk sends a first command request, and answers scanned labels. Commands follow a
 * fixed handshake: send a force-request, wait for the device's command request, then send the
 * command and expect an ACK. InitDevice repeats this handshake for every setup step, and
 * ResponseLabel uses it once to show the host's answer. The timeout set chosen in the constructor
 * drives the socket timeout, the SEND_PARAM sent at start-up and the time checks around a scan.
 * The display configuration read at start-up sizes the label response.
 */
using System;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks.iCheck
{
    class WincorKioskClient : KioskClient
    {
        private const string iCheckTimeoutLevelKey = "iCheckTimeoutLevel";

        /// <summary>
        /// Until InitDevice reads the device's own configuration, a 2-line by 20-column display in
        /// code page 866 is assumed.
        /// </summary>
        public WincorKioskClient(SocketClient socketClient)
            : base(socketClient, true)
        {
            displayConfig.DisplayType = 2;
            displayConfig.CodePage = 866;
            displayConfig.CountryCode = 0; //Russia
            displayConfig.NumLines = 2;
            displayConfig.NumColumns = 20;
            
            //определение таймаутного уровня
            int timeoutLvl = Globals.FileSettings.GetInt(iCheckTimeoutLevelKey, (int)CommonPacket.DefaultTimeoutLevel);
            //если неверное значение - то используем дефолтное
            if (!Enum.IsDefined(typeof(TimeoutLevel), timeoutLvl))
            {
                // An undefined level, such as 7, is logged and replaced with Level2.
                string message = String.Format(CultureStrings.InvalidTimeoutLevel, timeoutLvl);
                
                Log.Write(message, Log.MessageType.Error);                                

                timeoutParam = CommonPacket.GetTimeouts(CommonPacket.DefaultTimeoutLevel);
            }
            else
                timeoutParam = CommonPacket.GetTimeouts((TimeoutLevel)timeoutLvl);
        }

        /// <summary>
        /// The remote MAC address identifies the station.
        /// </summary>
        public override string StationID
        {
            get { return SocketClient.RemoteMACAddress; }
        }

        #region Одноразовые операции с шлюзом

        /// <summary>
        /// Must be assigned before the first command request arrives, since InitDevice reads the
        /// promo and message texts from it.
        /// </summary>
        private Settings settings;
        internal Settings Settings
        {
            set { settings = value; }
        }

        #endregion

        #region Логика драйвера

        protected override bool ProcessCycle()
        {
            byte [] packet = ReadFullPacket();

            bool isCmdFirstRequest = CommonPacket.IsCmdFirstRequest(packet);

            //если первый пакет в сессии - то выполняем инициализацию
            if (IsFirstPacket)
            {
                // Cleared at once, so only the first frame of a session decides between
                // initialising and resetting.
                IsFirstPacket = false;

                //если первый пакет не является CMD_F_REQ, то сбрасываем устройство
                if (!isCmdFirstRequest)
                {
                    // The reset goes through SendCmdPacketChecked, so a reply other than ACK
                    // throws instead of leading to the false return.
                    Log.Write(String.Format(CultureStrings.KioskRebooting, SocketClient.RemoteMACAddress), Log.MessageType.Debug);
                    
                    SendCmdPacketChecked(CommonPacket.CreateDeviceReset());                    

                    Log.Write(String.Format(CultureStrings.KioskRebooted, SocketClient.RemoteMACAddress), Log.MessageType.Debug);

                    //последующие действия бессмысленны т.к. при ресете устройства мы потеряли контроль над ним (нет ответов);
                    //в этом случае достаточно закрыть сокет (вернуть false), что отфиксирует на кассе отсоединение кицка от гейта.
                    return false;
                }
            }

            // A first-request frame triggers InitDevice whenever it arrives, not only at the start
            // of a session. Frames that are neither first requests nor scans are ignored, and the
            // session continues.
            if (isCmdFirstRequest)
            {
                InitDevice();
                return true;   //продолжение сессии помогает вывести предупреждение о таймауте на экран кицка;
            }
            else if (ScannerPacket.IsScannerLabelCmd(packet))
            {
                ResponseLabel(ScannerPacket.GetLabelData(packet));
                return true;
            }
            else
                return true;                
        }

        /// <summary>
        /// Scales IPT1 by one million, so the preset value 10 gives 10,000,000. Validate keeps IPT1
        /// below 60, so the product fits in an int.
        /// </summary>
        protected override int SocketTimeout
        {
            get
            {
                return (int)(timeoutParam.IPT1 * 1000000);
            }
        }

        #endregion

        #region Методы, используемые в драйвере

        #region Основные действия с устройством

        /// <summary>
        /// Writes one frame and reads exactly one reply. Returns true on ACK. Returns false on NAK
        /// after logging the command code from byte 1 and the reason from byte 4. Returns false
        /// without logging for any other frame.
        /// </summary>
        private bool SendCmdPacket(byte[] hostPacket)
        {
            SocketClient.Write(hostPacket, 0, hostPacket.Length, SocketTimeout);

            byte[] packet = ReadFullPacket();

            if (CommonPacket.IsACK(packet)) return true;

            if (CommonPacket.IsNAK(packet))
            {
                string message = String.Format(CultureStrings.NAKReceived, hostPacket[1], packet[4], SocketClient.RemoteMACAddress);
                Log.Write(message, Log.MessageType.Error);
                
                return false;                
            }

            return false;
        }

        private void SendCmdPacketChecked(byte[] hostPacket)
        {
            if (!SendCmdPacket(hostPacket))
                throw new KioskPacketException(
                    String.Format(CultureStrings.DeviceSendCmdFailed, hostPacket[1], SocketClient.RemoteMACAddress));
        }        

        /// <summary>
        /// Discards frames until a command request arrives. IsTerminsted is checked before each
        /// read, so a stopped client leaves with DeviceAbortException.
        /// </summary>
        private void WaitForCmdRequest()
        {

            byte[] packet;

            do
            {
                if (IsTerminsted) throw new Devices.DeviceAbortException(CultureStrings.OperationAborted);

                packet = ReadFullPacket();
            }
            while (!CommonPacket.IsCmdRequest(packet));
        }
        #endregion

        #region Действия с устройством
        /// <summary>
        /// Every step repeats the handshake and requires an ACK. Any step without one throws
        /// KioskPacketException and ends initialisation. The scanner is disabled first and
        /// re-enabled, with its beeper, only at the end: after the timeouts, code page, display
        /// configuration and texts are set.
        /// </summary>
        private void InitDevice()
        {
            //запрос инициативы
            SendPacket(CommonPacket.CreateForceCmdRequest());

            //дожидаемся инициативы
            WaitForCmdRequest();

            //сканер отключен
            SendCmdPacketChecked(ScannerPacket.CreateScannerDisable());

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(CommonPacket.CreateSendParam(timeoutParam));

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(DisplayPacket.CreateCodePage866());

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            // Sent with SendPacket rather than SendCmdPacketChecked because the next frame read is
            // the configuration reply, not an ACK. GetDisplayConfig throws if that frame does not
            // have code 36.
            SendPacket(DisplayPacket.CreateDisplayGetConfig());

            displayConfig = DisplayPacket.GetDisplayConfig(ReadFullPacket());

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            // PromoShowTimeout goes through the hex rewrite in CreatePromo. A promo text over 100
            // characters, or a message over 40, throws in these steps.
            SendCmdPacketChecked(DisplayPacket.CreatePromo(settings.PromoText, DisplayPacket.PromoOption.ScrollLeft, settings.PromoShowTimeout));

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(DisplayPacket.CreateCustomerText(settings.WaitLabelText, DisplayPacket.CustomerTextType.WaitLabelDecode));

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(DisplayPacket.CreateCustomerText(settings.TimeoutText, DisplayPacket.CustomerTextType.ComError));

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(ScannerPacket.CreateScannerEnable());

            SendPacket(CommonPacket.CreateForceCmdRequest());
            WaitForCmdRequest();
            SendCmdPacketChecked(ScannerPacket.CreateBeeperEnable());
        }

        /// <summary>
        /// Passes the barcode and the display size to the host through SendBarcode. It shows the
        /// host's answer, or the out-of-service text when SendBarcode returns false. An exception
        /// from the host call is logged and answered with an Unknown NAK, and nothing is shown.
        /// </summary>
        private void ResponseLabel(string barcode)
        {
            string response = "";

            // Measured in UTC so that local time-zone changes do not distort the elapsed time.
            DateTime operationStart = DateTime.UtcNow;

            try
            {
                KioskScannedEventArgs e = new KioskScannedEventArgs(SocketClient.RemoteMACAddress, barcode, displayConfig.NumColumns, displayConfig.NumLines);

                if (this.SendBarcode(e))
                {
                    response = e.HostResponse;
                }
                else
                {
                    response = CultureStrings.OutOfService;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);

                SendPacket(CommonPacket.CreateNAK(CommonPacket.NakType.Unknown));
                return;
            }

            response = ReplaceSymbols(response);

            //проверка на таймаут
            if ((DateTime.UtcNow - operationStart).TotalSeconds >= timeoutParam.HLRT)
            {
                //сообщение о таймауте будет показано здесь, при след. цикле SEND_PARAM
                //будет отправлено настоящее сообщение о таймауте через DisplayPacket.CreateCustomerText                
                SendPacket(CommonPacket.CreateNAK(CommonPacket.NakType.Denied));
                // Level2 example: a host answer that takes 6 seconds or more (the HLRT value) is
                // refused with a Denied NAK, and the response text is dropped.
                return;
            }            

            //если шлюз ответил за шкрыв то < IPT2 - ждем IPT2, если ответил быстрее IPT2+HCRT - ждем время, оставшееся до IPT2+HCRT, если дольше - сразу            
            double wait = (timeoutParam.IPT2 + timeoutParam.HCRT) * 1000 - (DateTime.UtcNow - operationStart).TotalMilliseconds;
            
            // Level2 example: the target is (2 + 1) × 1000 = 3000 ms. If the host answers after
            // 1200 ms, the code sleeps 1800 ms; if it answers after 3500 ms, the ACK goes out at
            // once.
            if(wait > 0) System.Threading.Thread.Sleep((int)Math.Ceiling(wait));

            SendPacket(CommonPacket.CreateACK());

            //дожидаемся инициативы
            WaitForCmdRequest();

            //накатка результата на кикс
            SendCmdPacketChecked(ScannerPacket.CreateLabelResponse(response, displayConfig.NumColumns, displayConfig.NumLines));
        }        
        #endregion

        #region Send_param - processing
        //см. CommonPacket

        private DisplayPacket.DisplayConfig displayConfig;

        /// <summary>
        /// Set once in the constructor. Read by SocketTimeout, by the SEND_PARAM in InitDevice and
        /// by the elapsed-time checks in ResponseLabel.
        /// </summary>
        private CommonPacket.TimeoutParam timeoutParam;         
        #endregion

        #endregion
    }
}
