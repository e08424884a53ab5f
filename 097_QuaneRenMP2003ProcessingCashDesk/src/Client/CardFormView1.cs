/*
 * Declares a form class on ChildBaseForm, typed for the card form controller and presenter
 * interface, that adds no members of its own.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public class CardFormView1 : ChildBaseForm<CardFormController, ICardFormPresenter>
    {
        public CardFormView1()
        {
        }
    }
}
