using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Заставка на время подключения и проверки базы данных
    /// </summary>
    public class SplashForm : Form
    {
        public SplashForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Показать заставку с названием программы
        /// </summary>
        public void Execute(string appName)
        {
            lblAppName.Text = appName;
            Show();
            Refresh();
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
            set
            {
                lblStatus.Text = value;
                lblStatus.Refresh();
            }
        }

        private Label lblAppName;
        private Label lblStatus;

        private void InitializeComponent()
        {
            this.lblAppName = new Label();
            this.lblStatus = new Label();
            this.SuspendLayout();
            // 
            // lblAppName
            // 
            this.lblAppName.Font = new Font("Tahoma", 14.25F, FontStyle.Bold);
            this.lblAppName.Location = new Point(12, 20);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size(376, 60);
            this.lblAppName.TabIndex = 0;
            this.lblAppName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new Font("Tahoma", 10F);
            this.lblStatus.Location = new Point(12, 100);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(376, 24);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SplashForm
            // 
            this.ClientSize = new Size(400, 150);
            this.Controls.Add(this.lblAppName);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.ControlBox = false;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
