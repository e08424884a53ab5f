/*
 * Connects the client controller to the main form through the shared cash-desk presenter base, and
 * describes that controller with a name, description, pictures and shortcut key.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.CommonUnits.GuiSupport.Dialogs;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
  public class ClientPresenter :
    PCashDeskPresenter<ClientController, IClientPresenter, ClientView>,
    IClientPresenter
  {
    public ClientPresenter(MainFormView mainForm, ClientController controller) :
      base(mainForm, controller)
    { }

    public ControllerInfo ControllerInfo
    {
      get
      {
        // A new ControllerInfo is built on every read, so each caller gets its own object.
        ControllerInfo ci = new ControllerInfo();
        ci.Description = CultureStrings.ClientsControllerDescription;
        ci.Name = CultureStrings.ClientsControllerName;
        ci.Picture = PictureResources.ClientsControllerPicture;
        ci.SmallPicture = PictureResources.ClientsControllerSmallPicture;
        // With no profile, FastKey keeps its default value, because the shortcut is only looked up
        // in the profile's FastKeys table.
        if (Profile != null)
          ci.FastKey = Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.Clients];
        return ci;
      }
    }
  }
}
