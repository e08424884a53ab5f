/*
 * Declares a dialog form type tied to FastReportPrintController and IFastReportPrintPresenter
 * through the generic arguments of DialogBoxBaseForm. It adds no fields, properties or methods, so
 * every behavior it has comes from that base class.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Documents.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.DiscountCards;
using QuaneRen.MP2003.ProcessingCashDesk.ProcessingCashDeskEntities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using PictureResources = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties.Resources;
using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties.CultureResources;
using Interop = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI;
using CScreens = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports.SavedSalesReports;
using MLanguage = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MultiLanguages;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    public class FastReportPrintView1 : DialogBoxBaseForm<FastReportPrintController, IFastReportPrintPresenter>
    {
        /// <summary>
        /// The body is empty, so building this form runs only the base class's parameterless
        /// constructor.
        /// </summary>
        public FastReportPrintView1(){}
    }
}
