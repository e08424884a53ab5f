/*
 * Drives a fiscal printer by reusing the Datecs 3530T driver and protocol: the device class fixes
 * the feature set and connection steps, and the protocol class reshapes single commands. The
 * device class owns one ExellioProtocol instance and returns it from all three protocol
 * properties, so base code that goes through them reaches these overrides. Open connects, reads
 * status, sets features and checks the license, in that order. Most protocol overrides build a
 * comma-separated parameter string, send it with SendCommand, check the first response byte with
 * CheckResponse and read fields by index with GetParameter.
 */
using System;
using System.Collections;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers.Datecs;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Exellio
{
    public class Exellio : Datecs3530T
    {
        /// <summary>
        /// Single protocol object for the connection; Open connects it and every command then goes
        /// through it.
        /// </summary>
        private ExellioProtocol printer = new ExellioProtocol();

        public Exellio()
            : base()
        {
            // Turns on licensing before Open runs, where CheckLicense is called.
            useLicense = true;
        }
        public override string DeviceName
        {
            get { return "F1C6F50F-E0B0-4a4d-AD25-B120428E2219"; }
        }
        public override string DeviceFriendlyName
        {
            get { return DatecsStrings.GetString(48); }
        }
        /// <summary>
        /// Called from Open after the status reads, so the features are set anew on each open.
        /// </summary>
        protected override void InitFeatures()
        {
            features.OnlineMode = false;                   /*if online mode disabled then printer statuses are only Open or Closed */
            features.MaxRecItemCount = 500;                /*max number of items in one receipt*/
            features.TextDocLineLength = 34;               /*count of symbols in one line in non fiscal doc*/
            features.PrintNonFiscalDoc = true;             /*printer can print text documents*/
            features.RefundCashless = true;                /*printer can do cashless refund receipt*/
            features.PrintCommentsInCheck = true;          /*printer can print text comments in fiscal receipt*/
            features.PrintCheckCopy = true;                /*printer can make copy of fiscal receipt*/
            features.CashBoxControl = true;                /*printer can open cash box*/
            features.ArtRegistration = true;               /*printer can register product not from base*/
            features.SeparateRecCounters = false;          /*printer has separate counters for various receipts types*/
            features.PaymentSumControl = false;            /*printer can check payment sum in switched to print view mode*/
            features.SetTaxes = true;                      /*printer can set taxes (not just print)*/
            features.DisplayLen = 20;                      /*count of symbols in one display line*/
        }

        public override void PrintRecCopy()
        {
            // Throws before any command is sent when IsOpened is false.
            if (!IsOpened)
                throw new FiscalPrinterException(DatecsStrings.GetString(17));
            Printer.MakeReceiptCopy();
        }
        public override void Open(Port port)
        {
            Printer.Connect(port, baudrate);
            // The first status read may fail and its exception is ignored; only a failure of the
            // second read reaches the caller.
            try { Printer.GetStatus(); }
            catch (Exception) {}
            Printer.GetStatus();

            InitFeatures();
            CheckLicense();
        }

        /// <summary>
        /// The Printer, Printer3530T and PrinterExellio properties all return the same instance.
        /// </summary>
        protected override DatecsProtocol Printer
        {
            get { return printer; }
        }
        protected override DatecsProtocol3530T Printer3530T
        {
            get { return printer; }
        }
        protected virtual ExellioProtocol PrinterExellio
        {
            get { return printer; }
        }
    }

    public class ExellioProtocol : DatecsProtocol3530T
    {
        public override Money GetDrawerSum()
        {
            // Sends the "0" parameter and reads the sum from field 1.
            byte[] rsp = SendCommand(Command.ReadLastPrintedReceipt, "0");
            #region Checking for errors...
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            #endregion
            CheckResponse(rsp[0]);
            // The field is parsed as a whole integer and passed unchanged to Money; a non-numeric
            // field makes int.Parse throw.
            return new Money(int.Parse(GetParameter(rsp, 1)));
        }

        public override Hashtable GetCurrentTaxRates()
        {
            Hashtable list = new Hashtable();
            byte[] rsp = SendCommand(Command.GetTaxRates);
            #region Checking for errors...
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            #endregion
            // CheckResponse runs only when the first byte equals 70; for any other value the
            // fields are parsed without it.
            if (rsp[0] == 70)
                CheckResponse(rsp[0]);
            // Fields 0 to 3 fill groups A to D in order, each of Base type with no extra percents;
            // dots are removed before parsing, so "20.00" becomes 2000.
            list.Add(TaxGrp.TaxGrp_A, new PrinterTaxGrp(PrinterTaxGrp.TaxType.Base, new Percent(uint.Parse(GetParameter(rsp, 0).Replace(".", ""))), new Percent[0]));
            list.Add(TaxGrp.TaxGrp_B, new PrinterTaxGrp(PrinterTaxGrp.TaxType.Base, new Percent(uint.Parse(GetParameter(rsp, 1).Replace(".", ""))), new Percent[0]));
            list.Add(TaxGrp.TaxGrp_C, new PrinterTaxGrp(PrinterTaxGrp.TaxType.Base, new Percent(uint.Parse(GetParameter(rsp, 2).Replace(".", ""))), new Percent[0]));
            list.Add(TaxGrp.TaxGrp_D, new PrinterTaxGrp(PrinterTaxGrp.TaxType.Base, new Percent(uint.Parse(GetParameter(rsp, 3).Replace(".", ""))), new Percent[0]));
            return list;
        }

        /// <summary>
        /// Sends the fiscalization command and then the device settings command, each with fixed
        /// parameters; responses are not checked.
        /// </summary>
        public void Fiscalization()
        {
            SendCommand(Command.PrinterFiscalization, string.Format("{0},{1}", "123456789123", "0"));
            SendCommand(Command.SettingsDeviceFD, string.Format("{0},{1},{2},{3}", "0000", "FF12345678", "123456789123", "0"));
        }

        public override void SetHeaderFooter(string[] header, string[] footer)
        {
            SetHeaderFooter(0, (header.Length > 0) ? header[0] : " ");
            SetHeaderFooter(1, (header.Length > 1) ? header[1] : " ");
            SetHeaderFooter(2, (header.Length > 2) ? header[2] : " ");
            SetHeaderFooter(3, (header.Length > 3) ? header[3] : "");
            SetHeaderFooter(4, (header.Length > 4) ? header[4] : "");
            SetHeaderFooter(5, (header.Length > 5) ? header[5] : "");
            SetHeaderFooter(6, (footer.Length > 0) ? footer[0] : "");
            SetHeaderFooter(7, (footer.Length > 1) ? footer[1] : "");
        }

        public override void OpenFiscalReceipt(int cashNum)
        {
            // Zero is replaced with 1, so OpenFiscalReceipt(0) sends "1,0000,1,I"; other values,
            // negative ones included, pass through unchanged.
            if (cashNum == 0)
                cashNum = 1;
            SendCommand(Command.BeginFiscalReceipt, string.Format("1,{0},{1},I", "0000", cashNum));
        }

        public override string GetSerialNumber()
        {
            // Field 5 of the device settings response read with parameter "0"; the response byte
            // is not checked.
            return GetParameter(SendCommand(Command.ReadDeviceSettings, "0"), 5);
        }

        public override int GetLastFiscalClosure()
        {
            byte[] rsp = SendCommand(Command.ReadDailyByCashiers);
            // Field 8 minus one, so a field of "15" gives 14; there is no length or response
            // check.
            return int.Parse(GetParameter(rsp, 8))-1;
        }

        public override void RegisterArt(string artName, Money unitPrice, Quantity count, TaxGrp taxGrp, bool printOneCount, int artNum)
        {
            // First reads the stored PLU with "R" and the article number, so the next step depends
            // on what is stored.
            string param = string.Format("R{0}", artNum);
            byte[] rsp = SendCommand(Command.SetPLU, param);
            #region Checking for errors...
            if (rsp.Length < 1)
                throw new FiscalPrinterException(DatecsStrings.GetString(26));
            #endregion
            string flags = GetParameter(rsp, 0);
            // Counts as already programmed only when field 0 starts with 'P' and field 5 is above
            // zero; then only the price is compared.
            if (flags.Length > 0 && flags[0] == 'P' && StringToMoney(GetParameter(rsp, 5)) > new Money(0))
            {
                // Field 3 holds the stored price; on a mismatch the "C" command rewrites the price
                // and leaves name and tax untouched.
                if (StringToMoney(GetParameter(rsp, 3)) != unitPrice)
                {
                    param = string.Format("C{0},{1},{2}", artNum, unitPrice.ToString("F"), "0000");
                    rsp = SendCommand(Command.SetPLU, param);
                    #region Checking for errors...
                    if (rsp.Length < 1)
                        throw new FiscalPrinterException(DatecsStrings.GetString(26));
                    #endregion
                    CheckResponse(rsp[0]);
                }
            }
            else
            {
                // Names over 24 characters are split with a tab after the 24th and cut to 49
                // characters. A 60-character name gives 24 + 1 + 36 = 61, cut to 49, so 24
                // characters remain after the tab.
                if (artName.Length > 24)
                {
                    artName = string.Format("{0}\t{1}", artName.Substring(0, 24), artName.Substring(24, artName.Length - 24));
                    if (artName.Length > 49)
                    {
                        artName = artName.Substring(0, 49);
                    }
                }
                // Programs the article with the Datecs tax name, the number, the price in "F"
                // format and the name.
                param = string.Format("P{0}{1},1,{2},{3},{4}", GetDatecsTaxName(taxGrp), artNum, unitPrice.ToString("F"), "0000", artName);
                try
                {
                    rsp = SendCommand(Command.SetPLU, param);
                }
                catch (FiscalPrinterException e)
                {
                    // If programming fails, the error is logged and the code falls back to the
                    // price-change command and returns; only SendCommand is inside the try, so a
                    // bad CheckResponse is not caught.
                    Log.Write(e, this);
                    param = string.Format("C{0},{1},{2}", artNum, unitPrice.ToString("F"), "0000");
                    rsp = SendCommand(Command.SetPLU, param);
                    #region Checking for errors...
                    if (rsp.Length < 1)
                        throw new FiscalPrinterException(DatecsStrings.GetString(26));
                    #endregion
                    CheckResponse(rsp[0]);
                    return;
                }
                #region Checking for errors...
                if (rsp.Length < 1)
                    throw new FiscalPrinterException(DatecsStrings.GetString(26));
                #endregion
                CheckResponse(rsp[0]);
            }
        }
    }//class ExellioProtocol
}//namespace QuaneRen.Devices.Printers.Exellio
