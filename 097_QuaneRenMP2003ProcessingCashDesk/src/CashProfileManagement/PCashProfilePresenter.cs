/*
 * Presents the cash profile controller to the main form. It opens an admin password dialog bound
 * to the controller's profile, and it supplies a descriptor with a localized name, a description
 * and the settings pictures. A second, empty dialog form type is declared alongside it.
 */
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;


namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashProfileManagement
{
    public class PCashProfilePresenter : PCashDeskPresenter<PCashProfileController, IPCashProfilePresenter, PCashProfileView>, IPCashProfilePresenter
    {
        #region ---------- Constructors ----------

        public PCashProfilePresenter(MainFormView mainForm, PCashProfileController controller) : base(mainForm, controller)
        {
            
        }
        
        #endregion
        
        #region ---------- Member functions ----------
        
        /// <summary>
        /// Returns whatever the dialog's Execute returns, with the entered password passed back
        /// through the out parameter. The dialog receives the controller's profile before it runs.
        /// </summary>
        public bool ShowAdminPasswordView(out string adminPassword)
        {
            AdminPasswordView adminPasswordView = new AdminPasswordView();
            adminPasswordView.Profile = Controller.Profile;
            return adminPasswordView.Execute(out adminPassword);
        }
        
        #endregion
    
        #region ---------- Public properties ----------
    
        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new descriptor is built on each read, so changes a caller makes to it do not
                // carry over to later reads.
                ControllerInfo ret = new ControllerInfo();
                ret.Description = CultureStrings.PCashProfileControllerDesc;
                ret.Name = CultureStrings.PCashProfileControllerName;
                ret.Picture = PictureResources.SettingsPicture;
                ret.SmallPicture = PictureResources.SettingsPicture;
                // Without a profile, the fast key keeps its default value.
                if (Profile != null)
                {
                    ret.FastKey = Profile.FastKeys[FastKeys.Settings];
                }
                return ret;
            }
        }
        
        #endregion
    }
    
    public class PCashProfileView1 : DialogBoxBaseForm<PCashProfileController, IPCashProfilePresenter>
    {
        public PCashProfileView1()
        {
            
        }
    }
}
