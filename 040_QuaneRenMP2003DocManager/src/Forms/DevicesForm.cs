using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Devices;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Выбор драйвера устройства из найденных в каталоге программы
    /// </summary>
    public class DevicesForm : Form
    {
        /// <summary>
        /// Типы устройств, которые подключаются к рабочему месту
        /// </summary>
        private static readonly DeviceType[] deviceTypes = { DeviceType.DataTerminal, DeviceType.BarCodeScaner, DeviceType.Scales, DeviceType.Keyboard };

        public DevicesForm()
        {
            InitializeComponent();
        }

        public DialogResult Execute()
        {
            ctlDevices.Items.Clear();
            foreach (DeviceType deviceType in deviceTypes)
                foreach (DeviceInfo deviceInfo in DeviceInfo.GetDevices(deviceType))
                    ctlDevices.Items.Add(new DeviceItem(deviceInfo));
            if (ctlDevices.Items.Count > 0)
                ctlDevices.SelectedIndex = 0;
            return ShowDialog();
        }

        public DeviceInfo SelectedDevice
        {
            get { return ((DeviceItem)ctlDevices.SelectedItem).DeviceInfo; }
        }

        private void ctlDevices_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            btnOK.Enabled = (ctlDevices.SelectedItem != null);
        }

        /// <summary>
        /// Строка списка: тип и название драйвера
        /// </summary>
        private class DeviceItem
        {
            private DeviceInfo deviceInfo;

            public DeviceItem(DeviceInfo deviceInfo)
            {
                this.deviceInfo = deviceInfo;
            }

            public DeviceInfo DeviceInfo
            {
                get { return deviceInfo; }
            }

            public override string ToString()
            {
                return DeviceInfo.DeviceTypeDescription(deviceInfo.DeviceType) + ": " + deviceInfo.DeviceDriver.DeviceFriendlyName;
            }
        }

        private ListBox ctlDevices;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.ctlDevices = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // ctlDevices
            // 
            this.ctlDevices.Location = new Point(12, 12);
            this.ctlDevices.Name = "ctlDevices";
            this.ctlDevices.Size = new Size(360, 199);
            this.ctlDevices.TabIndex = 0;
            this.ctlDevices.SelectedIndexChanged += new System.EventHandler(this.ctlDevices_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new Point(152, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(107, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Добавить";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(265, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(107, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            // 
            // DevicesForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 272);
            this.Controls.Add(this.ctlDevices);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DevicesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Добавить устройство";
            this.ResumeLayout(false);
        }
    }
}
