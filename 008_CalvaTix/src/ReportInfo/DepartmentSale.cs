/*
 * Groups a department name and id with sum, discount and count figures as a plain data holder
 * without logic.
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
    public class DepartmentSale
    {
        public string Department { get; set; }
        public int DepartmentId { get; set; }
        /// <summary>
        /// SalesRefund is a plain int with no range check here.
        /// </summary>
        public int SalesRefund { get; set; }
        public decimal SalesSum { get; set; }
        public decimal SalesDisc { get; set; }
        /// <summary>
        /// SalesCount is decimal, unlike the int counts in the other report records, so fractional
        /// counts can be stored.
        /// </summary>
        public decimal SalesCount { get; set; }
    }
}
