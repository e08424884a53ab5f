/*
 * Declares a dialog form bound to CashCalculatorController and ICashCalculatorPresenter through
 * the generic DialogBoxBaseForm base; it adds only an empty parameterless constructor, so all
 * behaviour comes from that base class.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Exceptions;
using QuaneRen.MP2003.Extensions;
using QuaneRen.MP2003.TransportEntities.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Receipts;
using QuaneRen.MP2003.PCashDesk.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    public class CashCalculatorView1 : DialogBoxBaseForm<CashCalculatorController, ICashCalculatorPresenter>
    {
        public CashCalculatorView1()
        { 
        }
    }
}
