/*
 * Presents the cash desk main form by forwarding show, hide and init calls to the base class's
 * MainForm. It also keeps at most one splash form, created lazily and dropped on hide, whose
 * status text and pressed key can be read in between. Exit closes the form and, when asked, may
 * also call a shutdown routine.
 */
using System.Threading;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
    public class MainFormPresenter :
        PCashDeskPresenter<MainFormController, IMainFormPresenter, MainFormView>, IMainFormPresenter
    {
        private SplashForm splash;

        public MainFormPresenter(MainFormView mainForm, MainFormController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            // Each read builds a new ControllerInfo, so callers never share one instance.
            get { return new ControllerInfo(); }
        }

        public override void Show()
        {
            MainForm.Show();
            MainForm.BringToFront();
        }

        public override void Hide()
        {
            MainForm.Hide();
        }

        public void Exit(bool isShotDown)
        {
            MainForm.Close();
            // Shutdown runs only if requested and no restart is flagged; closing the form happens
            // either way.
            if (isShotDown && !LocalCompManagment.RestartApplication)
            {
                LocalCompManagment.Shutdown();
            }
        }

        public void ShowSplash()
        {
            if (splash == null)
            {
                splash = new SplashForm();
                splash.Icon = PictureResources.users;
            }
            splash.Execute(CultureStrings.PCashDeskName);
        }

        public void HideSplash()
        {
            if (splash != null)
            {
                splash.Close();
                // Clearing the field lets the next ShowSplash create a fresh form instead of
                // reusing a closed one.
                splash = null;
            }
        }

        public void SetSplashText(string text)
        {
            if (splash != null)
            {
                splash.StatusText = text;
            }
        }

        public char GetSplashPressedChar(string text, int timeout)
        {
            // Without a splash there is no key to read, so '\0' stands for none.
            if (splash == null)
                return '\0';

            splash.StatusText = text;
            Application.DoEvents();
            // Blocks the calling thread for the whole timeout, e.g. 2000 gives about two seconds;
            // the DoEvents calls around it let the splash repaint and collect a keypress.
            Thread.Sleep(timeout);
            Application.DoEvents();
            return splash.PressedChar;
        }

        public void InitMainForm()
        {
            MainForm.InitMainForm();
        }
    }
}
