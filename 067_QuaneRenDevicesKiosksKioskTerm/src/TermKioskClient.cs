/*
 * Drives one kiosk terminal connected over a socket: each ProcessCycle reads one device packet and
 * answers it. The first packet is answered and then triggers InitDevice, which reads the device's
 * timeout and basket mode and writes the configured timeout, promo text, mode and print setup. If
 * the timeout had to change, a reset packet is sent and the cycle returns false to the base class.
 * Later packets are NOP keep-alives, scanned labels, sum resets or sum requests; labels and sum
 * requests go to the host through the base class, and the host's text reply is split into fields
 * and turned into goods, display or print packets. Settings must be assigned before the first
 * cycle, because SocketTimeout and InitDevice read it.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
    #region KioskTermClient

    class TermKioskClient : KioskClient
    {
        #region Private Fields

        /// <summary>
        /// Assigned only through the write-only Settings property and stays null until then.
        /// </summary>
        private Settings settings;

        #endregion

        #region Construction

        public TermKioskClient(SocketClient socketClient)
            : base(socketClient, false)
        { }

        #endregion

        #region Public Properties

        public override string StationID
        {
            // A terminal is identified by the remote MAC address of its socket.
            get { return base.SocketClient.RemoteMACAddress; }
        }

        internal Settings Settings
        {
            set { settings = value; }
        }

        #endregion

        #region KioskClient Members

        protected override bool ProcessCycle()
        {
            byte[] devicePacket;
            devicePacket = ReadFullPacket();
            // The first packet gets an ACK if it is a NOP and a NAK otherwise, but initialisation
            // runs in both cases.
            if (base.IsFirstPacket)
            {
                base.IsFirstPacket = false;
                if (Packet.IsNop(devicePacket)) base.SendPacket(Packet.CreateACK());
                else base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                // InitDevice returns true only when the kiosk timeout was rewritten; the device is
                // then told to reset and the cycle returns false.
                if (InitDevice())
                {
                    base.SendPacket(Packet.CreateReset());
                    return false;
                }
                return true;
            }
            if (Packet.IsNop(devicePacket))
            {
                base.SendPacket(Packet.CreateACK());
                return true;
            }
            // These three checks are independent ifs, not else-if; a packet matching none of them
            // gets no reply here, and the cycle still returns true.
            if (Packet.IsLabel(devicePacket)) ResponseLabel(Packet.GetLabelData(devicePacket));
            if (Packet.IsResSum(devicePacket)) ResetSum();
            if (Packet.IsKioskReqSum(devicePacket)) RequestSum();
            return true;
        }

        protected override int SocketTimeout
        {
            // PingTimeout plus one, scaled by a million; for example PingTimeout 5 gives
            // 6,000,000.
            get { return (settings.PingTimeout + 1) * 1000000; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes straight to the socket with SocketTimeout and reads one reply. ACK gives true;
        /// NAK logs a warning with the host packet code, NAK code and MAC, then gives false; any
        /// other reply gives false without logging.
        /// </summary>
        private bool SendCmdPacket(byte[] hostPacket)
        {
            base.SocketClient.Write(hostPacket, 0, hostPacket.Length, SocketTimeout);
            byte[] devicePacket = ReadFullPacket();
            if (Packet.IsACK(devicePacket)) return true;
            if (Packet.IsNAK(devicePacket))
            {
                string msg = string.Format(CultureStrings.NAKReceived, Packet.GetPacketCode(hostPacket),
                    Packet.GetNAKCode(devicePacket), base.SocketClient.RemoteMACAddress);
                Log.Write(msg, Log.MessageType.Warning);
                return false;
            }
            return false;
        }

        /// <summary>
        /// Turns a false result into KioskPacketException; the message reads hostPacket[1], so the
        /// packet needs at least two bytes.
        /// </summary>
        private void SendCmdPacketChecked(byte[] hostPacket)
        {
            if (!SendCmdPacket(hostPacket))
                throw new KioskPacketException(string.Format(CultureStrings.DeviceSendCmdFailed, hostPacket[1],
                    base.SocketClient.RemoteMACAddress));
        }

        private bool InitDevice()
        {
            bool kioskReset = false;
            byte[] hostPacket;
            byte[] devicePacket;
            // Set timeout
            hostPacket = Packet.CreateReadTimeout();
            // Read requests use SendPacket, ReadFullPacket and CheckNAK, so a NAK here throws
            // DeviceException, while failed writes throw KioskPacketException.
            base.SendPacket(hostPacket);
            devicePacket = ReadFullPacket();
            CheckNAK(hostPacket, devicePacket);
            // Only a timeout mismatch marks the kiosk for reset; a mode change does not.
            if (!Packet.GetTimeout(devicePacket).Equals(settings.KioskTimeout))
            {
                kioskReset = true;
                SendCmdPacketChecked(Packet.CreateWriteTimeout(settings.KioskTimeout));
            }
            // Set promo
            string promo;
            promo = ReplaceSymbols(settings.PromoText);
            // The promo text is written on every initialisation, without first reading what the
            // device holds.
            SendCmdPacketChecked(Packet.CreateWritePromo(promo));
            // Set mode
            hostPacket = Packet.CreateReadMode();
            base.SendPacket(hostPacket);
            devicePacket = ReadFullPacket();
            CheckNAK(hostPacket, devicePacket);
            BasketMode mode = Packet.GetBasketMode(devicePacket);
            // The mode is written only when the device's current mode differs from the configured
            // one.
            if (settings.BasketMode != mode) SendCmdPacketChecked(Packet.CreateSetMode(settings.BasketMode));
            // Print Setup
            if (settings.PrintSetupText.Trim().Length > 0)
            {
                string printSetupText;
                // Empty or whitespace-only setup text skips this command.
                printSetupText = ReplaceSymbols(settings.PrintSetupText);
                SendCmdPacketChecked(Packet.CreatePrintSetup(printSetupText));
            }
            return kioskReset;
        }

        private void ResponseLabel(string barcode)
        {
            try
            {
                string response = "";
                KioskScannedEventArgs e = new KioskScannedEventArgs(base.SocketClient.RemoteMACAddress, barcode, null, null);
                // If SendBarcode fails, a DeviceIsBusy NAK is sent and response stays empty. The
                // code then continues: splitting an empty string yields one empty field, which
                // matches no tag, so an UnknownError NAK follows.
                if (SendBarcode(e)) response = ReplaceSymbols(e.HostResponse);
                else base.SendPacket(Packet.CreateNAK(ErrorCode.DeviceIsBusy));
                string[] splittedResponse = response.Split(';');
                if (splittedResponse.Length == 0)
                {
                    base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                    return;
                }
                // The first field is a tag compared case-insensitively; GROUP switches the kiosk
                // into group mode.
                if (string.Compare("GROUP", splittedResponse[0], true) == 0)
                {
                    SendGroupModeCmd();
                    return;
                }
                // N: the label is acknowledged and then a goods-not-found command is sent.
                if (string.Compare("N", splittedResponse[0], true) == 0)
                {
                    base.SendPacket(Packet.CreateACK());
                    SendCmdPacketChecked(Packet.CreateGoodsDataNotFound());
                    return;
                }
                if (string.Compare("C", splittedResponse[0], true) == 0)
                {
                    if (splittedResponse.Length < 2)
                    {
                        base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                        return;
                    }
                    string hitResponse = "";
                    // The remaining fields are joined without separators; "C;A;B" gives "AB".
                    for (int i = 1; i < splittedResponse.Length; i++) hitResponse += splittedResponse[i];
                    base.SendPacket(Packet.CreateACK());
                    SendCmdPacketChecked(Packet.CreateGoodsDataDiscount(hitResponse));
                    return;
                }
                if (string.Compare("P", splittedResponse[0], true) == 0)
                {
                    if (splittedResponse.Length < 3)
                    {
                        base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                        return;
                    }
                    base.SendPacket(Packet.CreateACK());
                    // Needs a text field and an integer, e.g. "P;Bread;120" gives
                    // CreateGoodsDataPiece("Bread", 120). A non-numeric field throws and ends in
                    // the catch below.
                    SendCmdPacketChecked(Packet.CreateGoodsDataPiece(splittedResponse[1], Convert.ToInt32(splittedResponse[2])));
                    return;
                }
                if (string.Compare("V", splittedResponse[0], true) == 0)
                {
                    if (splittedResponse.Length < 5)
                    {
                        base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                        return;
                    }
                    base.SendPacket(Packet.CreateACK());
                    // Needs a text field followed by three integer fields; extra fields beyond the
                    // fifth are ignored.
                    SendCmdPacketChecked(Packet.CreateGoodsDataWeight(splittedResponse[1], Convert.ToInt32(splittedResponse[2]),
                        Convert.ToInt32(splittedResponse[3]), Convert.ToInt32(splittedResponse[4])));
                    return;
                }
                // An unrecognised tag is refused.
                base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
            }
            catch (Exception ex)
            {
                // Any failure, including a refused command after the ACK was already sent, is
                // logged and answered with a NAK, so the device can see an ACK followed by a NAK.
                Log.Write(ex);
                base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
            }
        }

        /// <summary>
        /// Acknowledges the label, then enables group mode. If that fails, the failure is logged,
        /// the base class clears the basket and false is returned.
        /// </summary>
        private bool SendGroupModeCmd()
        {
            try
            {
                base.SendPacket(Packet.CreateACK());
                SendCmdPacketChecked(Packet.CreateGroupMode(true));
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                base.SendClearBasket();
                return false;
            }
        }

        private void ResetSum()
        {
            // The host basket is cleared before the ACK. The group-mode-off packet goes out
            // through plain SendPacket, so its reply is not read here.
            base.SendClearBasket();
            base.SendPacket(Packet.CreateACK());
            base.SendPacket(Packet.CreateGroupMode(false));
        }

        private void RequestSum()
        {
            try
            {
                // The host reply is either a plain integer to display or a GROUP prefix followed
                // by seven newline-separated fields.
                string sumResponse = base.SendRequestBasketSum();
                if (sumResponse == null || sumResponse.Length == 0)
                {
                    base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                    return;
                }
                // This prefix test is case-sensitive, unlike the tag comparisons in ResponseLabel.
                if (sumResponse.StartsWith("GROUP"))
                {
                    sumResponse = sumResponse.Substring("GROUP".Length);
                    string[] splittedResponse = sumResponse.Split('\n');
                    // Exactly seven fields are required, e.g.
                    // "GROUP1500\n<date>\nS01\nShop\n3\n1200\nName" gives sum 1500, shop code S01,
                    // number 3 and short sum 1200. A trailing newline would make eight fields and
                    // a NAK.
                    if (splittedResponse.Length != 7)
                    {
                        base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
                        return;
                    }
                    int sum = Convert.ToInt32(splittedResponse[0]);
                    DateTime date = DateTimeHelper.LogToDate(splittedResponse[1]);
                    string shopCode = splittedResponse[2];
                    string shopName = splittedResponse[3];
                    // Parsed as a 16-bit value; anything outside its range throws and is answered
                    // with a NAK.
                    short number = Convert.ToInt16(splittedResponse[4]);
                    int shortSum = Convert.ToInt32(splittedResponse[5]);
                    string clientName = splittedResponse[6];
                    byte[] hostPacket = Packet.CreatePrintData(sum, date, shopCode, shopName, number, shortSum, clientName);
                    SendCmdPacketChecked(hostPacket);
                }
                else
                {
                    // A reply without the GROUP prefix must parse as a 32-bit integer.
                    SendCmdPacketChecked(Packet.CreateDispSum(Convert.ToInt32(sumResponse)));
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                base.SendPacket(Packet.CreateNAK(ErrorCode.UnknownError));
            }
        }

        private void CheckNAK(byte[] hostPacket, byte[] devicePacket)
        {
            // Any reply that is not a NAK passes, including unexpected packet types.
            if (!Packet.IsNAK(devicePacket)) return;
            string msg = string.Format(CultureStrings.NAKReceived, Packet.GetPacketCode(hostPacket),
                Packet.GetNAKCode(devicePacket), base.SocketClient.RemoteMACAddress);
            throw new DeviceException(msg);
        }

        private static bool IsPromoEqual(List<PromoData> devicePromoDataList, List<PromoData> settingsPromoDataList)
        {
            // The lists match only if their counts are equal and each element equals the one at
            // the same index, so order matters.
            if (devicePromoDataList.Count != settingsPromoDataList.Count) return false;
            for (int i = 0; i < devicePromoDataList.Count; i++)
            {
                PromoData devicePromo = devicePromoDataList[i];
                PromoData settingsPromo = settingsPromoDataList[i];
                if (!devicePromo.Equals(settingsPromo)) return false;
            }
            return true;
        }

        #endregion
    }

    #endregion
}
