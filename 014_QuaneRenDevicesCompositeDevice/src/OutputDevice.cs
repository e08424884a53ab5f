/*
 * Turns text into packets for an indicator with two rows of sixteen characters and writes them to
 * an IComPort. Each method builds one packet through IndicatorParser and writes it right away, so
 * nothing is held between calls. SetDefaultMessage packets carry no timeout. ShowMessage packets
 * add settings.MessageShowTimeout, which is read from the shared Settings object on every call, so
 * a changed setting applies to the next message. Clear reuses ShowMessage for each row.
 */
namespace QuaneRen.Devices.CompositeDevice
{
    #region Using Directives

    using System;
    using QuaneRen.Devices.IO;
    using QuaneRen.Globals;

    #endregion

    internal class OutputDevice
    {
        IComPort comPort;
        Settings settings;

        /// <summary>
        /// Both arguments are checked before either is stored; comPort is tested first, so when
        /// both are null the exception names comPort.
        /// </summary>
        public OutputDevice(IComPort comPort, Settings settings)
        {
            if (comPort == null)
            {
                throw new ArgumentNullException("comPort");
            }
            else if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            this.comPort = comPort;
            this.settings = settings;
        }

        #region IIndicator Members

        /// <summary>
        /// The row width passed to every packet builder is RowLength, and Clear walks RowCount
        /// rows.
        /// </summary>
        public static int RowCount
        {
            get
            {
                return 2;
            }
        }

        public static int RowLength
        {
            get
            {
                return 16;
            }
        }

        public void SetDefaultMessage(string message)
        {
            byte[] packet =
                IndicatorParser.IndicatorDefaultPacket(
                message, RowLength);
            comPort.Write(packet);
        }

        /// <summary>
        /// Row 0 puts the message on the first row and leaves the second empty; any other row not
        /// above RowCount puts it on the second row and leaves the first empty. A row above
        /// RowCount returns without writing.
        /// </summary>
        public void SetDefaultMessage(string message, int row)
        {
            if (row > RowCount)
            {
                return;
            }

            byte[] packet;
            if (row == 0)
            {
                packet =
                    IndicatorParser.IndicatorDefaultPacket(
                    message, "", RowLength);
            }
            else
            {
                packet =
                    IndicatorParser.IndicatorDefaultPacket(
                    "", message, RowLength);
            }

            comPort.Write(packet);
        }

        /// <summary>
        /// An empty array sends nothing. One element fills the first row and blanks the second.
        /// With two or more, only the first two are used, so {"A","B","C"} shows "A" and "B".
        /// </summary>
        public void SetDefaultMessage(string[] messages)
        {
            if (messages.Length == 0)
            {
                return;
            }

            byte[] packet;
            if (messages.Length == 1)
            {
                packet =
                    IndicatorParser.IndicatorDefaultPacket(
                    messages[0], "", RowLength);
            }
            else
            {
                packet =
                    IndicatorParser.IndicatorDefaultPacket(
                    messages[0], messages[1], RowLength);
            }

            comPort.Write(packet);
        }

        public void ShowMessage(string message)
        {
            byte[] packet =
                IndicatorParser.IndicatorPacket(
                message, RowLength, settings.MessageShowTimeout);
            comPort.Write(packet);
        }

        public void ShowMessage(string message, int row)
        {
            if (row > RowCount)
            {
                return;
            }

            byte[] packet;
            if (row == 0)
            {
                packet =
                    IndicatorParser.IndicatorPacket(
                    message, "", RowLength, settings.MessageShowTimeout);
            }
            else
            {
                packet =
                    IndicatorParser.IndicatorPacket(
                    "", message, RowLength, settings.MessageShowTimeout);
            }

            comPort.Write(packet);
        }

        /// <summary>
        /// Follows the same array rules as SetDefaultMessage(string[]) and adds the timeout from
        /// settings.
        /// </summary>
        public void ShowMessage(string[] messages)
        {
            if (messages.Length == 0)
            {
                return;
            }

            byte[] packet;
            if (messages.Length == 1)
            {
                packet =
                    IndicatorParser.IndicatorPacket(
                    messages[0], "", RowLength, settings.MessageShowTimeout);
            }
            else
            {
                packet =
                    IndicatorParser.IndicatorPacket(
                    messages[0], messages[1], RowLength, settings.MessageShowTimeout);
            }

            comPort.Write(packet);
        }

        /// <summary>
        /// Sends one blank ShowMessage per row, so two packets reach the port, each with both rows
        /// empty.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < RowCount; i++)
            {
                ShowMessage("", i);
            }
        }

        #endregion
    }
}
