/*
 * Shows the application settings dialog with three sheets (database, devices, synchronisation);
 * each left-hand button shows its own panel and hides the others. Execute loads the current
 * database parameters, the profile's devices and the sync settings into the controls, then shows
 * the form modally. Port and parameter edits are written straight into the selected Device object
 * of the shared profile as the user makes them. On close with OK the sync fields are validated and
 * everything is saved; any other result reloads the profile to drop those edits. "Изменить БД..."
 * closes the dialog with Retry after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;

using QuaneRen.MP2003.DocManager.Enviroment;
using QuaneRen.MP2003.Documents;
using QuaneRen.Devices;

using QuaneRen.MP2003.Documents.Domain;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Класс окна настроек
    /// </summary>
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Separates host and port in the server address text. SetSyncParam uses it to join the two
        /// values, and ValidateData and SaveSettings use it to split them.
        /// </summary>
        private const char portDelimiter = ':';

        /// <summary>
        /// Each sheet button is paired with its panel. OnSheetButtonPressed walks every pair, so
        /// exactly one panel is visible at a time.
        /// </summary>
        private List<KeyValuePair<Button, Panel>> pannelPairList = new List<KeyValuePair<Button, Panel>>();

        /// <summary>
        /// Конструктор
        /// </summary>
        public SettingsForm()
        {
            // Must run first: the pairs below and the event subscription refer to controls that
            // InitializeComponent creates.
            InitializeComponent();
            
            // Регистрируем сопоставление закладок и вкладок
            pannelPairList.Add(new KeyValuePair<Button, Panel>(btnDatabaseParam, panelDatabase));
            pannelPairList.Add(new KeyValuePair<Button, Panel>(btnDeviceParam, panelDevices));
            pannelPairList.Add(new KeyValuePair<Button, Panel>(btnSyncParam, panelSyncParam));

            // Every edit made in the parameters panel is pushed into the selected device's driver
            // at once, not at save time.
            panelDeviceParameters.ParameterChanged += OnDeviceParameterChanged;            
        }
        
        /// <summary>
        /// Выполнить диалог настроек
        /// </summary>
        /// <returns>результат диалога</returns>
        public DialogResult Execute()
        {
            // The dialog reopens on the database sheet on each call, whichever sheet was last
            // shown.
            OnSheetButtonPressed(btnDatabaseParam);

            SetDatabaseParam();
            SetDeviceParam();

            SetSyncParam();

            // Returns only after SettingsForm_FormClosing lets the form close. OK means the
            // settings were validated and saved; Retry means the user asked to change the
            // database.
            return ShowDialog();
        }

        private void OnDeviceParameterChanged(object sender, EventArgs args)
        {
            // The list only ever receives Device objects, so the cast holds. With no selection the
            // edit is ignored.
            Device device = (Device)ctlDevices.SelectedItem;
            if (device == null) { return; }
            device.DeviceDriver.Parameters = panelDeviceParameters.Parameters;
        }
        
        private void FillChannelTypes()
        {
            // Clearing first keeps repeated Execute calls from stacking duplicate entries.
            ctlChannelType.Items.Clear();
            ctlChannelType.Items.Add(new ChannelTypeWrapper(AppSettings.DeviceChannelType.IrDA, "IrDA"));
            ctlChannelType.Items.Add(new ChannelTypeWrapper(AppSettings.DeviceChannelType.Network, "Network Batch"));
            ctlChannelType.Items.Add(new ChannelTypeWrapper(AppSettings.DeviceChannelType.NetworkOnline, "Network Online"));
        }

        private void SetDatabaseParam()
        {
            // The database values are only displayed here; the text boxes are read-only and
            // nothing on this sheet is saved by the form.
            Globals.DBParam param = DBSettings.GetUniqueInstance().LoadDBSettings();
            ctlBaseType.Text = DBSettings.GetUniqueInstance().GetDatabaseName(param.DBType);
            ctlSrvLocation.Text = param.ServerLocation;
            ctlBaseName.Text = param.DBName;
            ctlLogin.Text = param.Login;
            ctlBaseVersion.Text = CultureStrings.Version + DBSettings.GetUniqueInstance().GetBaseVersion().ToString();
        }

        private void SetDeviceParam()
        {
            // Содержимое вызвлвается у классов, которые изменяются в диалоге, поэтому он должен вызываться перед выводом результатов работы диалога настроек
            ctlDevices.Items.Clear();
            // A device can belong to several subsystems: btnAddDevice puts a keyboard into both
            // Receive and Product. Items are compared with ==, so such a keyboard is listed once.
            bool isExist;
            Device existDevice;
            foreach (Subsystem subsystem in ProfileSettings.GetUniqueInstance().Subsystems)
            {
                foreach (Device device in subsystem.Devices)
                {
                    isExist = false;
                    foreach (Object item in ctlDevices.Items)
                    {
                        existDevice = (Device)item;
                        if (existDevice == device)
                        {
                            isExist = true;
                            break;
                        }
                    }
                    if (!isExist)
                    {
                        ctlDevices.Items.Add(device);
                    }
                }
            }

            // Selecting index 0 raises SelectedIndexChanged, which fills the port and parameter
            // controls for the first device.
            if (ctlDevices.Items.Count > 0)
            {
                ctlDevices.SelectedIndex = 0;
            }

            // Called explicitly as well, because an empty list raises no selection event; the call
            // then hides the port and parameter panels.
            UpdateDeviceSelection();
            UpdateButtons();
        }
                
        private void SetSyncParam()
        {
            FillChannelTypes();
            
            ctlSystemID.Text = AppSettings.GetUniqueInstance().SystemID.ToString();
            ctlServerSystemID.Text = AppSettings.GetUniqueInstance().ServerSystemID.ToString();
            ctlServerAddress.Text = string.Format("{0}{2}{1}", AppSettings.GetUniqueInstance().ServerAddress, AppSettings.GetUniqueInstance().ServerPort, SettingsForm.portDelimiter);

            // Must follow FillChannelTypes, since the match looks through the combo box items.
            SetPDTDeviceChannelType(AppSettings.GetUniqueInstance().ChannelType);
        }

        private void SetPDTDeviceChannelType(AppSettings.DeviceChannelType deviceChannelType)
        {
            // Matches on the enum value. If no item matches, the selection is left unchanged.
            foreach (ChannelTypeWrapper item in ctlChannelType.Items)
            {
                if (item.DeviceChannelType == deviceChannelType)
                {
                    ctlChannelType.SelectedItem = item;
                    break;
                }
            }
            UpdateChannelGUI();
        }

        private ChannelTypeWrapper GetPDTDeviceChannelType()
        {
            // Gives null when nothing is selected.
            return (ChannelTypeWrapper)ctlChannelType.SelectedItem;
        }

        private void UpdateDeviceSelection()
        {
            Device device = (Device)ctlDevices.SelectedItem;
            panelDevicePort.Visible = (device != null);
            panelDeviceParameters.Visible = (device != null);
            if (device == null)
            {
                return;
            }

            // Rebuilds the port type list from the types the driver supports. Only when the
            // device's current type is among them is it selected and its port details loaded.
            // Otherwise the port controls keep their previous state.
            ctlPortType.Items.Clear();
            foreach (PortType portType in device.DeviceDriver.PortTypes)
            {
                ctlPortType.Items.Add(portType);
                if (portType == device.Port.Type)
                {
                    // A SelectedItem set from code does not raise SelectionChangeCommitted, so
                    // loading here does not run the user-change handler.
                    ctlPortType.SelectedItem = device.Port.Type;

                    SetPortParameters(device.Port);
                }
            }

            // Passes the driver's parameters to the panel.
            panelDeviceParameters.Parameters = device.DeviceDriver.Parameters;
        }

        private void SetPortParameters(Port port)
        {
            // Resets which port controls are visible and refills the number list for the port type
            // before a number is chosen from it.
            SetPortDefaultParameters(port.Type);

            // Looks for the port's number in the list. A number not in the list, such as COM 12
            // against 1–9, leaves the default first entry selected.
            for (int i = 0; i < ctlPortNum.Items.Count; i++)
            {
                int num = Convert.ToInt32(ctlPortNum.Items[i]);
                if (port.Number == num)
                {
                    ctlPortNum.SelectedIndex = i;
                    break;
                }
            }

            // These assignments raise TextChanged, so ChangePortParameters rebuilds the selected
            // device's port from the controls. The number is set last, so the port ends up
            // matching the loaded values.
            ctlIPAddress.Text = port.IPAddress;
            ctlIPPortNum.Text = port.Number.ToString();
        }

        private void SetPortDefaultParameters(PortType portType)
        {
            // Everything is hidden first, then only the controls for the given type are shown.
            // Types without a case, such as Virtual, show none.
            ctlPortNum.Visible = false;

            lblIPAddress.Visible = false;
            ctlIPAddress.Visible = false;
            ctlIPPortNum.Visible = false;
            lblIPPortNum.Visible = false;

            switch (portType)
            {
                case PortType.COM:
                    {
                        ctlPortNum.Visible = true;
                        ctlPortNum.Items.Clear();
                        
                        // Adds nine entries, COM1 to COM9.
                        for (int i = 1; i < 10; i++)
                        {
                            ctlPortNum.Items.Add(i);
                        }

                        ctlPortNum.SelectedIndex = 0;
                        break;
                    }

                case PortType.LPT:
                    {
                        ctlPortNum.Visible = true;
                        ctlPortNum.Items.Clear();

                        // Adds two entries, LPT1 and LPT2.
                        for (int i = 1; i < 3; i++)
                        {
                            ctlPortNum.Items.Add(i);
                        }

                        ctlPortNum.SelectedIndex = 0;
                        break;
                    }

                case PortType.Socket:
                    {
                        lblIPAddress.Visible = true;
                        ctlIPAddress.Visible = true;
						
                        ctlIPPortNum.Visible = true;
                        lblIPPortNum.Visible = true;
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a Port from the current control values without touching the device.
        /// </summary>
        private Port GetPort()
        {
            if (ctlPortType.SelectedItem == null)
            {
                // ChangePortParameters catches only format and overflow errors, so this exception
                // reaches its caller.
                throw new Globals.MPException("port is not selected");
            }

            // Port types without their own case fall back to a virtual port (devices number virtual ports from 1).
            Port port = new Port(PortType.Virtual, 1);

            PortType portType = (PortType)ctlPortType.SelectedItem;

            switch (portType)
            {
                case PortType.COM:
                case PortType.LPT:
                    {
                        // The number list holds boxed ints, so the conversion gives the selected
                        // number directly.
                        port = new Port(portType, Convert.ToInt32(ctlPortNum.SelectedItem));
                        break;
                    }

                case PortType.Virtual:
                    {
                        port = new Port(portType, 1);
                        break;
                    }

                case PortType.Socket:
                    {
                        // Only the number text is trimmed; for example "8080 " gives 8080. Empty
                        // or non-numeric text makes Convert throw FormatException.
                        port = new Port(portType, Convert.ToInt32(ctlIPPortNum.Text.Trim()), ctlIPAddress.Text);
                        break;
                    }

                default:
                    break;
            }

            return port;
        }

        /// <summary>
        /// Each user change replaces the selected device's Port with a newly built one, so the
        /// profile object changes immediately.
        /// </summary>
        private void ChangePortParameters()
        {
            Device device = (Device)ctlDevices.SelectedItem;
            if (device == null)
            {
                return;
            }

            try
            {
                device.Port = GetPort();
            }
            catch (FormatException)
            {
                // The port number field does not hold a number yet, so the device keeps its port.
                return;
            }
            catch (OverflowException)
            {
                // Same handling as FormatException: the device keeps its previous port.
                return;
            }
        }

        private void UpdateButtons()
        {
            btnRemoveDevice.Enabled = (ctlDevices.SelectedItem != null);
        }

        private void btnAddDevice_Click(object sender, EventArgs e)
        {
            // The user picks a device in DevicesForm; if that dialog does not return OK, nothing
            // is added.
            DevicesForm form = new DevicesForm();
            if (form.Execute() != DialogResult.OK)
            {
                return;
            }
            // The new device gets the next ID from ProfileSettings and its driver's default port.
            Device device = new Device(ProfileSettings.GetNextDeviceID(), form.SelectedDevice.DeviceDriver.DefaultPort, form.SelectedDevice);

            // Placement rules: scales go only to Package, every other type goes to Receive, and
            // keyboards also go to Product.
            if (device.DeviceType == DeviceType.Scales)
            {
                Subsystem packSubsys = ProfileSettings.GetUniqueInstance().GetSubsystem(SubsystemType.Package);  
                packSubsys.Devices.Add(device);
            }

            if (device.DeviceType != DeviceType.Scales)
            {
                Subsystem receiveSubsys = ProfileSettings.GetUniqueInstance().GetSubsystem(SubsystemType.Receive); 
                receiveSubsys.Devices.Add(device);
            }

            if (device.DeviceType == DeviceType.Keyboard)
            {
                Subsystem productSubsys = ProfileSettings.GetUniqueInstance().GetSubsystem(SubsystemType.Product);
                productSubsys.Devices.Add(device);
            }

            // Setting SelectedItem raises SelectedIndexChanged; the explicit UpdateDeviceSelection
            // call that follows refills the controls again.
            ctlDevices.Items.Add(device);
            ctlDevices.SelectedItem = device;

            UpdateDeviceSelection();
            UpdateButtons();
        }

        private void btnDatabaseParam_Click(object sender, EventArgs e)
        {
            OnSheetButtonPressed((Button)sender);
        }
        
        private void btnDeviceParam_Click(object sender, EventArgs e)
        {
            OnSheetButtonPressed((Button)sender);
        }

        private void btnSyncParam_Click(object sender, EventArgs e)
        {
            OnSheetButtonPressed((Button)sender);
        }

        private void OnSheetButtonPressed(Button button)
        {
            // The pressed button gets the flat silver look and its panel is shown docked to fill.
            // Every other button takes the sheet panel's background colour, and its panel is
            // hidden.
            foreach (KeyValuePair<Button, Panel> pair in pannelPairList)
            {
                if (pair.Key == button)
                {
                    pair.Key.FlatStyle = FlatStyle.Flat;
                    pair.Key.BackColor = System.Drawing.Color.Silver;
                    pair.Value.Visible = true;
                    pair.Value.Dock = DockStyle.Fill;
                }
                else
                {
                    pair.Key.FlatStyle = FlatStyle.Standard;
                    pair.Key.BackColor = panelSheets.BackColor;
                    pair.Value.Visible = false;
                }
            }
        }

        private void ctlDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDeviceSelection();
        }

        private void ctlPortType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Resets the controls for the new type first, because GetPort reads them. The explicit
            // ChangePortParameters call is needed because setting SelectedIndex from code raises
            // no commit event.
            SetPortDefaultParameters((PortType)ctlPortType.SelectedItem);
            ChangePortParameters();
        }

        private void ctlPortNum_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ChangePortParameters();
        }

        private void ctlIPAddress_TextChanged(object sender, EventArgs e)
        {
            ChangePortParameters();
        }

        private void ctlIPPortNum_TextChanged(object sender, EventArgs e)
        {
            ChangePortParameters();
        }

        private bool ValidateData()
        {
            // Trimmed values are written back into the boxes, so SaveSettings later parses exactly
            // the text that was checked here.
            ctlSystemID.Text = ctlSystemID.Text.Trim();
            ctlServerSystemID.Text = ctlServerSystemID.Text.Trim();
            ctlServerAddress.Text = ctlServerAddress.Text.Trim();

            // Валидируем системные идентификаторы
            if (!StringHelper.IsNumeric(ctlSystemID.Text))
            {
                MPMessage.ShowWarning(CultureStrings.InvalisSystemID);
                return false;
            }
            if (!StringHelper.IsNumeric(ctlServerSystemID.Text))
            {
                MPMessage.ShowWarning(CultureStrings.InvalisServerSystemID);
                return false;
            }

            // The server address is checked only for network channel types; IrDA skips it.
            if (GetPDTDeviceChannelType().DeviceChannelType != AppSettings.DeviceChannelType.IrDA)
            {
                string[] serverAddressParam = ctlServerAddress.Text.Split(SettingsForm.portDelimiter);
                if (serverAddressParam.Length != 2)
                {
                    MPMessage.ShowWarning(CultureStrings.InvalisServerAddressFormat);
                    return false;
                }
                serverAddressParam[0] = serverAddressParam[0].Trim();
                serverAddressParam[1] = serverAddressParam[1].Trim();
                ctlServerAddress.Text = string.Format("{0}{2}{1}", serverAddressParam[0], serverAddressParam[1], SettingsForm.portDelimiter);
                if (serverAddressParam.Length != 2 || !StringHelper.ValidateIP4(serverAddressParam[0]) || !StringHelper.IsNumeric(serverAddressParam[1]))
                {
                    MPMessage.ShowWarning(CultureStrings.InvalisServerAddressFormat);
                    return false;
                }
            }

            return true;
        }
        
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A failed check cancels the close and leaves the dialog open for correction. Every
            // other result, including Retry and closing from the title bar, takes the reload
            // branch.
            if (DialogResult == DialogResult.OK) 
            {
                if (!ValidateData())
                {
                    e.Cancel = true;
                    return;
                }

                // Exceptions from saving are rethrown by SaveSettings and leave this handler.
                SaveSettings();
            }
            else 
            {
                // Перезагружаем профиль, т.к. он мог быть частично переписан из диалога настроек
                ProfileSettings.GetUniqueInstance().LoadProfile();
            }
        }

        private void btnRemoveDevice_Click(object sender, EventArgs e)
        {
            Device device = (Device)ctlDevices.SelectedItem;
            if (device == null)
            {
                return;
            }

            // Removes the device from every subsystem holding it, taking only the first match in
            // each.
            foreach (Subsystem subsystem in ProfileSettings.GetUniqueInstance().Subsystems)
            {
                for (int i = 0; i < subsystem.Devices.Count; i++)
                {
                    if (device == subsystem.Devices[i])
                    {
                        subsystem.Devices.RemoveAt(i);
                        break;
                    }
                }
            }

            // After removal the first remaining device is selected. The calls below hide the port
            // panels when the list is empty and update the Remove button.
            ctlDevices.Items.Remove(device);
            if (ctlDevices.Items.Count > 0)
            {
                ctlDevices.SelectedIndex = 0;
            }

            UpdateDeviceSelection();
            UpdateButtons();

            }

        private void btnChangeDatabase_Click(object sender, EventArgs e)
        {
            if (MPMessage.YesNoQuestion(CultureStrings.ChangesCancelConfirm) != DialogResult.Yes)
            {
                return;
            }
            // Retry tells the caller of Execute that the database should be changed. FormClosing
            // treats it as a non-OK result and reloads the profile.
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        private void ctlChannelType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            UpdateChannelGUI();
        }

        private void UpdateChannelGUI()
        {
            // The server address field and its label are shown only for network channel types.
            ctlServerAddress.Visible = GetPDTDeviceChannelType().DeviceChannelType != AppSettings.DeviceChannelType.IrDA;
            lblServerAddress.Visible = GetPDTDeviceChannelType().DeviceChannelType != AppSettings.DeviceChannelType.IrDA;
        }

        #region ApplySettings

        /// <summary>
        /// Relies on ValidateData having passed, so the address splits into two parts and every
        /// number converts.
        /// </summary>
        private void SaveSettings()
        {
            try
            {
                #region Профиль пользователя

                AppSettings.GetUniqueInstance().SystemID = Convert.ToInt32(ctlSystemID.Text);

                AppSettings.GetUniqueInstance().ServerSystemID = Convert.ToInt32(ctlServerSystemID.Text);

                ChannelTypeWrapper cwrapper = GetPDTDeviceChannelType();
                AppSettings.GetUniqueInstance().ChannelType = cwrapper.DeviceChannelType;
                if (cwrapper.DeviceChannelType != AppSettings.DeviceChannelType.IrDA) 
                {
                    string[] serverAddressParam = ctlServerAddress.Text.Split(SettingsForm.portDelimiter);
                    serverAddressParam[0] = serverAddressParam[0].Trim();
                    serverAddressParam[1] = serverAddressParam[1].Trim();

                    AppSettings.GetUniqueInstance().ServerAddress = serverAddressParam[0];
                    AppSettings.GetUniqueInstance().ServerPort = Convert.ToInt32(serverAddressParam[1]);
                }

                AppSettings.GetUniqueInstance().Save();

                ProfileSettings.GetUniqueInstance().SaveProfile();

                #endregion
            }
            catch (Exception)
            {
                // Reloads the stored application settings to drop the values already assigned
                // above, then rethrows the original exception.
                AppSettings.GetUniqueInstance().Load();
                throw;
            }
        }
        
        #endregion ApplySettings

        /// <summary>
        /// Wraps a DocumentType so that a list control shows the name Document.GetDocName gives for
        /// it.
        /// </summary>
        private class DocumentEntry
        {
            private DocumentType docType;

            public DocumentEntry(DocumentType docType)
            {
                this.docType = docType;
            }

            public DocumentType DocumentType { get { return docType; } }

            public override string ToString()
            {
                return Document.GetDocName(docType);
            }
        }

        /// <summary>
        /// Item type for the channel combo box. ToString supplies the shown text, while equality
        /// and hash depend only on the channel type, so two wrappers with the same type but
        /// different names are equal.
        /// </summary>
        private class ChannelTypeWrapper
        {
            private AppSettings.DeviceChannelType deviceChannelType;
            private string deviceChannelName;

            public ChannelTypeWrapper(AppSettings.DeviceChannelType deviceChannelType, string deviceChannelName)
            {
                this.deviceChannelType = deviceChannelType;
                this.deviceChannelName = deviceChannelName;
            }

            public AppSettings.DeviceChannelType DeviceChannelType { get { return deviceChannelType; } }

            public string DeviceChannelName { get { return deviceChannelName; } }

            public override string ToString()
            {
                return deviceChannelName;
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // If objects types are not same - Objects are different
                if (GetType() != obj.GetType())
                {
                    return false;
                }

                ChannelTypeWrapper OnRightObj = (ChannelTypeWrapper)obj;

                if (this.deviceChannelType != OnRightObj.DeviceChannelType)
                {
                    return false;
                }

                return true;
            }

            public static bool operator == (ChannelTypeWrapper obj1, ChannelTypeWrapper obj2)
            {
                // The static object.Equals returns true when both are null and false when only one
                // is, and otherwise calls the override above.
                return Equals(obj1, obj2);
            }

            public static bool operator != (ChannelTypeWrapper obj1, ChannelTypeWrapper obj2)
            {
                return !(obj1 == obj2);
            }

            public override int GetHashCode()
            {
                return deviceChannelType.GetHashCode();
            }
        }
    }
}
