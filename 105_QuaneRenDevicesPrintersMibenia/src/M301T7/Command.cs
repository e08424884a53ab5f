/*
 * Wraps a closed set of command code strings in small immutable `Command` objects that callers get
 * only through static properties, and read back through `CommandData`. Each property builds a
 * fresh instance around one private constant, so two calls never return the same reference.
 * Equality and hashing therefore go by the wrapped string, not by identity, which keeps `==`,
 * `Equals` and dictionary lookups working across separate instances. The comparison is
 * case-sensitive, so codes that differ only in letter case stay distinct commands.
 */
using System;

namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    /// <summary>
    /// Instances can only be made inside this class, so every `Command` in circulation holds one of
    /// the constants below.
    /// </summary>
    public class Command
    {
        #region Static Commands
        /// <summary>
        /// Each constant is the exact text a command carries. Several pairs differ only in letter
        /// case, such as "BOTm" and "BOTM", "DISp" and "DISP", and "NREP" and "nrep", so none of
        /// these values may be upper- or lower-cased.
        /// </summary>
        private const string cRCEnable = "CSIN";
        /// <summary>
        /// Unlike the others this code is not a four-letter mnemonic; it is stored and compared the
        /// same way.
        /// </summary>
        private const string setBaudrate = "SetBaudrate";
        private const string setCashier = "UPAS";

        private const string setArticleMode = "ARMO";
        private const string setHeader = "HEAD";
        private const string setFooter = "BOTm";
        private const string setFooterT3Plus = "BOTM";
        private const string setTime = "CTIM";
        private const string getTime = "GETD";

        private const string displayOneString = "DISp";

        private const string displayTwoString = "DISP";

        private const string openDrawer = "KASS";
        private const string feed = "FEED";
        private const string conf = "CONf";
        private const string glcn = "GLCN";
        private const string getFiscalRegisters = "CFIS";
        private const string getMoneyInfo = "CCAS";
        private const string setTax = "NALG";
        private const string getTax = "CNAL";
        private const string cashIO = "CAIO";
        private const string zReport = "NREP";
        private const string openNewSession = "nrep";
        private const string xReport = "ZREP";
        private const string zReportByDate = "IREP";
        private const string zReportByNumber = "IREN";
        private const string zReportByDateFull = "FIRP";
        private const string zReportByNumberFull = "FIRN";
        private const string xArtReport = "ARTZ";
        private const string cancelReceipt = "CANC";
        private const string cancelText = "CTXT";
        private const string printReceiptCopy = "COPY";
        private const string beginTextDoc = "DBEG";
        private const string beginFiscalDoc = "PREP";
        private const string endTextDoc = "PRTX";
        private const string endFicalDoc = "COMP";
        private const string printText = "TEXT";
        private const string addSalesPosition = "FISC";
        private const string addRefundPosition = "BFIS";
        private const string addSalesPositionByBuchCode = "FICD"; 
        private const string addRefundPositionByBuchCode = "BFCD";
        private const string setReceiptDiscountName = "ZDNM";
        private const string nullReceipt = "NULL";
        private const string twoTaxControl = "NLPR";
        #endregion Static Commands
        /// <summary>
        /// Set once by the constructor and never changed afterwards. Because every construction
        /// passes one of the constants above, it is never null, which `GetHashCode` relies on.
        /// </summary>
        private string commandData;
        /// <summary>
        /// Private so that no outside code can build a command from an arbitrary string; the static
        /// properties are the only way in.
        /// </summary>
        private Command(string command)
        {
            this.commandData = command;
        }

        /// <summary>
        /// Exposes the raw code text, for example "FEED" for `Feed`.
        /// </summary>
        public string CommandData
        {
            get { return commandData; }
        }

        /// <summary>
        /// Like every property below, this getter allocates a new object on each read. Code that
        /// compares commands must use `==` or `Equals`, never reference identity.
        /// </summary>
        public static Command TwoTaxControl
        {
            get
            {
                return new Command(twoTaxControl);
            }
        }

        public static Command NullReceipt
        {
            get
            {
                return new Command(nullReceipt);
            }
        }

        public static Command SetReceiptDiscountName
        {
            get
            {
                return new Command(setReceiptDiscountName);
            }
        }

        public static Command AddRefundPosition
        {
            get
            {
                return new Command(addRefundPosition);
            }
        }
        public static Command AddSalesPosition
        {
            get
            {
                return new Command(addSalesPosition);
            }
        }
        public static Command AddRefundPositionByBuchCode
        {
            get
            {
                return new Command(addRefundPositionByBuchCode);
            }
        }
        public static Command AddSalesPositionByBuchCode
        {
            get
            {
                return new Command(addSalesPositionByBuchCode);
            }
        }
        
        public static Command PrintText
        {
            get
            {
                return new Command(printText);
            }
        }
        
        /// <summary>
        /// The member name is used as it stands; it wraps the "COMP" constant.
        /// </summary>
        public static Command EndFicalDoc
        {
            get
            {
                return new Command(endFicalDoc);
            }
        }

        public static Command EndTextDoc
        {
            get
            {
                return new Command(endTextDoc);
            }
        }
        
        public static Command BeginFiscalDoc
        {
            get
            {
                return new Command(beginFiscalDoc);
            }
        }
        
        public static Command BeginTextDoc
        {
            get
            {
                return new Command(beginTextDoc);
            }
        }

        public static Command PrintReceiptCopy
        {
            get
            {
                return new Command(printReceiptCopy);
            }
        }
        
        public static Command CancelText
        {
            get
            {
                return new Command(cancelText);
            }
        }
        
        public static Command CancelReceipt
        {
            get
            {
                return new Command(cancelReceipt);
            }
        }
        
        /// <summary>
        /// Wraps "NREP", while `OpenNewSession` wraps "nrep". Only letter case tells the two apart,
        /// and the ordinal comparison in `Equals` keeps them unequal.
        /// </summary>
        public static Command ZReport
        {
            get
            {
                return new Command(zReport);
            }
        }

        public static Command OpenNewSession
        {
            get
            {
                return new Command(openNewSession);
            }
        }
        
        public static Command XReport
        {
            get
            {
                return new Command(xReport);
            }
        }
        
        public static Command ZReportByDate
        {
            get
            {
                return new Command(zReportByDate);
            }
        }
        
        public static Command ZReportByNumber
        {
            get
            {
                return new Command(zReportByNumber);
            }
        }
        
        public static Command ZReportByDateFull
        {
            get
            {
                return new Command(zReportByDateFull);
            }
        }
        
        public static Command ZReportByNumberFull
        {
            get
            {
                return new Command(zReportByNumberFull);
            }
        }
        
        public static Command XArtReport
        {
            get
            {
                return new Command(xArtReport);
            }
        }
        
        public static Command CashIO
        {
            get
            {
                return new Command(cashIO);
            }
        }

        public static Command GetTax
        {
            get
            {
                return new Command(getTax);
            }
        }
        
        public static Command SetTax
        {
            get
            {
                return new Command(setTax);
            }
        }

        public static Command GetFiscalRegisters
        {
            get
            {
                return new Command(getFiscalRegisters);
            }
        }
        
        public static Command GetMoneyInfo
        {
            get
            {
                return new Command(getMoneyInfo);
            }
        }

        public static Command GetTime
        {
            get
            {
                return new Command(getTime);
            }
        }

        /// <summary>
        /// Member name and code share the same letters but not the same case: the property is
        /// `CONF` while the code sent is "CONf".
        /// </summary>
        public static Command CONF
        {
            get
            {
                return new Command(conf);
            }
        }

        public static Command GLCN
        {
            get
            {
                return new Command(glcn);
            }
        }

        public static Command Feed
        {
            get
            {
                return new Command(feed);
            }
        }

        public static Command OpenDrawer
        {
            get
            {
                return new Command(openDrawer);
            }
        }

        /// <summary>
        /// Pairs with `DisplayTwoString`; "DISp" and "DISP" are separate commands even though they
        /// match case-insensitively.
        /// </summary>
        public static Command DisplayOneString
        {
            get
            {
                return new Command(displayOneString);
            }
        }

        public static Command DisplayTwoString
        {
            get
            {
                return new Command(displayTwoString);
            }
        }

        public static Command SetTime
        {
            get
            {
                return new Command(setTime);
            }
        }

        public static Command SetHeader
        {
            get
            {
                return new Command(setHeader);
            }
        }

        public static Command SetFooter
        {
            get
            {
                return new Command(setFooter);
            }
        }

        /// <summary>
        /// Second footer variant: "BOTM" here against "BOTm" in `SetFooter`, so choosing the wrong
        /// property sends a different code.
        /// </summary>
        public static Command SetFooterT3Plus
        {
            get
            {
                return new Command(setFooterT3Plus);
            }
        }

        /// <summary>
        /// Written as a one-line getter, but it behaves like the longer ones above and returns a
        /// new instance on each read.
        /// </summary>
        public static Command SetArticleMode
        {
            get { return new Command(setArticleMode); }
        }

        public static Command CRCEnable
        {
            get { return new Command(cRCEnable); }
        }

        public static Command SetCashier
        {
            get { return new Command(setCashier); }
        }

        public static Command SetBaudrate
        {
            get { return new Command(setBaudrate); }
        }

        /// <summary>
        /// Delegates to `Object.Equals`, which returns true when both sides are null and false when
        /// only one is. Otherwise it calls the `Equals` override below, so `Command.Feed ==
        /// Command.Feed` is true even though the two operands are different objects.
        /// </summary>
        public static bool operator ==(Command a1, Command a2)
        {
            return Object.Equals(a1, a2);
        }

        /// <summary>
        /// Defined through `==` so the two operators cannot disagree, including for null operands.
        /// </summary>
        public static bool operator !=(Command a1, Command a2)
        {
            return !(a1 == a2);
        }

        /// <summary>
        /// Value equality based on the wrapped code.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Requires the exact same runtime type rather than an `is` check, so an object of any
            // other type, even one holding the same text, is never equal.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            Command f = (Command) obj;
            // Static `object.Equals` on two strings ends in an ordinal, case-sensitive string
            // comparison. For example "NREP" against "nrep" yields false, while two separately
            // built `ZReport` instances yield true.
            if (!(object.Equals(commandData, f.commandData)))
                return false;

            return true;
        }

        /// <summary>
        /// Hashes the same string that `Equals` compares, so equal commands always get equal hash
        /// codes and work as dictionary or set keys. It cannot throw here because `commandData` is
        /// never null.
        /// </summary>
        public override int GetHashCode()
        {
            return commandData.GetHashCode();
        }
    }
}
