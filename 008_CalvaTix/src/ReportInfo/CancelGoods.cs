/*
 * Holds one report record as four settable properties, a decimal price plus three integers, with
 * no logic or checks of its own.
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
    public class CancelGoods
    {
        public decimal SalesPrice { get; set; }
        public int SalesCount{get; set;}
        public int PackCount{get; set;}
        /// <summary>
        /// SalesType is a plain int and nothing here limits its values.
        /// </summary>
        public int SalesType{get; set;}

    }
}
