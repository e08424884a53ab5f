/*
 * Builds frames for the kiosk's customer display and parses its configuration reply, using the
 * same header as the other packet classes: length, command code, 4, 0. All text goes out in code
 * page 866. The label-response path is the most involved. CreateLabelResponseBody clears the
 * screen, cuts the reply text into lines with SplitText and SplitTextPart, and prefixes each line
 * with a cursor-positioning sequence; ScannerPacket then wraps the result in its own frame.
 * CreatePromo and CreateCustomerText carry the promotional text and the customer messages selected
 * by CustomerTextType.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.Devices.Kiosks.iCheck
{
    class DisplayPacket : Packet
    {
        /// <summary>
        /// A carriage return separates text parts, and each part starts on a new display line.
        /// </summary>
        private const char textPartDelimiter = '\r';

        /// <summary>
        /// Code 33. InitDevice sends this frame and parses the next frame it reads with
        /// GetDisplayConfig, which expects code 36.
        /// </summary>
        public static byte[] CreateDisplayGetConfig()
        {
            byte[] packet = new byte[4];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 33;
            packet[2] = 4;
            packet[3] = 0;

            return packet;
        }

        #region Получение конфига

        /// <summary>
        /// Numeric fields parsed from the reply text. NumLines and NumColumns later size the label
        /// response.
        /// </summary>
        public struct DisplayConfig
        {
            public byte DisplayType;
            public short CodePage;
            public short CountryCode;
            public byte NumLines;
            public byte NumColumns;
        }

        public static bool IsDisplayReplyConfig(byte[] packet)
        {
            if (packet.Length < 4) return false;

            if (packet[1] == 36) return true;

            return false;
        }

        /// <summary>
        /// Reads the first five semicolon-separated fields of the payload and ignores any extra
        /// ones. Fewer than five fields throws, and each conversion throws on non-numeric text or
        /// on a value outside the field's type.
        /// </summary>
        public static DisplayConfig GetDisplayConfig(byte[] packet)
        {
            if (!IsDisplayReplyConfig(packet))
                throw new ArgumentException("the packet is not of DisplayReplyConfig-type");

            DisplayConfig displayConfig;

            string str = CreateString866(packet, 4, packet.Length - 4);

            string[] displayConfigStr = str.Split(';');

            if (displayConfigStr.Length < 5)
                throw new Exception("Invalid display-config packet data");
            
            displayConfig.DisplayType = Convert.ToByte(displayConfigStr[0]);
            displayConfig.CodePage = Convert.ToInt16(displayConfigStr[1]);
            displayConfig.CountryCode = Convert.ToInt16(displayConfigStr[2]);
            displayConfig.NumLines = Convert.ToByte(displayConfigStr[3]);
            displayConfig.NumColumns = Convert.ToByte(displayConfigStr[4]);

            return displayConfig;
        }

        #endregion                
        
        /// <summary>
        /// A fixed 7-byte frame with code 37 and a three-byte payload.
        /// </summary>
        public static byte[] CreateCodePage866()
        {
            byte[] packet = new byte[7];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 37;
            packet[2] = 4;
            packet[3] = 0;
            packet[4] = 27;
            packet[5] = 82; //'R'
            packet[6] = 53; //'5' - Russia code page

            return packet;
        }

        /// <summary>
        /// The numeric value is written as byte 4 of the promo frame.
        /// </summary>
        public enum PromoOption
        { 
            Off = 0,
            ScrollLeft = 1,
            ScrollRight = 2
        }

        /// <summary>
        /// Layout: length, 35, 4, 0, option, mode, two wait-time bytes, then the text. Text over
        /// 100 characters or a negative wait throws, which keeps byte 0 at most 108.
        /// </summary>
        public static byte[] CreatePromo(string promoText, PromoOption promoOption, short waitTime)
        {
            if (promoText.Length > 100)
                throw new ArgumentOutOfRangeException("promoText must be less or equal to 100 symbols");
            
            if(waitTime < 0)
                throw new ArgumentOutOfRangeException("waitTime is negative");

            //зачем "ст 10 2й" - не ясно, но терминал не работает пока число не записать туда как будто бы hex-строкой            
            waitTime = Convert.ToInt16(waitTime.ToString(), 16);

            // waitTime has already been rewritten by reading its decimal digits as hexadecimal: 10
            // becomes 0x10 = 16, sent high byte first as 0x00 0x10. A value of 100 becomes 0x100 =
            // 256.
            byte[] timeout = Packet.ToBigEndian(waitTime);
            byte[] textPart = Packet.CreateBytes866(promoText);

            byte[] packet = new byte[8 + textPart.Length];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 35;
            packet[2] = 4;
            packet[3] = 0;
            packet[4] = Convert.ToByte(promoOption); //option
            packet[5] = 1; //режим вывода не программный;
            packet[6] = timeout[0];
            packet[7] = timeout[1];
            if (textPart.Length > 0) textPart.CopyTo(packet, 8);

            return packet;
        }

        public enum CustomerTextType
        { 
            WaitLabelDecode = 0,
            ComError = 1
        }

        /// <summary>
        /// Создает CustomerText. Для очистки экрана текстом = ""
        /// </summary>        
        public static byte[] CreateCustomerText(string text, CustomerTextType customerTextType)
        {
            // With at most 40 characters the frame is at most 45 bytes. An empty text gives a
            // 5-byte frame.
            if(text.Length > 40)
                throw new ArgumentOutOfRangeException("text must be less or equal to 40 symbols");

            byte[] textPart = Packet.CreateBytes866(text);

            byte[] packet = new byte[5 + text.Length];
            packet[0] = Convert.ToByte(packet.Length);
            packet[1] = 12;
            packet[2] = 4;
            packet[3] = 0;
            packet[4] = Convert.ToByte(customerTextType);
            if (textPart.Length > 0) textPart.CopyTo(packet, 5);

            return packet;
        }

        public static byte[] CreateLabelResponseBody(string text, byte deviceColCount, byte deviceLinesCount)
        {
            if (deviceLinesCount <= 0) throw new ArgumentOutOfRangeException("linesCount must be positive");
            if (deviceColCount <= 0) throw new ArgumentOutOfRangeException("columnsCount must be positive");

            List<byte> body = new List<byte>();

            AddToList(body, ClearDisplayBody());

            string[] strLines = SplitText(text, deviceColCount, deviceLinesCount);

            // i starts at 1 because cursor positions are 1-based, and every line starts at column
            // 1.
            for (byte i = 1; i <= strLines.Length; i++)
            {
                AddToList(body, SetCursorPositionBody(1, i));
                AddToList(body, Packet.CreateBytes866(strLines[i - 1]));
            }

            return body.ToArray();
        }

        #region Создатели специальных тел для DisplayTextUnconditional

        /// <summary>
        /// A fixed four-byte sequence placed at the start of every label response body.
        /// </summary>
        protected static byte[] ClearDisplayBody()
        {
            byte[] packet = new byte[4];
            packet[0] = 27;
            packet[1] = 91;
            packet[2] = 50;
            packet[3] = 74;

            return packet;
        }

        protected static byte[] SetCursorPositionBody(byte /*1..*/ column, byte /*1..*/ line)
        {
            if (column < 1 || column > 4) throw new ArgumentOutOfRangeException("column out of range");
            if (line < 1 || line > 4) throw new ArgumentOutOfRangeException("line out of range");

            byte[] packet = new byte[6];
            packet[0] = 27;
            packet[1] = 91;
            packet[2] = (byte)(48 + line);
            packet[3] = 59;
            packet[4] = (byte)(48 + column);
            packet[5] = 72;

            return packet;
        }
        #endregion

        #region Разбиение текста

        /// <summary>
        /// Разбивает текст на строки
        /// </summary>
        /// <param name="maxColumnsCount">Максимальное кол-во выводимых символов</param>
        private static string[] SplitText(string text, byte maxColumnsCount, byte maxLinesCount)
        {
            // Each part is wrapped separately. Empty parts, such as the one between two
            // consecutive carriage returns, still produce an empty line.
            string[] textParts = text.Split(textPartDelimiter);

            List<string> strLines = new List<string>();

            foreach (string textPart in textParts)
            {
                string[] strLinesTmp = SplitTextPart(textPart, maxColumnsCount, maxLinesCount);

                foreach (string str in strLinesTmp)
                {
                    // Stops once maxLinesCount lines are collected and drops the rest of the text.
                    // With 4 columns and 2 lines, "ABCDEFGHIJ", a carriage return, then "XY" gives
                    // "ABCD" and "EFGH"; "IJ" and "XY" are lost.
                    if (strLines.Count == maxLinesCount) return strLines.ToArray();
                    strLines.Add(str);
                }
            }

            return strLines.ToArray();
        }

        /// <summary>
        /// Разбивает кусок текста на строки
        /// </summary>
        private static string[] SplitTextPart(string text, byte maxColumnsCount, byte maxLinesCount)
        {
            List<string> lines = new List<string>();

            // Cuts at most maxLinesCount pieces of maxColumnsCount characters. Whatever remains
            // after the last cut is discarded.
            for (byte i = 0; i < maxLinesCount; i++)
            {
                // A remainder that fits, including an empty one, becomes the part's final line.
                if (text.Length <= maxColumnsCount)
                {
                    lines.Add(text);
                    return lines.ToArray();
                }

                lines.Add(text.Substring(0, maxColumnsCount));
                text = text.Substring(maxColumnsCount, text.Length - maxColumnsCount);
            }

            return lines.ToArray();
        }

        #endregion
    }
}
