/*
 * Carries a decimal sum and two integer fields as a plain data holder; nothing is computed or
 * validated.
 */
using CashDeskGlobals;
using FenvaVio;
using MP2005Globals;
using DriverGlobals;
using System.Data.Odbc;
using System.Data.OleDb;
using CashDeskSys;
using GlobalCashDeskControls.Dialogs;
using SkTestWrapper;
using KkmSysWrapperSv;
using SkKeyboardTesterSv;
using SkThermalPrinterClient;
using GlobalCashDeskControls.Dialogs;


namespace CalvaTix.ReportInfo
{
    public class CashIo
    {
        public decimal Sum { get; set; }
        /// <summary>
        /// IsIn is typed int rather than bool, so no value range is enforced.
        /// </summary>
        public int IsIn { get; set; }
        public int Count { get; set; }
    }
}
