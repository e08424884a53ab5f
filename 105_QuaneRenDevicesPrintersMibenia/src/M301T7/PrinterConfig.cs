/*
 * Wraps the printer's configuration reply string and reads each field from a fixed character
 * offset. The constructor rejects strings shorter than 148 characters, so the substrings taken
 * later stay in range. The numeric fields are parsed on every read and throw the corrupt-packet
 * exception when they do not parse. The Z-report counter at offset 78 is combined with the session
 * flag at offset 77 to give the last and the next Z-report numbers.
 */
using System;

namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    public enum OneStringDisplayInfo
    {
        Clear,
        Price,
        Cost,
        Rest
    }

    public class PrinterConfig
    {
        private string config;

        public PrinterConfig(string config)
        {
            if (config.Length < 148)
            {
                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }

            this.config = config;
        }

        public string SerialNum
        {
            get
            {
                return this.config.Substring(0, 10);
            }
        }

        public string FiscalNum
        {
            get
            {
                return this.config.Substring(10, 10);
            }
        }

        public string CashierName
        {
            get
            {
                return this.config.Substring(73, 4);
            }
        }

        public bool SessionOpened
        {
            get
            {
                // Only the character '0' counts as an open session; any other character means the
                // session is closed.
                return this.config.Substring(77, 1) == "0";
            }
        }
                
        public string LastZRepNum
        {
            get
            {
                // An open session means the stored number belongs to the report not yet taken.
                // With a stored 12, an open session gives last 11 and next 12, and a closed one
                // gives last 12 and next 13.
                if (SessionOpened)
                {
                    return (this.ZRepNumber - 1).ToString();
                }
                else
                {
                    return this.ZRepNumber.ToString();
                }
            }
        }

        public string NextZRepNum
        {
            get
            {
                if (SessionOpened)
                {
                    return this.ZRepNumber.ToString();
                }
                else
                {
                    return (this.ZRepNumber + 1).ToString();
                }
            }
        }

        public long LastReceiptNumber
        {
            get
            {
                Int64 lastDocNum = 0;
                // The 12-character field may carry surrounding spaces or a sign and still parse,
                // because TryParse uses its default integer style here.
                if (Int64.TryParse(this.config.Substring(90, 12), out lastDocNum))
                {
                    return lastDocNum;
                }

                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }
        }

        private Int64 ZRepNumber
        {
            get
            {
                Int64 zRepNum = 0;
                // The Z-report counter is parsed from 12 characters starting at offset 78, just
                // after the session flag.
                if (Int64.TryParse(this.config.Substring(78, 12), out zRepNum))
                {
                    return zRepNum;
                }

                throw new FiscalPrinterException(CultureStrings.CorruptPacket);
            }
        }
    }
}
