using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.Documents;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;
using Task = QuaneRen.MP2003.Documents.Domain.Task;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Главное окно: список заданий терминала и команды обмена с сервером
    /// </summary>
    public class MainForm : Form
    {
        private bool restartApplication;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Программа должна быть перезапущена после закрытия окна (выбрана другая база)
        /// </summary>
        public bool RestartApplication
        {
            get { return restartApplication; }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            lblUser.Text = Program.UserSession.CurUser.FullName;
            RefreshTasks();
        }

        /// <summary>
        /// Перечитать задания из локальной базы; выбранное задание остаётся выбранным
        /// </summary>
        private void RefreshTasks()
        {
            int selectedTaskDocID = SelectedTaskDocID;
            ctlTasks.Items.Clear();
            foreach (Task task in Task.LoadAll(Program.UserSession))
            {
                TaskTransLog transLog = TaskTransLog.Find(task.TaskDocumentID, Program.UserSession);
                ListViewItem item = new ListViewItem(task.TaskDocumentID.ToString());
                item.SubItems.Add(task.TaskCode);
                item.SubItems.Add(task.TaskDate.ToShortDateString());
                item.SubItems.Add(task.Status.ToString());
                item.SubItems.Add(transLog == null ? "" : transLog.SyncStatus.ToString());
                item.Tag = task.TaskDocumentID;
                ctlTasks.Items.Add(item);
                item.Selected = (task.TaskDocumentID == selectedTaskDocID);
            }
        }

        private int SelectedTaskDocID
        {
            get
            {
                if (ctlTasks.SelectedItems.Count == 0)
                    return 0;
                return (int)ctlTasks.SelectedItems[0].Tag;
            }
        }

        private int UserID
        {
            get { return Program.UserSession.CurUser.UserID; }
        }

        private string MachineName
        {
            get { return Program.UserSession.EnviromentSettings.MachineName; }
        }

        /// <summary>
        /// Выполнить операцию обмена; false, если сервер сообщил об ошибке
        /// </summary>
        private bool RunSession(SessionClient sessionClient, out object result)
        {
            InfoForm infoForm = new InfoForm();
            infoForm.Execute(sessionClient, this);
            result = infoForm.Result;
            if (infoForm.IsError)
            {
                MPMessage.ShowError(infoForm.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Общая обработка команд: список обновляется, ошибки показываются
        /// </summary>
        private void RunCommand(MethodInvoker command)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                command();
                RefreshTasks();
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                MPMessage.ShowErrorEx(CultureStrings.UnknownError, ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void btnReceiveTaskList_Click(object sender, EventArgs e)
        {
            RunCommand(delegate
            {
                object result;
                RunSession(DataProvider.GetUniqueInstance().ReceiveTaskList(UserID, AppSettings.GetUniqueInstance().ServerSystemID), out result);
            });
        }

        private void btnReceiveTask_Click(object sender, EventArgs e)
        {
            int taskDocID = SelectedTaskDocID;
            if (taskDocID == 0)
                return;
            RunCommand(delegate
            {
                object result;
                RunSession(DataProvider.GetUniqueInstance().ReceiveTask(UserID, taskDocID, AppSettings.GetUniqueInstance().ServerSystemID, MachineName, true), out result);
            });
        }

        private void btnOpenTask_Click(object sender, EventArgs e)
        {
            int taskDocID = SelectedTaskDocID;
            if (taskDocID == 0)
                return;
            RunCommand(delegate
            {
                SimpleTaskDocument document = SimpleTaskDocument.Load(taskDocID, Program.UserSession);
                CollectForm collectForm = new CollectForm();
                collectForm.Execute(document, document.CanModifyDocGoodsList);
            });
        }

        private void btnTaskMenu_Click(object sender, EventArgs e)
        {
            int taskDocID = SelectedTaskDocID;
            if (taskDocID == 0)
                return;
            TaskMenuForm.MenuCommand command = TaskMenuForm.MenuCommand.Cancel;
            RunCommand(delegate
            {
                TaskMenuForm taskMenuForm = new TaskMenuForm();
                taskMenuForm.Execute(taskDocID);
                command = taskMenuForm.SelectedCommand;
            });
            if (command == TaskMenuForm.MenuCommand.Exit)
                Close();
        }

        private void btnCreateTask_Click(object sender, EventArgs e)
        {
            int docID;
            if (!AskNumber("ID документа-основания задания:", out docID))
                return;
            RunCommand(delegate
            {
                object result;
                if (RunSession(DataProvider.GetUniqueInstance().CreateTask(UserID, docID, AppSettings.GetUniqueInstance().ServerSystemID, MachineName), out result))
                    MPMessage.ShowInfo("Создано задание " + result);
            });
        }

        private void btnFindDocument_Click(object sender, EventArgs e)
        {
            string docNum = AskValue("Номер заказа поставщику:");
            if (docNum == null)
                return;
            RunCommand(delegate
            {
                object result;
                if (RunSession(DataProvider.GetUniqueInstance().FindDocument(DocumentType.DeliveryOrder, docNum, 0, AppSettings.GetUniqueInstance().ServerSystemID), out result))
                    MPMessage.ShowInfo("Документ " + docNum + " получен");
            });
        }

        private void btnCreateInvoice_Click(object sender, EventArgs e)
        {
            int deliveryOrderID;
            if (!AskNumber("ID заказа поставщику:", out deliveryOrderID))
                return;
            RunCommand(delegate
            {
                object result;
                if (RunSession(DataProvider.GetUniqueInstance().CreateInvoiceByDeliveryOrder(UserID, deliveryOrderID, AppSettings.GetUniqueInstance().ServerSystemID, MachineName), out result))
                    MPMessage.ShowInfo("Создана накладная " + result);
            });
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm();
            // Retry - пользователь выбрал смену базы: программа перезапускается с новой базой
            if (settingsForm.Execute() == DialogResult.Retry && Program.SelectLocalDB())
            {
                restartApplication = true;
                Close();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool AskNumber(string caption, out int value)
        {
            string text = AskValue(caption);
            return int.TryParse(text, out value);
        }

        /// <summary>
        /// Запросить строку у пользователя; null при отказе
        /// </summary>
        private string AskValue(string caption)
        {
            using (Form form = new Form())
            {
                Label label = new Label();
                label.Location = new Point(12, 12);
                label.Size = new Size(300, 20);
                label.Text = caption;
                TextBox textBox = new TextBox();
                textBox.Location = new Point(12, 36);
                textBox.Size = new Size(300, 20);
                Button btnOK = new Button();
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Location = new Point(132, 66);
                btnOK.Size = new Size(87, 28);
                btnOK.Text = "OK";
                Button btnCancel = new Button();
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new Point(225, 66);
                btnCancel.Size = new Size(87, 28);
                btnCancel.Text = "Отмена";
                form.Controls.AddRange(new Control[] { label, textBox, btnOK, btnCancel });
                form.AcceptButton = btnOK;
                form.CancelButton = btnCancel;
                form.ClientSize = new Size(324, 104);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.Text = Text;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return null;
                return textBox.Text.Trim();
            }
        }

        private Panel panelBottom;
        private Label lblUser;
        private Button btnExit;
        private Button btnSettings;
        private ListView ctlTasks;
        private GroupBox groupBox1;
        private Button btnReceiveTaskList;
        private Button btnReceiveTask;
        private Button btnOpenTask;
        private Button btnTaskMenu;
        private Button btnCreateTask;
        private Button btnFindDocument;
        private Button btnCreateInvoice;

        private Button CreateButton(string name, string text, int top, EventHandler click)
        {
            Button button = new Button();
            button.Location = new Point(6, top);
            button.Name = name;
            button.Size = new Size(156, 35);
            button.Text = text;
            button.Click += click;
            return button;
        }

        private void InitializeComponent()
        {
            this.panelBottom = new Panel();
            this.lblUser = new Label();
            this.btnExit = new Button();
            this.btnSettings = new Button();
            this.ctlTasks = new ListView();
            this.groupBox1 = new GroupBox();
            this.btnReceiveTaskList = CreateButton("btnReceiveTaskList", "Получить список", 14, new EventHandler(this.btnReceiveTaskList_Click));
            this.btnReceiveTask = CreateButton("btnReceiveTask", "Получить задание", 52, new EventHandler(this.btnReceiveTask_Click));
            this.btnOpenTask = CreateButton("btnOpenTask", "Сбор данных", 90, new EventHandler(this.btnOpenTask_Click));
            this.btnTaskMenu = CreateButton("btnTaskMenu", "Меню задания", 128, new EventHandler(this.btnTaskMenu_Click));
            this.btnCreateTask = CreateButton("btnCreateTask", "Создать задание", 176, new EventHandler(this.btnCreateTask_Click));
            this.btnFindDocument = CreateButton("btnFindDocument", "Найти документ", 214, new EventHandler(this.btnFindDocument_Click));
            this.btnCreateInvoice = CreateButton("btnCreateInvoice", "Накладная по заказу", 252, new EventHandler(this.btnCreateInvoice_Click));
            this.panelBottom.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = BorderStyle.FixedSingle;
            this.panelBottom.Controls.Add(this.lblUser);
            this.panelBottom.Controls.Add(this.btnSettings);
            this.panelBottom.Controls.Add(this.btnExit);
            this.panelBottom.Dock = DockStyle.Bottom;
            this.panelBottom.Location = new Point(0, 330);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new Size(556, 47);
            this.panelBottom.TabIndex = 1;
            // 
            // lblUser
            // 
            this.lblUser.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblUser.ForeColor = Color.Maroon;
            this.lblUser.Location = new Point(255, 13);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new Size(290, 20);
            this.lblUser.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new Point(134, 5);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new Size(115, 35);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Настройки";
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new Point(13, 5);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(115, 35);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "Выйти";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // ctlTasks
            // 
            this.ctlTasks.Columns.Add("ID", 50);
            this.ctlTasks.Columns.Add("Задание", 110);
            this.ctlTasks.Columns.Add("Дата", 75);
            this.ctlTasks.Columns.Add("Статус", 65);
            this.ctlTasks.Columns.Add("Обмен", 70);
            this.ctlTasks.FullRowSelect = true;
            this.ctlTasks.HideSelection = false;
            this.ctlTasks.Location = new Point(7, 6);
            this.ctlTasks.MultiSelect = false;
            this.ctlTasks.Name = "ctlTasks";
            this.ctlTasks.Size = new Size(370, 317);
            this.ctlTasks.TabIndex = 0;
            this.ctlTasks.View = View.Details;
            this.ctlTasks.DoubleClick += new EventHandler(this.btnOpenTask_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new Control[] { this.btnReceiveTaskList, this.btnReceiveTask, this.btnOpenTask, this.btnTaskMenu, this.btnCreateTask, this.btnFindDocument, this.btnCreateInvoice });
            this.groupBox1.Location = new Point(383, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(169, 323);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(556, 377);
            this.Controls.Add(this.ctlTasks);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panelBottom);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Мобильный менеджер документов";
            this.Load += new EventHandler(this.MainForm_Load);
            this.panelBottom.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
