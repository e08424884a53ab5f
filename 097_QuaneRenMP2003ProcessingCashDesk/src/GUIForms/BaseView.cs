using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Окно кассы: вложенные окна (ChildForm/ChildInfo), быстрые клавиши и вызовы в потоке окна.
    /// Члены, которые переопределяет PCashDeskBaseForm и которые вызывают элементы управления.
    /// </summary>
    public class BaseView : Form
    {
        public virtual BaseView ChildForm
        {
            get { return null; }
            set { }
        }

        public virtual MPFormInfo ChildInfo
        {
            get { return new MPFormInfo(Location, Size, 0, this); }
        }

        public virtual bool FastKeyEnabled
        {
            get { return false; }
            set { }
        }

        public virtual IKeyboardService KeyboardService
        {
            get { return null; }
        }

        public virtual void ChildShow(MPFormInfo info)
        {
        }

        public virtual void ChildHide()
        {
        }

        public virtual void ShowCashDeskForm()
        {
            Show();
        }

        public virtual void HideCashDeskForm()
        {
            Hide();
        }

        public virtual bool FastKeyDown(object sender, KeyEventArgs e, out bool fastKeyCommited)
        {
            fastKeyCommited = false;
            return false;
        }

        public virtual void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent, bool resize,
            bool addDescription, bool addShortDescription)
        {
        }

        public virtual void InitFastButton(FastKeys fastKey, bool permanent)
        {
        }

        public virtual void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent)
        {
        }

        public void InitFastButton(FlatButton button, FastKeys fastKey)
        {
            InitFastButton(button, fastKey, false);
        }

        public void InitFastButton(FastKeys fastKey)
        {
            InitFastButton(fastKey, false);
        }

        public virtual void OnFastKeyEnter(object sender, FastKey key)
        {
        }

        public virtual void OnFastKeyLeave(object sender, FastKey key)
        {
        }

        public virtual void OnAppInputLanguageChanged(InputLanguageChangedEventArgs e)
        {
        }

        /// <summary>
        /// Выполняет метод в потоке окна (Invoke, если вызов пришёл из другого потока).
        /// </summary>
        public void DoOperationTheViewThread(MethodInvoker method)
        {
            if (InvokeRequired)
                Invoke(method);
            else
                method();
        }

        protected virtual void InitView()
        {
        }
    }

    /// <summary>
    /// Окно кассы с его контроллером; профиль берётся у контроллера. InitView вызывается при загрузке окна.
    /// </summary>
    public class PCashDeskView<TController, TPresenter> : BaseView
        where TController : GuiController<TPresenter>
        where TPresenter : IGuiPresenter
    {
        private TController controller;

        public TController Controller
        {
            get { return controller; }
            set { controller = value; }
        }

        public virtual PCashProfile Profile
        {
            get { return controller != null ? controller.Profile : null; }
        }

        /// <summary>
        /// Возврат к предыдущему окну (меню): окно закрывается через свой контроллер.
        /// </summary>
        protected virtual void Back()
        {
            controller.Hide();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (controller != null)
                InitView();
            base.OnLoad(e);
        }
    }

    /// <summary>
    /// Заставка при запуске: название программы и строка состояния; запоминает последнюю нажатую клавишу.
    /// </summary>
    public class SplashForm : Form
    {
        private Label captionLabel;
        private Label statusLabel;
        private char pressedChar = '\0';

        public SplashForm()
        {
            captionLabel = new Label();
            statusLabel = new Label();
            captionLabel.Dock = DockStyle.Fill;
            captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            captionLabel.Font = new System.Drawing.Font(Font.FontFamily, 20F, System.Drawing.FontStyle.Bold);
            statusLabel.Dock = DockStyle.Bottom;
            statusLabel.Height = 40;
            statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(captionLabel);
            Controls.Add(statusLabel);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(480, 240);
            BackColor = System.Drawing.Color.White;
            KeyPreview = true;
        }

        public string StatusText
        {
            get { return statusLabel.Text; }
            set
            {
                statusLabel.Text = value;
                Application.DoEvents();
            }
        }

        public char PressedChar
        {
            get { return pressedChar; }
        }

        public void Execute(string caption)
        {
            captionLabel.Text = caption;
            Text = caption;
            Show();
            Application.DoEvents();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            pressedChar = e.KeyChar;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Сообщение "подождите": Execute показывает его в своём потоке до CloseInTheViewThread.
    /// </summary>
    public class WaitForm : Form
    {
        private Label messageLabel;
        private PCashProfile profile;

        public WaitForm()
        {
            messageLabel = new Label();
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            Controls.Add(messageLabel);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Size = new System.Drawing.Size(360, 120);
            TopMost = true;
            ShowInTaskbar = false;
        }

        public PCashProfile Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        public string Message
        {
            get { return messageLabel.Text; }
            set
            {
                if (IsHandleCreated && InvokeRequired)
                    BeginInvoke(new MethodInvoker(delegate { messageLabel.Text = value; }));
                else
                    messageLabel.Text = value;
            }
        }

        public void Execute(string message)
        {
            messageLabel.Text = message;
            if (profile != null)
            {
                BackColor = profile.Colors[UserColors.BackColor];
                messageLabel.ForeColor = profile.Colors[UserColors.FontColor];
            }
            Application.Run(this);
        }

        public void CloseInTheViewThread()
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
