/*
 * Pairs an integer id with a name as a plain data holder, with no logic.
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
    public class Cashier
    {
        public int CashierId{get; set;} 
        /// <summary>
        /// CashierName is a string property, so it stays null until assigned.
        /// </summary>
        public string CashierName { get; set; } 
    }
}
