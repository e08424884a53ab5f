using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DocManager.Enviroment;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Диалог выбора базы данных
    /// </summary>
    public class ConnectionForm : Form
    {
        private DBParam dbSettings;

        public ConnectionForm()
        {
            InitializeComponent();
            foreach (DBType dbType in Enum.GetValues(typeof(DBType)))
                if (!ctlBaseType.Items.Contains(dbType))
                    ctlBaseType.Items.Add(dbType);
        }

        /// <summary>
        /// Показать диалог с текущими параметрами
        /// </summary>
        /// <param name="param">текущие параметры базы</param>
        /// <param name="isLocalBase">локальная база: сервер, логин и пароль не задаются</param>
        public DialogResult Execute(DBParam param, bool isLocalBase)
        {
            dbSettings = param;
            ctlBaseType.SelectedItem = param.DBType;
            ctlSrvLocation.Text = param.ServerLocation;
            ctlBaseName.Text = param.DBName;
            ctlLogin.Text = param.Login;
            ctlPassword.Text = param.Password;

            ctlSrvLocation.Enabled = !isLocalBase;
            ctlLogin.Enabled = !isLocalBase;
            ctlPassword.Enabled = !isLocalBase;

            return ShowDialog();
        }

        /// <summary>
        /// Выбранные параметры базы
        /// </summary>
        public DBParam DBSettings
        {
            get { return dbSettings; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            dbSettings.DBType = (DBType)ctlBaseType.SelectedItem;
            dbSettings.ServerLocation = ctlSrvLocation.Text.Trim();
            dbSettings.DBName = ctlBaseName.Text.Trim();
            dbSettings.Login = ctlLogin.Text.Trim();
            dbSettings.Password = ctlPassword.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private ComboBox ctlBaseType;
        private TextBox ctlSrvLocation;
        private TextBox ctlBaseName;
        private TextBox ctlLogin;
        private TextBox ctlPassword;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.ctlBaseType = new ComboBox();
            this.ctlSrvLocation = new TextBox();
            this.ctlBaseName = new TextBox();
            this.ctlLogin = new TextBox();
            this.ctlPassword = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            string[] captions = { "Тип базы:", "Сервер:", "База данных:", "Логин:", "Пароль:" };
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new Label();
                label.Location = new Point(12, 15 + i * 32);
                label.Size = new Size(100, 23);
                label.Text = captions[i];
                label.TextAlign = ContentAlignment.MiddleRight;
                this.Controls.Add(label);
            }
            // 
            // ctlBaseType
            // 
            this.ctlBaseType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ctlBaseType.Location = new Point(118, 15);
            this.ctlBaseType.Name = "ctlBaseType";
            this.ctlBaseType.Size = new Size(300, 21);
            this.ctlBaseType.TabIndex = 0;
            // 
            // ctlSrvLocation
            // 
            this.ctlSrvLocation.Location = new Point(118, 47);
            this.ctlSrvLocation.Name = "ctlSrvLocation";
            this.ctlSrvLocation.Size = new Size(300, 20);
            this.ctlSrvLocation.TabIndex = 1;
            // 
            // ctlBaseName
            // 
            this.ctlBaseName.Location = new Point(118, 79);
            this.ctlBaseName.Name = "ctlBaseName";
            this.ctlBaseName.Size = new Size(300, 20);
            this.ctlBaseName.TabIndex = 2;
            // 
            // ctlLogin
            // 
            this.ctlLogin.Location = new Point(118, 111);
            this.ctlLogin.Name = "ctlLogin";
            this.ctlLogin.Size = new Size(300, 20);
            this.ctlLogin.TabIndex = 3;
            // 
            // ctlPassword
            // 
            this.ctlPassword.Location = new Point(118, 143);
            this.ctlPassword.Name = "ctlPassword";
            this.ctlPassword.PasswordChar = '*';
            this.ctlPassword.Size = new Size(300, 20);
            this.ctlPassword.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(212, 185);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(100, 30);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(318, 185);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отменить";
            // 
            // ConnectionForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(434, 228);
            this.Controls.Add(this.ctlBaseType);
            this.Controls.Add(this.ctlSrvLocation);
            this.Controls.Add(this.ctlBaseName);
            this.Controls.Add(this.ctlLogin);
            this.Controls.Add(this.ctlPassword);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Подключение к базе данных";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
