/*
 * A Windows Forms settings view for one cash desk. It edits two kinds of data: file settings
 * (culture and database type), and, when a base profile exists, the local profile (ids, names,
 * flags, configured devices with their ports and driver parameters, and which devices serve each
 * subsystem). On ChildShowed, Init fills a catalogue tree of drivers, then the file settings, then
 * the profile. Device and subsystem edits go straight to Controller or to the Device objects kept
 * in list-item tags. The common-page fields are copied back only by SaveSettings when OK is
 * pressed. The profile itself is stored on the next ChildShow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DB = QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashProfileManagement {
    /// <summary>
    /// Controller, the base Profile, ChildShow and the caption, info and bottom panels that
    /// InitializeComponent configures are not declared here, so they come from PCashProfileView1.
    /// </summary>
    public class PCashProfileView : PCashProfileView1 {
        /// <summary>
        /// Raised only while SetPort writes ipPort and ipAddress, whose TextChanged handlers call
        /// ChangePortParameters. Without it, showing a device's port would write that port back
        /// into the device, and could write a half-loaded one, with the new port number but the old
        /// address.
        /// </summary>
        private bool isSetPort;
        /// <summary>
        /// Every DeviceInfo returned by GetDeviceNames during LoadDevice is added here.
        /// GetIODevices searches it to learn which configured devices have drivers implementing
        /// IDeviceMessage.
        /// </summary>
        private List<Devices.DeviceInfo> driversInfo = new List<Devices.DeviceInfo>();

        /// <summary>
        /// Container for the designer components that take it (ImageLists and the parameter panel);
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ComboBox cbVirtualPortId;
        private Label label8;
        private Label ipLabel;
        private TextBox ipPort;
        private TextBox ipAddress;
        private ComboBox portNumber;
        private ComboBox portType;
        private Label label11;
        private Panel panel3;
        private Panel devicePanel;
        private Panel panel4;
        private Panel deviceParamPanel;
        /// <summary>
        /// Edits the driver parameters of the device selected in devices. Its ParameterChanged
        /// event writes them back through deviceParameterPanel_ParameterChanged.
        /// </summary>
        private QuaneRen.Globals.Forms.ParametersPanel deviceParameterPanel;
        /// <summary>
        /// Catalogue of installed drivers. Root nodes are device-type categories with a null Tag,
        /// and child nodes carry a Devices.DeviceInfo Tag.
        /// </summary>
        private TreeView drivers;
        private ImageList imageList4;
        /// <summary>
        /// Devices configured in the local profile. Each item's Tag is its Entities.Profile.Device,
        /// and column two shows its port.
        /// </summary>
        private ListView devices;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private CheckBox paramCheckBox;
        private Panel addDeletePanel;
        private GUIControlls.FlatButton deleteDevice;
        private GUIControlls.FlatButton addDevice;
        /// <summary>
        /// Devices that may be assigned to the subsystem selected in subsystems, filled by
        /// LoadDevicesForSubsystem.
        /// </summary>
        private ListView subsystemDevices;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ComboBox dbType;
        private TabPage DevicePage;
        private Panel panel5;
        private GUIControlls.FlatButton deleteDeviceSub;
        private GUIControlls.FlatButton addDeviceSub;
        private Panel subsystemPanel;
        /// <summary>
        /// Root nodes carry a Globals.DeviceSubsystems Tag and child nodes carry the assigned
        /// Entities.Profile.Device. Several handlers depend on this two-level shape.
        /// </summary>
        private TreeView subsystems;
        private TabPage SubsystemPage;
        private Label label6;
        private Panel panel1;
        private TabControl tabControl;
        private TabPage CommonPage;
        private Panel localProfilepanel;
        private TextBox cashDeskExId;
        private Label label12;
        private TextBox dataServerName;
        private Label label9;
        private CheckBox traningMode;
        private CheckBox shotDownComp;
        private CheckBox asExplorer;
        private TextBox sareaId;
        private TextBox cashDeskName;
        private Label label7;
        private TextBox cashDeskId;
        private Label label5;
        private Label label4;
        private Label label10;
        private ComboBox guiName;
        private Panel fileSettingsPanel;
        private Label label1;
        private ComboBox culture;
        private ImageList imageList1;
        private Button canсButton;
        private Button OkButton;

        public PCashProfileView() {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the view without setting isSaved, so the next ChildShow does not save. Edits
        /// already passed to Controller or to Device objects are not rolled back here.
        /// </summary>
        private void CancelForm() {
            Controller.Hide();
        }

        /// <summary>
        /// SaveSettings copies the form into LocalProfileData first, so SaveProfile stores the
        /// edited values. SaveProfile runs once the dialog is closed (ChildShow), as the exit form
        /// runs its actions: its restart or exit then ends the program's message loop.
        /// </summary>
        private void OkForm() {
            SaveSettings();
            isSaved = true;
            Controller.Hide();
        }

        /// <summary>
        /// Set by OkForm so that the following ChildShow call stores the profile. CancelForm leaves
        /// it as it is.
        /// </summary>
        private bool isSaved;

        /// <summary>
        /// The base ChildShow runs first, and only then is the profile saved.
        /// </summary>
        public override void ChildShow(GUIForms.MPFormInfo info) {
            base.ChildShow(info);
            if (isSaved) {
                Controller.SaveProfile();
            }
        }

        /// <summary>
        /// The order matters. guiName must be bound before LoadLocalProfile selects the current
        /// online profile in it. The drivers tree and driversInfo must be filled before
        /// LoadDevicesProfile selects the first device, because that selection fires
        /// devices_SelectedIndexChanged, which looks drivers up in the tree.
        /// </summary>
        private void Init() {
            guiName.ValueMember = "ProfileId";
            guiName.DisplayMember = "ProfileName";
            guiName.DataSource = Entities.Profile.LocalProfile.OnlineProfilesInfo;
            LoadSystemState();

            LoadSettings();
        }

        /// <summary>
        /// Clears the tree first, which also drops the placeholder nodes InitializeComponent loads
        /// from resources. It then adds one category per device type, ten in all, in the order
        /// listed. BeginUpdate and EndUpdate hold back repainting until all categories are in.
        /// </summary>
        private void LoadSystemState() {
            drivers.BeginUpdate();
            drivers.Nodes.Clear();
            LoadDevice(Devices.DeviceType.FiscPrinter);
            LoadDevice(Devices.DeviceType.HandScanner);
            LoadDevice(Devices.DeviceType.DisplayData);
            LoadDevice(Devices.DeviceType.Ambox);
            LoadDevice(Devices.DeviceType.LabelPrinter);
            LoadDevice(Devices.DeviceType.KitchenPrinter);
            LoadDevice(Devices.DeviceType.RFIDReader);
            LoadDevice(Devices.DeviceType.NonFiscPrinter);
            LoadDevice(Devices.DeviceType.CashMachine);
            LoadDevice(Devices.DeviceType.AmboxDT585);
            drivers.EndUpdate();
        }

        /// <summary>
        /// The device-type enum value serves as the image index into imageList4 for both the
        /// category and its children. For example, every driver of a type whose enum value is 3 is
        /// drawn with image 3.
        /// </summary>
        private void LoadDevice(Devices.DeviceType deviceType) {
            Devices.DeviceInfo[] deviceNames = DeviceManagement.DeviceManager.GetDeviceNames(deviceType);
            driversInfo.AddRange(deviceNames);
            TreeNode[] nodes = new TreeNode[deviceNames.Length];
            for (int i = 0; i < deviceNames.Length; i++) {
                nodes[i] = new TreeNode(deviceNames[i].DeviceDriver.DeviceFriendlyName, (int)deviceType, (int)deviceType);
                nodes[i].Tag = deviceNames[i];
            }

            TreeNode ds = new TreeNode(Devices.DeviceInfo.DeviceTypeDescription(deviceType), (int)deviceType, (int)deviceType, nodes);
            // A null Tag marks the category, so AddDevice's type test skips it, and only child
            // nodes are cast to DeviceInfo.
            ds.Tag = null;
            drivers.Nodes.Add(ds);
        }

        /// <summary>
        /// Falls back to the default profile when the base has none. HasProfile therefore reads
        /// base.Profile directly to tell whether a real profile exists.
        /// </summary>
        public override Entities.Profile.PCashProfile Profile {
            get {
                if (base.Profile != null) {
                    return base.Profile;
                }
                return Entities.Profile.PCashProfile.GetDefaultProfile();
            }
        }

        private bool HasProfile {
            get {
                return !(base.Profile == null);
            }
        }

        /// <summary>
        /// The combo shows the keys of Globals.Const.Culture, while the settings file stores the
        /// matching values. A stored value is mapped back to the key whose value equals it. When
        /// nothing matches, including an empty setting, the first key is chosen. Without a real
        /// profile, only the culture and database fields stay enabled.
        /// </summary>
        private void LoadSettings() {
            string cultureStr = QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.Culture.ToString(), "");
            int i = 0;
            foreach (string c in Globals.Const.Culture.Keys) {
                culture.Items.Add(c);
                if (Globals.Const.Culture[c] == cultureStr) {
                    culture.SelectedIndex = i;
                }
                i++;
            }
            if (culture.SelectedIndex == -1) {
                culture.SelectedIndex = 0;
            }

            LoadDataBaseInfo();
            
            localProfilepanel.Enabled = HasProfile;
            DevicePage.Enabled = HasProfile;
            SubsystemPage.Enabled = HasProfile;
       
            if (HasProfile) {                
                LoadLocalProfile();
            }
        }

        /// <summary>
        /// Copies each LocalProfileData field into its control. Setting the numeric boxes fires
        /// sareaId_TextChanged, which may replace text it rejects with "0". UpdateMenu runs even
        /// when the profile branch is skipped, so the panel states always match.
        /// </summary>
        private void LoadLocalProfile() {
            if (Profile != null) {
                sareaId.Text = Controller.LocalProfileData.SareaId.ToString();
                cashDeskId.Text = Controller.LocalProfileData.CashDeskId.ToString();
                cashDeskName.Text = Controller.LocalProfileData.CashDeskName;
                dataServerName.Text = Controller.LocalProfileData.DataServerPath;
                cashDeskExId.Text = Controller.LocalProfileData.CashDescExtId.ToString();
                traningMode.Checked = Controller.LocalProfileData.IsTrainingMode;
                asExplorer.Checked = Controller.LocalProfileData.AsExplorer;
                shotDownComp.Checked = Controller.LocalProfileData.ShotDownComp;
           
                guiName.SelectedItem = Controller.LocalProfileData.CurrentOnlineProfileInfo;               

                LoadDevicesProfile();
                LoadSubsystemProfile();
            }

            UpdateMenu();
        }

        private void LoadDevicesProfile() {
            LoadDevicesProfile(devices);
        }

        /// <summary>
        /// Rebuilds the list from LocalProfileData, so local list edits are replaced. Selecting the
        /// first item fires devices_SelectedIndexChanged, which shows that device's parameters and
        /// port.
        /// </summary>
        private void LoadDevicesProfile(ListView list) {
            list.BeginUpdate();
            list.Items.Clear();
            if (Profile != null) {
                foreach (Entities.Profile.Device dev in Controller.LocalProfileData.DevicesProfile.Devices) {
                    ListViewItem lv = list.Items.Add(dev.DeviceFriendlyName);
                    lv.Tag = dev;
                    lv.SubItems.Add(dev.DevicePort.ToString());
                }
            }
            list.EndUpdate();
            if (list.Items.Count > 0) {
                list.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Builds six subsystem roots with explicit icon indexes; the three printer subsystems
        /// share index 1. Each root's Tag is its DeviceSubsystems value, which the add, delete and
        /// device-filter code casts back.
        /// </summary>
        private void LoadSubsystemProfile() {
            subsystems.BeginUpdate();
            subsystems.Nodes.Clear();
            if (Profile != null) {
                LoadSubsystem(Globals.DeviceSubsystems.Autorization, CultureStrings.SubAutorization, 9);
                LoadSubsystem(Globals.DeviceSubsystems.Bill, CultureStrings.SubArticle, 10);
                LoadSubsystem(Globals.DeviceSubsystems.StaticDiscount, CultureStrings.SubDiscount, 11);
                LoadSubsystem(Globals.DeviceSubsystems.PrimaryReceiptPrinter, CultureStrings.SubPrimaryPrinter, 1);
                LoadSubsystem(Globals.DeviceSubsystems.SecondaryReceiptPrinter, CultureStrings.SubSecondaryPrinter, 1);
                LoadSubsystem(Globals.DeviceSubsystems.ReportPrinter, CultureStrings.SubReportPrinter, 1);
            }
            subsystems.EndUpdate();
        }

        /// <summary>
        /// Child text is "name(port)", except for ReportPrinter, whose entries show only the name.
        /// AddDeviceSubsystem builds new child nodes with the same rule, so both paths produce
        /// matching labels.
        /// </summary>
        private void LoadSubsystem(Globals.DeviceSubsystems subsystem, string name, int iconIndex) {
            Entities.Profile.Device[] devs = Controller.LocalProfileData.DevicesProfile.GetDevices(subsystem);
            TreeNode[] nodes = new TreeNode[devs.Length];
            for (int i = 0; i < devs.Length; i++) {
                Entities.Profile.Device dev = devs[i];
                string str;
                if (subsystem == Globals.DeviceSubsystems.ReportPrinter) {
                    str = dev.DeviceFriendlyName;
                } else {
                    str = string.Format("{0}({1})", dev.DeviceFriendlyName, dev.DevicePort.ToString());
                }
                nodes[i] = new TreeNode(str, (int)dev.DeviceType, (int)dev.DeviceType);
                nodes[i].Tag = dev;
            }

            TreeNode ds = new TreeNode(name, iconIndex, iconIndex, nodes);
            ds.Tag = subsystem;
            subsystems.Nodes.Add(ds);
        }

        /// <summary>
        /// paramCheckBox switches the device page between two layouts. When it is unchecked, the
        /// drivers tree and the add/delete buttons show. When it is checked, they hide and the
        /// parameter and port panel shows in their place.
        /// </summary>
        private void UpdateMenu() {
            bool hasProfile = Profile != null;
            localProfilepanel.Enabled = hasProfile;
            devicePanel.Enabled = hasProfile;
            subsystemPanel.Enabled = hasProfile;
            addDeletePanel.Visible = !paramCheckBox.Checked;
            drivers.Visible = !paramCheckBox.Checked;
            deviceParamPanel.Visible = paramCheckBox.Checked;
        }

        /// <summary>
        /// Enum.Parse ignores case but throws when the stored setting is empty or not a DBType
        /// name. msSql selects item 0 and Firebird item 1. Any other DBType leaves the combo's
        /// selection unchanged.
        /// </summary>
        private void LoadDataBaseInfo() {
            DB.DBType sqlDBType = (DB.DBType)Enum.Parse(typeof(DB.DBType), QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.dbTypeCashDesk), true);
            if (sqlDBType == DB.DBType.msSql) {
                dbType.SelectedIndex = 0; 
            }
            if (sqlDBType == DB.DBType.Firebird) {
                dbType.SelectedIndex = 1;
            }
        }
                
        /// <summary>
        /// Only a driver leaf can be added, since category nodes have no DeviceInfo tag. The list
        /// is then rebuilt from the profile, which moves the selection to the first device.
        /// </summary>
        private void AddDevice() {
            if (drivers.SelectedNode != null && drivers.SelectedNode.Tag is Devices.DeviceInfo) {
                Devices.DeviceInfo device = (QuaneRen.Devices.DeviceInfo)drivers.SelectedNode.Tag;
                Controller.AddNewDevice(device);
             
                LoadDevicesProfile();
            }
        }

        /// <summary>
        /// Only the list item is removed locally. The subsystem tree catches up when its tab is
        /// next selected, because tabControl_SelectedIndexChanged reloads it.
        /// </summary>
        private void DeleteDevice() {
            if (devices.SelectedItems.Count > 0) {
                ListViewItem lvi = devices.SelectedItems[0];
                Entities.Profile.Device dev = (Entities.Profile.Device)lvi.Tag;
                Controller.DeleteDevice(dev);
                devices.Items.Remove(lvi);
            }
        }
        
        /// <summary>
        /// Only device nodes can be removed. A selected root is a subsystem with no parent, and the
        /// method returns early for it.
        /// </summary>
        private void DeleteDeviceSubsystem() {
            if (subsystems.SelectedNode == null || subsystems.SelectedNode.Parent == null) {
                return;
            }

            Entities.Profile.Device dev = (Entities.Profile.Device)subsystems.SelectedNode.Tag;
            Globals.DeviceSubsystems subsystem = (Globals.DeviceSubsystems)subsystems.SelectedNode.Parent.Tag;
            Controller.DeleteDeviceSubsystem(dev, subsystem);  
            subsystems.Nodes.Remove(subsystems.SelectedNode);
        }

        /// <summary>
        /// Works whether a subsystem root or one of its devices is selected, by climbing to the
        /// root to read the subsystem. When Controller declines the assignment, the tree is left
        /// alone. A node is added only when no child with the same IdDevice exists, so a repeated
        /// add does not show the device twice.
        /// </summary>
        private void AddDeviceSubsystem() {
            if (subsystems.SelectedNode == null || subsystemDevices.SelectedItems.Count == 0) {
                return;
            }

            TreeNode node = subsystems.SelectedNode;
            if (node.Parent != null) {
                node = node.Parent;
            }
            Entities.Profile.Device dev = (Entities.Profile.Device)subsystemDevices.SelectedItems[0].Tag;
            Globals.DeviceSubsystems subsystem = (Globals.DeviceSubsystems)node.Tag;
            bool isAdded = Controller.AddDeviceSubsystem(dev, subsystem);
            if (!isAdded) {
                return;
            }
            bool isFound = false;
            foreach (TreeNode n in node.Nodes) {
                if (((Entities.Profile.Device)n.Tag).IdDevice == dev.IdDevice) {
                    isFound = true;
                }
            }
            if (!isFound) {
                string str;
                if (subsystem == Globals.DeviceSubsystems.ReportPrinter) {
                    str = dev.DeviceFriendlyName;
                } else {
                    str = string.Format("{0}({1})", dev.DeviceFriendlyName, dev.DevicePort.ToString());
                }
                TreeNode n = new TreeNode(str, (int)dev.DeviceType, (int)dev.DeviceType);
                n.Tag = dev;
                node.Nodes.Add(n);
            }
        }

        /// <summary>
        /// Shows the devices that may join the subsystem of the selected node or of its parent.
        /// StaticDiscount and Autorization allow seven device types, Bill allows three, and both
        /// receipt printers and DisplayDataOut allow only FiscPrinter. ReportPrinter lists Windows
        /// printers instead of profile devices. Any other subsystem matches no type, so its list
        /// stays empty.
        /// </summary>
        private void LoadDevicesForSubsystem() { 
            if (subsystems.SelectedNode == null) {
                return;
            }
            subsystemDevices.BeginUpdate();
            subsystemDevices.Items.Clear();

            List<Devices.DeviceType> types = new List<Devices.DeviceType>();
            Globals.DeviceSubsystems subsystem;
            if (subsystems.SelectedNode.Parent == null) {
                subsystem = (Globals.DeviceSubsystems)subsystems.SelectedNode.Tag;
            } else {
                subsystem = (Globals.DeviceSubsystems)subsystems.SelectedNode.Parent.Tag;
            }

            switch (subsystem) {
                case Globals.DeviceSubsystems.StaticDiscount:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.HandScanner,
                                                            Devices.DeviceType.RFIDReader, 
                                                            Devices.DeviceType.DisplayData,
                                                            Devices.DeviceType.KitchenPrinter,
                                                            Devices.DeviceType.Ambox,
                                                            Devices.DeviceType.NonFiscPrinter,
                                                            Devices.DeviceType.AmboxDT585
                    });
                    break;
                case Globals.DeviceSubsystems.Autorization:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.HandScanner,
                                                            Devices.DeviceType.RFIDReader, 
                                                            Devices.DeviceType.DisplayData,
                                                            Devices.DeviceType.Ambox,
                                                            Devices.DeviceType.KitchenPrinter,
                                                            Devices.DeviceType.NonFiscPrinter,
                                                            Devices.DeviceType.AmboxDT585
                    });
                    break;
                case Globals.DeviceSubsystems.Bill:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.HandScanner,
                                                            Devices.DeviceType.RFIDReader, 
                                                            Devices.DeviceType.AmboxDT585
                    });
                    break;
                case Globals.DeviceSubsystems.PrimaryReceiptPrinter:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.FiscPrinter });
                    break;
                case Globals.DeviceSubsystems.SecondaryReceiptPrinter:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.FiscPrinter });
                    break;
                case Globals.DeviceSubsystems.DisplayDataOut:
                    types.AddRange(new Devices.DeviceType[] { Devices.DeviceType.FiscPrinter });
                    break;
            }

            if (Profile != null) {
                if (subsystem == Globals.DeviceSubsystems.ReportPrinter) {
                    foreach (Entities.Profile.Device dev in Entities.Profile.DevicesProfile.GetWinPrinters()) {
                        ListViewItem lv = subsystemDevices.Items.Add(dev.DeviceFriendlyName);
                        lv.Tag = dev;
                    }
                } else {
                    foreach (Entities.Profile.Device dev in Controller.LocalProfileData.DevicesProfile.Devices) {
                        if (types.Contains(dev.DeviceType)) {
                            ListViewItem lv = subsystemDevices.Items.Add(dev.DeviceFriendlyName);
                            lv.Tag = dev;
                            lv.SubItems.Add(dev.DevicePort.ToString());
                        }
                    }
                }
            }

            subsystemDevices.EndUpdate();
            // Preselecting the first entry gives AddDeviceSubsystem a target at once.
            if (subsystemDevices.Items.Count > 0) {
                subsystemDevices.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Empty text counts as not a number. char.IsNumber accepts any Unicode numeric character,
        /// which is a wider set than the '0' to '9' that the KeyPress filters let through.
        /// </summary>
        private bool IsNumber(string str) {
            if (str.Length == 0) {
                return false;
            }
            foreach (char c in str) {
               if (!char.IsNumber(c)) {
                   return false;
               }
            }
            return true;
        }

        /// <summary>
        /// int.Parse relies on sareaId_TextChanged having kept both boxes numeric. A digit string
        /// beyond the range of int still makes it throw an OverflowException. An empty external id
        /// is stored as null rather than 0.
        /// </summary>
        private void SaveLocalProfile() {
            Controller.LocalProfileData.SareaId = int.Parse(sareaId.Text);
            Controller.LocalProfileData.CashDeskId = int.Parse(cashDeskId.Text);
            Controller.LocalProfileData.CashDescExtId = string.IsNullOrEmpty(cashDeskExId.Text)?null:(int?)int.Parse(cashDeskExId.Text);
            Controller.LocalProfileData.CashDeskName = cashDeskName.Text;
            Controller.LocalProfileData.DataServerPath = dataServerName.Text;
            Controller.LocalProfileData.CurrentOnlineProfileInfo = (Entities.Profile.OnlineProfileInfo)guiName.SelectedItem;
            Controller.LocalProfileData.IsTrainingMode = traningMode.Checked;
            Controller.LocalProfileData.AsExplorer = asExplorer.Checked;
            Controller.LocalProfileData.ShotDownComp = shotDownComp.Checked;
        }

        /// <summary>
        /// The culture is stored as the dictionary value for the key currently shown in the combo.
        /// Profile fields are written only when a real base profile exists.
        /// </summary>
        private void SaveSettings() {
            QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.Culture.ToString(), Globals.Const.Culture[culture.Text]);
          
            SaveDataBaseInfo();

            if (HasProfile) {           
                SaveLocalProfile();
            }
        }

        /// <summary>
        /// Index 1 means Firebird, and any other index, including no selection, means msSql. The
        /// connection settings stored for the chosen type are copied into the generic DBConst keys.
        /// The type name is written both to dbTypeCashDesk, which LoadDataBaseInfo reads, and to
        /// DBConst.dbType.
        /// </summary>
        private void SaveDataBaseInfo() {
            DB.DBType sqlDBType = DB.DBType.msSql;
            if (dbType.SelectedIndex == 1) {
                sqlDBType = DB.DBType.Firebird;
            }

            if (sqlDBType == DB.DBType.msSql) {
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.srvLocation, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.srvLocationMSSQL));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.dbName, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.dbNameMSSQL));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.login, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.loginMSSQL));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.psw, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.pswMSSQL));
            }
            else {
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.srvLocation, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.srvLocationFB));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.dbName, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.dbNameFB));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.login, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.loginFB));
                QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.psw, QuaneRen.Globals.FileSettings.GetString(Globals.Const.FileSetting.pswFB));
            }
            QuaneRen.Globals.FileSettings.SetParameter(Globals.Const.FileSetting.dbTypeCashDesk, sqlDBType.ToString());
            QuaneRen.Globals.FileSettings.SetParameter(DB.DBConst.dbType, sqlDBType.ToString());
        }

        private void OkButton_Click(object sender, EventArgs e) {
            OkForm();
        }

        private void canсButton_Click(object sender, EventArgs e) {
            CancelForm();
        }

        private void PCashProfileView_ChildShowed(object sender, EventArgs e) {
            Init();
        }

        /// <summary>
        /// Owner-draws each tab header. An unselected tab (Default state) gets its text offset by 1
        /// pixel and a bounds 1 pixel taller. A selected tab has its state reset to Default and its
        /// text offset by 4 and 3 pixels. Each call also paints the strip to the right of the last
        /// tab in the parent's back colour. The header background is drawn through a new
        /// DrawItemEventArgs built with the parent's back colour.
        /// </summary>
        private void tabControl_DrawItem(object sender, DrawItemEventArgs e) {
            TabControl tab = (TabControl)sender;

            DrawItemState state;
            Rectangle r;
            if (e.State == DrawItemState.Default) {
                state = e.State;
                Rectangle rectangle = e.Bounds;
                r = new Rectangle(rectangle.X + 1, e.Bounds.Y + 1, e.Bounds.Width, e.Bounds.Height + 1);
            }
            else {
                state = DrawItemState.Default;
                Rectangle rectangle = e.Bounds;
                r = new Rectangle(rectangle.X + 4, e.Bounds.Y + 3, e.Bounds.Width, e.Bounds.Height);
            }

            Color backColor = tab.Parent.BackColor;
              
            Rectangle rect = tab.ClientRectangle;
            Rectangle last = tab.GetTabRect(tab.TabCount - 1);
            Rectangle rect1 = new Rectangle(last.X + last.Width, last.Y, rect.Width - last.X  -last.Width, last.Height);
            SolidBrush s = new SolidBrush(backColor);
            e.Graphics.FillRectangle(s, rect1);

            DrawItemEventArgs e1 = new DrawItemEventArgs(e.Graphics, e.Font, 
                e.Bounds, e.Index, state, 
                Color.White, backColor);
            e1.DrawBackground();
            e1.Graphics.DrawString(tab.TabPages[e.Index].Text, e1.Font, Brushes.Black, r, StringFormat.GenericDefault);
        }

        private void addDevice_Click(object sender, EventArgs e) {
            AddDevice();
        }

        private void deleteDevice_Click(object sender, EventArgs e) {
            DeleteDevice();
        }

        private void subsystems_AfterSelect(object sender, TreeViewEventArgs e) {
            LoadDevicesForSubsystem();
        }

        private void addDeviceSub_Click(object sender, EventArgs e) {
            AddDeviceSubsystem();
        }

        private void deleteDeviceSub_Click(object sender, EventArgs e) {
            DeleteDeviceSubsystem();
        }

        private void subsystemDevices_DoubleClick(object sender, EventArgs e) {
            AddDeviceSubsystem();
        }

        /// <summary>
        /// Reloads the subsystem tree and its device list each time the page tagged "SYBSYSTEM" in
        /// InitializeComponent is entered, so device changes made on the device page appear there.
        /// The reload happens only when a real profile exists.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
            string tag = tabControl.SelectedTab.Tag as string;
            if (tag != null && tag == "SYBSYSTEM" && HasProfile) {
                LoadSubsystemProfile();
                LoadDevicesForSubsystem();
            }
        }

        private void paramCheckBox_CheckedChanged(object sender, EventArgs e) {
            UpdateMenu();
        }

        /// <summary>
        /// Stores the current port together with the edited parameters on the selected device. If
        /// GetPort throws, for example on a non-numeric TCP port, the error is logged and shown,
        /// and nothing is stored.
        /// </summary>
        private void deviceParameterPanel_ParameterChanged(object sender, EventArgs e) {
            if (devices.SelectedItems.Count > 0) {
                ListViewItem lvi = devices.SelectedItems[0];
                Entities.Profile.Device dev = (Entities.Profile.Device)lvi.Tag;
                Devices.Port port;
                try {
                    port = GetPort();
                } catch (Exception ex) {
                    QuaneRen.Globals.Log.Write(ex, this);
                    Controller.MessageService.ShowError(ex.Message);
                    return;
                }
                dev.DevicePort = port;
                dev.SaveDeviceParameters(deviceParameterPanel.Parameters);
            }
        }

        private void portNumber_SelectionChangeCommitted(object sender, EventArgs e) {
            ChangePortParameters();
        }

        /// <summary>
        /// Lets digits and backspace (char 8) through and marks every other key handled, so the box
        /// ignores it.
        /// </summary>
        private void ipPort_KeyPress(object sender, KeyPressEventArgs e) {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8) {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Text that does not parse as an int is cleared and an error is shown. Empty text also
        /// fails TryParse, so it shows the error too. Valid text goes to ChangePortParameters,
        /// which does nothing while SetPort is loading the box.
        /// </summary>
        private void ipPort_TextChanged(object sender, EventArgs e) {
            int port;
            if (int.TryParse(ipPort.Text, out port)) {
                ChangePortParameters();
            }
            else {
                ipPort.Text = ""; 
                Controller.MessageService.ShowError(CultureStrings.CorruptValue);
            }
        }
        private void ipAddress_TextChanged(object sender, EventArgs e) {
            ChangePortParameters();
        }

        private void deviceParameterPanel_ErrorInfo(object sender, QuaneRen.Globals.Forms.ErrorInfoEventArgs e) {
            Controller.MessageService.ShowError(e.Message);
        }

        /// <summary>
        /// '+' and '-' add or remove items on the page named in InitializeComponent. On DevicePage
        /// they work only while the parameter panel is hidden, so they do not fire while parameters
        /// are being edited.
        /// </summary>
        private void SettingsForm_KeyPress(object sender, KeyPressEventArgs e) {
            if (tabControl.SelectedTab.Name == "DevicePage" && !paramCheckBox.Checked) {
                if (e.KeyChar == '+') {
                    AddDevice();
                } else if (e.KeyChar == '-'){
                    DeleteDevice();
                } 
            } else if (tabControl.SelectedTab.Name == "SubsystemPage") {
                if (e.KeyChar == '+') {
                    AddDeviceSubsystem();
                } else if (e.KeyChar == '-'){
                    DeleteDeviceSubsystem();
                }
            }
        }

        /// <summary>
        /// Double-clicking an assigned device removes it from its subsystem, just as
        /// double-clicking devices deletes a device and double-clicking drivers adds one.
        /// </summary>
        private void subsystems_DoubleClick(object sender, EventArgs e) {
            DeleteDeviceSubsystem();
        }

        private void cbVirtualPortId_SelectionChangeCommitted(object sender, EventArgs e) {
            ChangePortParameters();
        }

        private void devices_DoubleClick(object sender, EventArgs e) {
            DeleteDevice();
        }

        private void sareaId_KeyPress(object sender, KeyPressEventArgs e) {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8) {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Shared by sareaId, cashDeskId and cashDeskExId. Any text that is empty or has a
        /// non-digit is reset to "0", except that cashDeskExId may stay empty. This catches text
        /// that did not arrive through KeyPress.
        /// </summary>
        private void sareaId_TextChanged(object sender, EventArgs e) {
            TextBox textbox = sender as TextBox;
            if (textbox != null && !IsNumber(textbox.Text) && !(textbox == cashDeskExId && textbox.Text.Length == 0)) {
                textbox.Text = "0";
            }
        }

        private void drivers_DoubleClick(object sender, EventArgs e) {
            AddDevice();
        }

        /// <summary>
        /// Finds the driver whose DeviceName matches the selected device and loads that driver's
        /// parameters and port types into the panel. Only child nodes are searched, which carry
        /// DeviceInfo tags. If several drivers share the name, the last match in the tree wins.
        /// </summary>
        private void devices_SelectedIndexChanged(object sender, EventArgs e) {
            if (devices.SelectedItems.Count > 0) {
                Entities.Profile.Device dev = (Entities.Profile.Device)devices.SelectedItems[0].Tag;
                foreach (TreeNode node in drivers.Nodes) {
                    foreach (TreeNode child in node.Nodes) {
                        if (((Devices.DeviceInfo)child.Tag).DeviceDriver.DeviceName == dev.DeviceName) {
                            deviceParameterPanel.Parameters = dev.GetDeviceParameters(((Devices.DeviceInfo)child.Tag).DeviceDriver.Parameters);
                            SetPort(dev.DevicePort, ((Devices.DeviceInfo)child.Tag).DeviceDriver.PortTypes);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty portTypes hides every port control. Selecting a type also rebuilds its number
        /// list through SetPortParameters, so the port number is looked up only afterwards. Setting
        /// SelectedIndex, SelectedItem or SelectedValue in code does not raise
        /// SelectionChangeCommitted, so only the text writes need the isSetPort guard. When
        /// port.Type is not among portTypes, nothing is selected, and GetPort later falls back to
        /// the first type.
        /// </summary>
        private void SetPort(Devices.Port port, Devices.PortType[] portTypes) {
            portType.Items.Clear();
            portType.Visible = true;
            if (portTypes.Length == 0) {
                portType.Visible = false;
                DisablePortParameterItems();
            }
            foreach (Devices.PortType pType in portTypes) {
                int n = portType.Items.Add(pType);
                if (pType == port.Type) {
                    portType.SelectedIndex = n;
                    SetPortParameters(pType);
                }
            }

            foreach (int num in portNumber.Items) {
                if (num == port.Number) {
                    portNumber.SelectedItem = num;
                }
            }

            if (port.Type == Devices.PortType.ComputerIO) {
                cbVirtualPortId.SelectedValue = port.Number;
            }
            
            isSetPort = true;
            try {
                ipPort.Text = port.Number.ToString();
                ipAddress.Text = port.IPAddress;
            }
            finally {
                isSetPort = false;
            }
        }

        /// <summary>
        /// Rebuilds the controls for the chosen type, which preselects its first number, then
        /// writes the resulting port to the selected device.
        /// </summary>
        private void portType_SelectionChangeCommitted(object sender, EventArgs e) {
            SetPortParameters((Devices.PortType)portType.SelectedItem);
            ChangePortParameters();
        }

        /// <summary>
        /// Beyond what deviceParameterPanel_ParameterChanged does, this also refreshes the item's
        /// port column.
        /// </summary>
        private void ChangePortParameters() {
            if (isSetPort) {
                return;
            }
            if (devices.SelectedItems.Count > 0) {
                ListViewItem lvi = devices.SelectedItems[0];
                Entities.Profile.Device dev = (Entities.Profile.Device)lvi.Tag;
                Devices.Port port;
                try {
                    port = GetPort();
                } catch (Exception ex) {
                    QuaneRen.Globals.Log.Write(ex, this);
                    Controller.MessageService.ShowError(ex.Message);
                    return;
                }
                dev.DevicePort = port;
                dev.SaveDeviceParameters(deviceParameterPanel.Parameters);
                lvi.Tag = dev;
                lvi.SubItems[1].Text = port.ToString();
            }
          }

        /// <summary>
        /// With no type selected, the first listed type is chosen. With no types at all, a None
        /// port is returned. COM and USB read the number combo, TCPIP parses ipPort and takes
        /// ipAddress, and ComputerIO takes the IdDevice bound as cbVirtualPortId's value. A missing
        /// selection or unparsable text throws, and both callers catch the exception.
        /// </summary>
        private Devices.Port GetPort() {
            Devices.Port port = new Devices.Port(Devices.PortType.None);
            if (portType.SelectedItem == null) {
                if (portType.Items.Count > 0) {
                    portType.SelectedItem = portType.Items[0];
                } else {
                    return port;
                }
            }
            Devices.PortType pt = (Devices.PortType)portType.SelectedItem;
            switch (pt) {
                case Devices.PortType.COM:
                case Devices.PortType.USB:
                    port = new Devices.Port(pt, (int)portNumber.SelectedItem);
                    break;
                case Devices.PortType.None:
                    port = new Devices.Port(pt);
                    break;
                case Devices.PortType.TCPIP:
                    port = new Devices.Port(pt, int.Parse(ipPort.Text), ipAddress.Text);
                    break;
                case Devices.PortType.ComputerIO:
                    port = new Devices.Port(pt, (int)cbVirtualPortId.SelectedValue);
                    break;
            }
            return port;
        }

        private void DisablePortParameterItems() {
            ipLabel.Visible = false;
            ipAddress.Visible = false;
            ipPort.Visible = false; 
            portNumber.Visible = false;
            cbVirtualPortId.Visible = false;
        }

        /// <summary>
        /// Every port control is hidden first, and only the controls for the given type are shown
        /// again. USB offers numbers 1 to 9 and COM offers 1 to 2, each starting at the first.
        /// ComputerIO binds the virtual-port combo to the profile's message-capable devices.
        /// </summary>
        private void SetPortParameters(Devices.PortType portType) {
            portNumber.Items.Clear();
            DisablePortParameterItems();

            switch (portType) { 
                case Devices.PortType.USB:
                    portNumber.Visible = true;
                    for (int i=1; i <= 9; i++) { 
                        portNumber.Items.Add(i);
                    }
                    portNumber.SelectedIndex = 0;
                    break;
                case Devices.PortType.COM:
                    portNumber.Visible = true;
                    for (int i = 1; i <= 2; i++) {
                        portNumber.Items.Add(i);
                    }
                    portNumber.SelectedIndex = 0;
                    break;
                case Devices.PortType.TCPIP:
                    ipLabel.Visible = true;
                    ipAddress.Visible = true;
                    ipPort.Visible = true;
                    break;
                case Devices.PortType.ComputerIO:
                    cbVirtualPortId.Visible = true;
                    cbVirtualPortId.ValueMember = "DeviceId";
                    cbVirtualPortId.DisplayMember = "DeviceName";
                    cbVirtualPortId.DataSource = GetIODevices();
                    break;
            }
        }

        /// <summary>
        /// For each profile device, the inner loop stops at the first driver with the same
        /// DeviceName. So a device is listed at most once, and only when that driver implements
        /// Devices.IDeviceMessage. Entries display as "name (port)".
        /// </summary>
        private IODeviceInfo[] GetIODevices() {
            List<IODeviceInfo> devs = new List<IODeviceInfo>();
            foreach (Entities.Profile.Device dev in Controller.LocalProfileData.DevicesProfile.Devices) {
                foreach (Devices.DeviceInfo d in driversInfo) {
                    if (d.DeviceDriver.DeviceName == dev.DeviceName) {
                        if (!(d.DeviceDriver is Devices.IDeviceMessage)) {
                            break;
                        }
                        devs.Add(new IODeviceInfo(dev.IdDevice, string.Format("{0} ({1})", dev.DeviceFriendlyName, dev.DevicePort)));
                        break;
                    }
                 }
            }
            return devs.ToArray();
        }

        /// <summary>
        /// Disposes the component container before the base releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; most sizes and texts come from resources. The drivers and subsystems
        /// nodes loaded here are replaced at runtime, because LoadSystemState and
        /// LoadSubsystemProfile clear them. The page names and the SubsystemPage tag set here are
        /// the strings that the key and tab handlers compare against.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PCashProfileView));
            this.cbVirtualPortId = new ComboBox();
            this.label8 = new Label();
            this.ipLabel = new Label();
            this.ipPort = new TextBox();
            this.ipAddress = new TextBox();
            this.portNumber = new ComboBox();
            this.portType = new ComboBox();
            this.label11 = new Label();
            this.panel3 = new Panel();
            this.devicePanel = new Panel();
            this.panel4 = new Panel();
            this.deviceParamPanel = new Panel();
            this.deviceParameterPanel = new QuaneRen.Globals.Forms.ParametersPanel(this.components);
            this.drivers = new TreeView();
            this.imageList4 = new ImageList(this.components);
            this.devices = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.paramCheckBox = new CheckBox();
            this.addDeletePanel = new Panel();
            this.deleteDevice = new GUIControlls.FlatButton();
            this.addDevice = new GUIControlls.FlatButton();
            this.subsystemDevices = new ListView();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.dbType = new ComboBox();
            this.DevicePage = new TabPage();
            this.panel5 = new Panel();
            this.deleteDeviceSub = new GUIControlls.FlatButton();
            this.addDeviceSub = new GUIControlls.FlatButton();
            this.subsystemPanel = new Panel();
            this.subsystems = new TreeView();
            this.SubsystemPage = new TabPage();
            this.label6 = new Label();
            this.panel1 = new Panel();
            this.tabControl = new TabControl();
            this.CommonPage = new TabPage();
            this.localProfilepanel = new Panel();
            this.cashDeskExId = new TextBox();
            this.label12 = new Label();
            this.dataServerName = new TextBox();
            this.label9 = new Label();
            this.traningMode = new CheckBox();
            this.shotDownComp = new CheckBox();
            this.asExplorer = new CheckBox();
            this.sareaId = new TextBox();
            this.cashDeskName = new TextBox();
            this.label7 = new Label();
            this.cashDeskId = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label10 = new Label();
            this.guiName = new ComboBox();
            this.fileSettingsPanel = new Panel();
            this.label1 = new Label();
            this.culture = new ComboBox();
            this.imageList1 = new ImageList(this.components);
            this.canсButton = new Button();
            this.OkButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.devicePanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.deviceParamPanel.SuspendLayout();
            this.addDeletePanel.SuspendLayout();
            this.DevicePage.SuspendLayout();
            this.panel5.SuspendLayout();
            this.subsystemPanel.SuspendLayout();
            this.SubsystemPage.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.CommonPage.SuspendLayout();
            this.localProfilepanel.SuspendLayout();
            this.fileSettingsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomBoxPanel
            // 
            resources.ApplyResources(this.bottomBoxPanel, "bottomBoxPanel");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(this.formIcon, "formIcon");
            // 
            // levelIcon
            // 
            resources.ApplyResources(this.levelIcon, "levelIcon");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.canсButton);
            this.infoPanel.Controls.Add(this.OkButton);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // cbVirtualPortId
            // 
            this.cbVirtualPortId.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbVirtualPortId, "cbVirtualPortId");
            this.cbVirtualPortId.Name = "cbVirtualPortId";
            this.cbVirtualPortId.SelectionChangeCommitted += new EventHandler(this.cbVirtualPortId_SelectionChangeCommitted);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ipLabel
            // 
            resources.ApplyResources(this.ipLabel, "ipLabel");
            this.ipLabel.Name = "ipLabel";
            // 
            // ipPort
            // 
            resources.ApplyResources(this.ipPort, "ipPort");
            this.ipPort.Name = "ipPort";
            this.ipPort.TextChanged += new EventHandler(this.ipPort_TextChanged);
            this.ipPort.KeyPress += new KeyPressEventHandler(this.ipPort_KeyPress);
            // 
            // ipAddress
            // 
            resources.ApplyResources(this.ipAddress, "ipAddress");
            this.ipAddress.Name = "ipAddress";
            this.ipAddress.TextChanged += new EventHandler(this.ipAddress_TextChanged);
            // 
            // portNumber
            // 
            this.portNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.portNumber, "portNumber");
            this.portNumber.Name = "portNumber";
            this.portNumber.SelectionChangeCommitted += new EventHandler(this.portNumber_SelectionChangeCommitted);
            // 
            // portType
            // 
            this.portType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.portType, "portType");
            this.portType.Name = "portType";
            this.portType.SelectionChangeCommitted += new EventHandler(this.portType_SelectionChangeCommitted);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbVirtualPortId);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.ipLabel);
            this.panel3.Controls.Add(this.ipPort);
            this.panel3.Controls.Add(this.ipAddress);
            this.panel3.Controls.Add(this.portNumber);
            this.panel3.Controls.Add(this.portType);
            this.panel3.Controls.Add(this.label11);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // devicePanel
            // 
            this.devicePanel.Controls.Add(this.panel4);
            this.devicePanel.Controls.Add(this.devices);
            this.devicePanel.Controls.Add(this.paramCheckBox);
            this.devicePanel.Controls.Add(this.addDeletePanel);
            resources.ApplyResources(this.devicePanel, "devicePanel");
            this.devicePanel.Name = "devicePanel";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.deviceParamPanel);
            this.panel4.Controls.Add(this.drivers);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // deviceParamPanel
            // 
            this.deviceParamPanel.BackColor = Color.FromArgb(224, 224, 224);
            this.deviceParamPanel.BorderStyle = BorderStyle.FixedSingle;
            this.deviceParamPanel.Controls.Add(this.deviceParameterPanel);
            this.deviceParamPanel.Controls.Add(this.panel3);
            resources.ApplyResources(this.deviceParamPanel, "deviceParamPanel");
            this.deviceParamPanel.Name = "deviceParamPanel";
            // 
            // deviceParameterPanel
            // 
            resources.ApplyResources(this.deviceParameterPanel, "deviceParameterPanel");
            this.deviceParameterPanel.ContlolBorderStyle = BorderStyle.FixedSingle;
            this.deviceParameterPanel.InputLeght = 110;
            this.deviceParameterPanel.IsReadonly = false;
            ((Control)this.deviceParameterPanel).Name = "deviceParameterPanel";
            this.deviceParameterPanel.Parameters = new QuaneRen.Globals.Parameter[0];
            this.deviceParameterPanel.ParameterChanged += new QuaneRen.Globals.Forms.ParametersPanel.ParameterChangedEventHandler(this.deviceParameterPanel_ParameterChanged);
            this.deviceParameterPanel.ErrorInfo += new QuaneRen.Globals.Forms.ErrorInfoEventHandler(this.deviceParameterPanel_ErrorInfo);
            // 
            // drivers
            // 
            this.drivers.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.drivers, "drivers");
            this.drivers.ImageList = this.imageList4;
            this.drivers.ItemHeight = 32;
            this.drivers.Name = "drivers";
            this.drivers.Nodes.AddRange(new TreeNode[] {
                ((TreeNode)(resources.GetObject("drivers.Nodes"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes1"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes2"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes3"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes4"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes5"))),
                ((TreeNode)(resources.GetObject("drivers.Nodes6")))});
            this.drivers.DoubleClick += new EventHandler(this.drivers_DoubleClick);
            // 
            // imageList4
            // 
            this.imageList4.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList4.ImageStream")));
            this.imageList4.TransparentColor = Color.White;
            this.imageList4.Images.SetKeyName(0, "");
            this.imageList4.Images.SetKeyName(1, "");
            this.imageList4.Images.SetKeyName(2, "");
            this.imageList4.Images.SetKeyName(3, "");
            this.imageList4.Images.SetKeyName(4, "");
            this.imageList4.Images.SetKeyName(5, "");
            this.imageList4.Images.SetKeyName(6, "");
            this.imageList4.Images.SetKeyName(7, "");
            this.imageList4.Images.SetKeyName(8, "protect red.bmp");
            this.imageList4.Images.SetKeyName(9, "");
            this.imageList4.Images.SetKeyName(10, "");
            this.imageList4.Images.SetKeyName(11, "");
            this.imageList4.Images.SetKeyName(12, "FiscPrin.bmp");
            this.imageList4.Images.SetKeyName(13, "FiscPrin.bmp");
            this.imageList4.Images.SetKeyName(14, "run.ico");
            this.imageList4.Images.SetKeyName(15, "computer_24x24.bmp");
            this.imageList4.Images.SetKeyName(16, "computer_24x24.bmp");
            this.imageList4.Images.SetKeyName(17, "computer_24x24.bmp");
            // 
            // devices
            // 
            this.devices.BorderStyle = BorderStyle.FixedSingle;
            this.devices.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2});
            resources.ApplyResources(this.devices, "devices");
            this.devices.FullRowSelect = true;
            this.devices.HeaderStyle = ColumnHeaderStyle.None;
            this.devices.HideSelection = false;
            this.devices.Name = "devices";
            this.devices.UseCompatibleStateImageBehavior = false;
            this.devices.View = View.Details;
            this.devices.SelectedIndexChanged += new EventHandler(this.devices_SelectedIndexChanged);
            this.devices.DoubleClick += new EventHandler(this.devices_DoubleClick);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // paramCheckBox
            // 
            resources.ApplyResources(this.paramCheckBox, "paramCheckBox");
            this.paramCheckBox.Cursor = Cursors.Hand;
            this.paramCheckBox.Name = "paramCheckBox";
            this.paramCheckBox.CheckedChanged += new EventHandler(this.paramCheckBox_CheckedChanged);
            // 
            // addDeletePanel
            // 
            this.addDeletePanel.Controls.Add(this.deleteDevice);
            this.addDeletePanel.Controls.Add(this.addDevice);
            resources.ApplyResources(this.addDeletePanel, "addDeletePanel");
            this.addDeletePanel.Name = "addDeletePanel";
            // 
            // deleteDevice
            // 
            this.deleteDevice.Cursor = Cursors.Hand;
            resources.ApplyResources(this.deleteDevice, "deleteDevice");
            this.deleteDevice.Name = "deleteDevice";
            this.deleteDevice.TabStop = false;
            this.deleteDevice.Click += new EventHandler(this.deleteDevice_Click);
            // 
            // addDevice
            // 
            this.addDevice.Cursor = Cursors.Hand;
            resources.ApplyResources(this.addDevice, "addDevice");
            this.addDevice.Name = "addDevice";
            this.addDevice.TabStop = false;
            this.addDevice.Click += new EventHandler(this.addDevice_Click);
            // 
            // subsystemDevices
            // 
            this.subsystemDevices.BorderStyle = BorderStyle.FixedSingle;
            this.subsystemDevices.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader3,
                this.columnHeader4});
            resources.ApplyResources(this.subsystemDevices, "subsystemDevices");
            this.subsystemDevices.FullRowSelect = true;
            this.subsystemDevices.HeaderStyle = ColumnHeaderStyle.None;
            this.subsystemDevices.HideSelection = false;
            this.subsystemDevices.Name = "subsystemDevices";
            this.subsystemDevices.UseCompatibleStateImageBehavior = false;
            this.subsystemDevices.View = View.Details;
            this.subsystemDevices.DoubleClick += new EventHandler(this.subsystemDevices_DoubleClick);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // dbType
            // 
            this.dbType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.dbType, "dbType");
            this.dbType.Items.AddRange(new object[] {
                resources.GetString("dbType.Items"),
                resources.GetString("dbType.Items1")});
            this.dbType.Name = "dbType";
            // 
            // DevicePage
            // 
            this.DevicePage.BackColor = Color.FromArgb(224, 224, 224);
            this.DevicePage.Controls.Add(this.devicePanel);
            resources.ApplyResources(this.DevicePage, "DevicePage");
            this.DevicePage.Name = "DevicePage";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.deleteDeviceSub);
            this.panel5.Controls.Add(this.addDeviceSub);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // deleteDeviceSub
            // 
            this.deleteDeviceSub.Cursor = Cursors.Hand;
            resources.ApplyResources(this.deleteDeviceSub, "deleteDeviceSub");
            this.deleteDeviceSub.Name = "deleteDeviceSub";
            this.deleteDeviceSub.TabStop = false;
            this.deleteDeviceSub.Click += new EventHandler(this.deleteDeviceSub_Click);
            // 
            // addDeviceSub
            // 
            this.addDeviceSub.Cursor = Cursors.Hand;
            resources.ApplyResources(this.addDeviceSub, "addDeviceSub");
            this.addDeviceSub.Name = "addDeviceSub";
            this.addDeviceSub.TabStop = false;
            this.addDeviceSub.Click += new EventHandler(this.addDeviceSub_Click);
            // 
            // subsystemPanel
            // 
            this.subsystemPanel.Controls.Add(this.panel5);
            this.subsystemPanel.Controls.Add(this.subsystemDevices);
            this.subsystemPanel.Controls.Add(this.subsystems);
            resources.ApplyResources(this.subsystemPanel, "subsystemPanel");
            this.subsystemPanel.Name = "subsystemPanel";
            // 
            // subsystems
            // 
            this.subsystems.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.subsystems, "subsystems");
            this.subsystems.HideSelection = false;
            this.subsystems.ImageList = this.imageList4;
            this.subsystems.ItemHeight = 32;
            this.subsystems.Name = "subsystems";
            this.subsystems.Nodes.AddRange(new TreeNode[] {
                ((TreeNode)(resources.GetObject("subsystems.Nodes"))),
                ((TreeNode)(resources.GetObject("subsystems.Nodes1")))});
            this.subsystems.DoubleClick += new EventHandler(this.subsystems_DoubleClick);
            this.subsystems.AfterSelect += new TreeViewEventHandler(this.subsystems_AfterSelect);
            // 
            // SubsystemPage
            // 
            this.SubsystemPage.BackColor = Color.FromArgb(224, 224, 224);
            this.SubsystemPage.Controls.Add(this.subsystemPanel);
            resources.ApplyResources(this.SubsystemPage, "SubsystemPage");
            this.SubsystemPage.Name = "SubsystemPage";
            this.SubsystemPage.Tag = "SYBSYSTEM";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.CommonPage);
            this.tabControl.Controls.Add(this.DevicePage);
            this.tabControl.Controls.Add(this.SubsystemPage);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.DrawItem += new DrawItemEventHandler(this.tabControl_DrawItem);
            this.tabControl.KeyPress += new KeyPressEventHandler(this.SettingsForm_KeyPress);
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // CommonPage
            // 
            this.CommonPage.BackColor = Color.FromArgb(224, 224, 224);
            this.CommonPage.Controls.Add(this.localProfilepanel);
            this.CommonPage.Controls.Add(this.fileSettingsPanel);
            resources.ApplyResources(this.CommonPage, "CommonPage");
            this.CommonPage.Name = "CommonPage";
            // 
            // localProfilepanel
            // 
            this.localProfilepanel.Controls.Add(this.cashDeskExId);
            this.localProfilepanel.Controls.Add(this.label12);
            this.localProfilepanel.Controls.Add(this.dataServerName);
            this.localProfilepanel.Controls.Add(this.label9);
            this.localProfilepanel.Controls.Add(this.traningMode);
            this.localProfilepanel.Controls.Add(this.shotDownComp);
            this.localProfilepanel.Controls.Add(this.asExplorer);
            this.localProfilepanel.Controls.Add(this.sareaId);
            this.localProfilepanel.Controls.Add(this.cashDeskName);
            this.localProfilepanel.Controls.Add(this.label7);
            this.localProfilepanel.Controls.Add(this.cashDeskId);
            this.localProfilepanel.Controls.Add(this.label5);
            this.localProfilepanel.Controls.Add(this.label4);
            this.localProfilepanel.Controls.Add(this.label10);
            this.localProfilepanel.Controls.Add(this.guiName);
            resources.ApplyResources(this.localProfilepanel, "localProfilepanel");
            this.localProfilepanel.Name = "localProfilepanel";
            // 
            // cashDeskExId
            // 
            this.cashDeskExId.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.cashDeskExId, "cashDeskExId");
            this.cashDeskExId.Name = "cashDeskExId";
            this.cashDeskExId.TextChanged += new EventHandler(this.sareaId_TextChanged);
            this.cashDeskExId.KeyPress += new KeyPressEventHandler(this.sareaId_KeyPress);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // dataServerName
            // 
            this.dataServerName.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.dataServerName, "dataServerName");
            this.dataServerName.Name = "dataServerName";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // traningMode
            // 
            resources.ApplyResources(this.traningMode, "traningMode");
            this.traningMode.Name = "traningMode";
            // 
            // shotDownComp
            // 
            resources.ApplyResources(this.shotDownComp, "shotDownComp");
            this.shotDownComp.Name = "shotDownComp";
            // 
            // asExplorer
            // 
            resources.ApplyResources(this.asExplorer, "asExplorer");
            this.asExplorer.Name = "asExplorer";
            // 
            // sareaId
            // 
            this.sareaId.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.sareaId, "sareaId");
            this.sareaId.Name = "sareaId";
            this.sareaId.TextChanged += new EventHandler(this.sareaId_TextChanged);
            this.sareaId.KeyPress += new KeyPressEventHandler(this.sareaId_KeyPress);
            // 
            // cashDeskName
            // 
            this.cashDeskName.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.cashDeskName, "cashDeskName");
            this.cashDeskName.Name = "cashDeskName";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cashDeskId
            // 
            this.cashDeskId.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.cashDeskId, "cashDeskId");
            this.cashDeskId.Name = "cashDeskId";
            this.cashDeskId.TextChanged += new EventHandler(this.sareaId_TextChanged);
            this.cashDeskId.KeyPress += new KeyPressEventHandler(this.sareaId_KeyPress);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // guiName
            // 
            this.guiName.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.guiName, "guiName");
            this.guiName.Name = "guiName";
            // 
            // fileSettingsPanel
            // 
            this.fileSettingsPanel.Controls.Add(this.label1);
            this.fileSettingsPanel.Controls.Add(this.culture);
            this.fileSettingsPanel.Controls.Add(this.label6);
            this.fileSettingsPanel.Controls.Add(this.dbType);
            resources.ApplyResources(this.fileSettingsPanel, "fileSettingsPanel");
            this.fileSettingsPanel.Name = "fileSettingsPanel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // culture
            // 
            this.culture.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.culture, "culture");
            this.culture.Name = "culture";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // canсButton
            // 
            this.canсButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.canсButton, "canсButton");
            this.canсButton.Name = "canсButton";
            this.canсButton.Click += new EventHandler(this.canсButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // PCashProfileView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "PCashProfileView";
            this.ChildShowed += new EventHandler<EventArgs>(this.PCashProfileView_ChildShowed);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.devicePanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.deviceParamPanel.ResumeLayout(false);
            this.addDeletePanel.ResumeLayout(false);
            this.DevicePage.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.subsystemPanel.ResumeLayout(false);
            this.SubsystemPage.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.CommonPage.ResumeLayout(false);
            this.localProfilepanel.ResumeLayout(false);
            this.localProfilepanel.PerformLayout();
            this.fileSettingsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Item type bound to cbVirtualPortId, which uses DeviceId as its value and DeviceName as
        /// its display text. GetPort reads the selected DeviceId back as the ComputerIO port
        /// number.
        /// </summary>
        private class IODeviceInfo {
            private string deviceName;
            private int deviceId;

            public IODeviceInfo(int deviceId, string deviceName) {
                this.deviceId = deviceId;
                this.deviceName = deviceName;
            }
            
            public int DeviceId { 
                get { return deviceId; } 
            }
            
            public string DeviceName {
                get { return deviceName; }
            }
        }
    }
}
