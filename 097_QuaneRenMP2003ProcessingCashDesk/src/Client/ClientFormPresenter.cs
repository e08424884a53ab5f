/*
 * A presenter joins the main form view and the client form controller through its base class, and
 * describes that controller by a description, a name and pictures. A second form class is typed to
 * the same controller and presenter interface but adds no members.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.GridView;
using QuaneRen.MP2003.ProcessingCashDesk.Infrastructure;
using QuaneRen.MP2003.ProcessingCashDesk.Presenters.Client;
using PictureResources=QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public class ClientFormPresenter : PCashDeskPresenter<ClientFormController, IClientFormPresenter, ClientFormView>, IClientFormPresenter
    {
        public ClientFormPresenter(MainFormView mainForm, ClientFormController controller):base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // Each read builds a new object, so changing one returned instance does not alter
                // later reads; both pictures use the same client image.
                return new ControllerInfo
        		       	{
        		       		Description = CultureStrings.ClientFormControllerDesc,
							Name = CultureStrings.ClientFormControllerName,
							Picture = PictureResources.ClientPicture,
							SmallPicture = PictureResources.ClientPicture
						
						};
            }
        }
    }
    /// <summary>
    /// Any behaviour comes from ChildBaseForm, typed to the client controller and presenter
    /// interface.
    /// </summary>
    public class ClientFormView1 : ChildBaseForm<ClientFormController, IClientFormPresenter>
    {
        public ClientFormView1()
        {
        }
    }
}
