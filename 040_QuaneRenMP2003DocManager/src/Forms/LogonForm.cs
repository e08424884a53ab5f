using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.DocManager.Enviroment;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Вход пользователя по паролю или по сканированному коду
    /// </summary>
    public class LogonForm : Form
    {
        private bool isGuest;

        public LogonForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Вход без подключения к серверу (подключение можно выбрать)
        /// </summary>
        public DialogResult Execute()
        {
            return Execute(false, true);
        }

        /// <summary>
        /// Вход с получением пользователя с сервера
        /// </summary>
        public DialogResult ExecuteOnline()
        {
            return Execute(true, true);
        }

        /// <summary>
        /// Повторный вход по требованию: без гостевого входа
        /// </summary>
        public DialogResult ExecuteDemand()
        {
            return Execute(ConnectToServer, false);
        }

        private DialogResult Execute(bool connectToServer, bool allowGuest)
        {
            isGuest = false;
            ctlPassword.Text = "";
            ctlConnectToServer.Checked = connectToServer;
            btnGuest.Visible = allowGuest;
            return ShowDialog();
        }

        public bool IsGuest
        {
            get { return isGuest; }
        }

        public bool ConnectToServer
        {
            get { return ctlConnectToServer.Checked; }
        }

        public string Password
        {
            get { return ctlPassword.Text; }
        }

        private void LogonForm_Load(object sender, EventArgs e)
        {
            EnviromentFactory.GetDeviceManager().AuthorizationMessage += OnAuthorizationMessage;
        }

        private void LogonForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            EnviromentFactory.GetDeviceManager().AuthorizationMessage -= OnAuthorizationMessage;
        }

        /// <summary>
        /// Сканированный код пользователя заменяет ввод пароля
        /// </summary>
        private void OnAuthorizationMessage(object sender, InputDeviceManagerEventArgs args)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                ctlPassword.Text = args.Message;
                btnOK.PerformClick();
            }));
        }

        private void btnGuest_Click(object sender, EventArgs e)
        {
            isGuest = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private Label lblPassword;
        private TextBox ctlPassword;
        private CheckBox ctlConnectToServer;
        private Button btnOK;
        private Button btnGuest;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblPassword = new Label();
            this.ctlPassword = new TextBox();
            this.ctlConnectToServer = new CheckBox();
            this.btnOK = new Button();
            this.btnGuest = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblPassword
            // 
            this.lblPassword.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblPassword.Location = new Point(12, 15);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(326, 23);
            this.lblPassword.Text = "Введите пароль или просканируйте код:";
            // 
            // ctlPassword
            // 
            this.ctlPassword.Font = new Font("Microsoft Sans Serif", 18F);
            this.ctlPassword.Location = new Point(12, 41);
            this.ctlPassword.Name = "ctlPassword";
            this.ctlPassword.PasswordChar = '*';
            this.ctlPassword.Size = new Size(326, 35);
            this.ctlPassword.TabIndex = 0;
            // 
            // ctlConnectToServer
            // 
            this.ctlConnectToServer.Location = new Point(12, 84);
            this.ctlConnectToServer.Name = "ctlConnectToServer";
            this.ctlConnectToServer.Size = new Size(326, 24);
            this.ctlConnectToServer.TabIndex = 1;
            this.ctlConnectToServer.Text = "Подключиться к серверу";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(12, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(104, 35);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "Войти";
            // 
            // btnGuest
            // 
            this.btnGuest.Location = new Point(123, 118);
            this.btnGuest.Name = "btnGuest";
            this.btnGuest.Size = new Size(104, 35);
            this.btnGuest.TabIndex = 3;
            this.btnGuest.Text = "Гость";
            this.btnGuest.Click += new EventHandler(this.btnGuest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(234, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(104, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Отмена";
            // 
            // LogonForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(350, 165);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.ctlPassword);
            this.Controls.Add(this.ctlConnectToServer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnGuest);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LogonForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Вход в систему";
            this.FormClosed += new FormClosedEventHandler(this.LogonForm_FormClosed);
            this.Load += new EventHandler(this.LogonForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
