/*
 * Child form typed to the client controller and presenter, adding nothing beyond its base form.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
  public class ClientView1 :
    ChildBaseForm<ClientController, IClientPresenter>
  {
    public ClientView1() : base()
    { }
  }
}
