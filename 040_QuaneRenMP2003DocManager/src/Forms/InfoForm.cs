using System;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.MobileDataServer.ProxyManager;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Выполняет сеанс обмена с сервером и показывает его ход; закрывается по окончании операции
    /// </summary>
    public class InfoForm : Form
    {
        private SessionClient sessionClient;
        private bool isError;
        private string message = "";
        private object result;

        public InfoForm()
        {
            InitializeComponent();
        }

        public void Execute(SessionClient sessionClient)
        {
            Execute(sessionClient, null);
        }

        public void Execute(SessionClient sessionClient, Form parentForm)
        {
            this.sessionClient = sessionClient;
            FormHelperCommon.CenterForm(this, parentForm);
            DataProvider.GetUniqueInstance().EndOperation += OnEndOperation;
            try
            {
                ShowDialog();
            }
            finally
            {
                DataProvider.GetUniqueInstance().EndOperation -= OnEndOperation;
            }
        }

        /// <summary>
        /// Операция завершилась с ошибкой
        /// </summary>
        public bool IsError
        {
            get { return isError; }
        }

        public string Message
        {
            get { return message; }
        }

        /// <summary>
        /// Результат операции (ID созданного документа)
        /// </summary>
        public object Result
        {
            get { return result; }
        }

        private void InfoForm_Shown(object sender, EventArgs e)
        {
            sessionClient.Start();
        }

        /// <summary>
        /// Приходит из потока сеанса
        /// </summary>
        private void OnEndOperation(object sender, DataProviderEventArgs args)
        {
            BeginInvoke(new MethodInvoker(delegate
            {
                isError = args.IsError;
                message = args.Message;
                result = args.Result;
                Close();
            }));
        }

        private Label lblInfo;

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = DockStyle.Fill;
            this.lblInfo.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "Обмен данными с сервером...";
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // InfoForm
            // 
            this.ClientSize = new Size(320, 90);
            this.ControlBox = false;
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "InfoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Обмен с сервером";
            this.Shown += new EventHandler(this.InfoForm_Shown);
            this.ResumeLayout(false);
        }
    }
}
