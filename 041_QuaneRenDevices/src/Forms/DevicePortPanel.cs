/*
 * A WinForms control that lets the user pick a device port and turns the choice into a Port. The
 * host fills SupportedPortTypes and, for virtual ports, VirtualPortDevices. Choosing a type in
 * cbPortType fires cbPortType_SelectedIndexChanged, which shows only the inputs that type needs
 * and refills the port number list. DevicePort reads those inputs back and throws DeviceException
 * when the one it needs is empty; its setter pushes a Port into them. Fields keep the lists of
 * supported types and virtual ids next to the combo boxes that display them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.Devices.Forms
{
    public class DevicePortPanel : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private ComboBox cbVirtualPortId;
        private Label lbIpAddress;
        private TextBox tbIpPort;
        private TextBox tbIpAddress;
        private ComboBox cbPortNumber;
        private ComboBox cbPortType;

        /// <summary>
        /// Checked by the DevicePort setter, so only types held here can be assigned.
        /// </summary>
        private readonly List<PortType> supportedPortTypes = new List<PortType>();
        private readonly List<int> virtualPortDevices = new List<int>();
        
        public DevicePortPanel()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Browsable(false)]
        public int[] VirtualPortDevices
        {
            // ToArray gives a new array, so changing what is returned leaves the stored ids and
            // the combo items as they are.
            get { return virtualPortDevices.ToArray(); }
            set
            {
                virtualPortDevices.Clear();
                // A null array makes AddRange throw ArgumentNullException after the old ids are
                // cleared but before the combo is touched.
                virtualPortDevices.AddRange(value);
                cbVirtualPortId.Items.Clear();
                foreach (var id in value)
                {
                    cbVirtualPortId.Items.Add(id);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public PortType[] SupportedPortTypes
        {
            get { return supportedPortTypes.ToArray(); }
            set
            {
                supportedPortTypes.Clear();
                supportedPortTypes.AddRange(value);
                cbPortType.Items.Clear();
                foreach (var p in value)
                {
                    cbPortType.Items.Add(p);
                }
                // Selecting the first type fires cbPortType_SelectedIndexChanged, which shows the
                // matching inputs at once; an empty list leaves nothing selected.
                if (cbPortType.Items.Count > 0)
                    cbPortType.SelectedIndex = 0;

                // With no supported types there is nothing to choose from, so the whole panel is
                // hidden.
                Visible = value.Length > 0;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public Port DevicePort
        {
            get
            {
                // SelectedItem is null when nothing is chosen, and the is-check turns that into a
                // DeviceException instead of a cast error.
                if (!(cbPortType.SelectedItem is PortType)) throw new DeviceException(CultureStrings.PortNotInit);
                var type = (PortType) cbPortType.SelectedItem;
                switch (type)
                {
                    case PortType.COM:
                        // COM and LPT both read the number from cbPortNumber, which the type
                        // handler filled with 1–9 for COM or 1–2 for LPT.
                        if (!(cbPortNumber.SelectedItem is int)) throw new DeviceException(CultureStrings.PortNotInit);
                        return new Port(PortType.COM, (int)cbPortNumber.SelectedItem);
                    case PortType.LPT:
                        if (!(cbPortNumber.SelectedItem is int)) throw new DeviceException(CultureStrings.PortNotInit);
                        return new Port(PortType.LPT, (int)cbPortNumber.SelectedItem);
                    case PortType.KEYBOARD:
                        return new Port(PortType.KEYBOARD);
                    case PortType.ETHERNET:
                        // The address text is passed on as typed and is only required to be
                        // non-empty. The port text must parse as Int32, which the key and text
                        // handlers keep it close to.
                        var ip = tbIpAddress.Text;
                        int port;
                        if (string.IsNullOrEmpty(ip) || !Int32.TryParse(tbIpPort.Text, out port)) 
                            throw new DeviceException(CultureStrings.PortNotInit);
                        
                        return new Port(PortType.ETHERNET, port, ip);
                    case PortType.VIRTUAL:
                        if (!(cbVirtualPortId.SelectedItem is int)) throw new DeviceException(CultureStrings.PortNotInit);
                        // The id comes from the values given to VirtualPortDevices.
                        return new Port(PortType.VIRTUAL, (int)cbVirtualPortId.SelectedItem);
                    default:
                        // Reached by any type without a case above, KEYBOARD excepted.
                        throw new DeviceException(CultureStrings.PortNotInit);
                }
            }
            set
            {
                // A type not supplied through SupportedPortTypes is rejected before any control
                // changes.
                if (!supportedPortTypes.Contains(value.Type))
                    throw new DeviceException(CultureStrings.PortTypeNotSupport);
                
                // The type is set first so its SelectedIndexChanged handler refills cbPortNumber
                // before the number is selected there; in the other order the number would be
                // looked up in the previous type's list. Every input is written whatever the type,
                // and the getter later reads only the one that matches.
                cbPortType.SelectedItem = value.Type;
                tbIpAddress.Text = value.IPAddress;
                tbIpPort.Text = value.Number.ToString();
                cbPortNumber.SelectedItem = value.Number;
                cbVirtualPortId.SelectedItem = value.Number;
            }
        }

        /// <summary>
        /// Lets digits and backspace (character 8) through and swallows every other key, so typing
        /// alone produces only digit strings.
        /// </summary>
        private void tbIpPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8)
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Clears text that got past the key filter, such as pasted letters or a number too large
        /// for Int32 like 99999999999. An empty box also fails the parse and is set empty again.
        /// </summary>
        private void tbIpPort_TextChanged(object sender, EventArgs e)
        {
            int val;
            if (!Int32.TryParse(tbIpPort.Text, out val))
                tbIpPort.Text = "";
        }

        /// <summary>
        /// Shows one input group per type. The number list is rebuilt on every COM or LPT
        /// selection, so switching from COM to LPT drops any chosen COM number above 2.
        /// </summary>
        private void cbPortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var portType = (PortType)cbPortType.SelectedItem;
            switch (portType)
            {
                case PortType.COM:
                    cbVirtualPortId.Visible = false;
                    lbIpAddress.Visible = false;
                    tbIpPort.Visible = false;
                    tbIpAddress.Visible = false;
                    cbPortNumber.Visible = true;
                    cbPortNumber.Items.Clear();
                    for(int i = 1; i <= 9; i++)
                        cbPortNumber.Items.Add(i);
                    break;

                case PortType.LPT:
                    cbVirtualPortId.Visible = false;
                    lbIpAddress.Visible = false;
                    tbIpPort.Visible = false;
                    tbIpAddress.Visible = false;
                    cbPortNumber.Visible = true;
                    cbPortNumber.Items.Clear();
                    for(int i = 1; i <= 2; i++)
                        cbPortNumber.Items.Add(i);
                    break;

                // KEYBOARD shares the default branch, which hides every input. Although default
                // sits in the middle, C# still matches ETHERNET and VIRTUAL by their own cases.
                case PortType.KEYBOARD: 
                default:
                    cbVirtualPortId.Visible = false;
                    lbIpAddress.Visible = false;
                    tbIpPort.Visible = false;
                    tbIpAddress.Visible = false;
                    cbPortNumber.Visible = false;
                    break;

                case PortType.ETHERNET:
                    cbVirtualPortId.Visible = false;
                    lbIpAddress.Visible = true;
                    tbIpPort.Visible = true;
                    tbIpAddress.Visible = true;
                    cbPortNumber.Visible = false;
                    break;

                case PortType.VIRTUAL:
                    cbVirtualPortId.Visible = true;
                    lbIpAddress.Visible = false;
                    tbIpPort.Visible = false;
                    tbIpAddress.Visible = false;
                    cbPortNumber.Visible = false;
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls. The IP address box, the colon label, the IP port box and the
        /// virtual id combo all sit on the second row at y 34 and overlap, so the type handler must
        /// keep only the relevant ones visible. The port number combo sits beside the type combo on
        /// the first row.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbVirtualPortId = new ComboBox();
            this.lbIpAddress = new Label();
            this.tbIpPort = new TextBox();
            this.tbIpAddress = new TextBox();
            this.cbPortNumber = new ComboBox();
            this.cbPortType = new ComboBox();
            this.SuspendLayout();
            // 
            // cbVirtualPortId
            // 
            this.cbVirtualPortId.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbVirtualPortId.Location = new Point(4, 34);
            this.cbVirtualPortId.Name = "cbVirtualPortId";
            this.cbVirtualPortId.Size = new Size(272, 21);
            this.cbVirtualPortId.TabIndex = 10;
            // 
            // lbIpAddress
            // 
            this.lbIpAddress.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.lbIpAddress.ImeMode = ImeMode.NoControl;
            this.lbIpAddress.Location = new Point(108, 34);
            this.lbIpAddress.Name = "lbIpAddress";
            this.lbIpAddress.Size = new Size(16, 23);
            this.lbIpAddress.TabIndex = 8;
            this.lbIpAddress.Text = ":";
            this.lbIpAddress.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tbIpPort
            // 
            this.tbIpPort.Location = new Point(124, 34);
            this.tbIpPort.Name = "tbIpPort";
            this.tbIpPort.Size = new Size(48, 20);
            this.tbIpPort.TabIndex = 7;
            this.tbIpPort.KeyPress += new KeyPressEventHandler(this.tbIpPort_KeyPress);
            this.tbIpPort.TextChanged += new EventHandler(this.tbIpPort_TextChanged);
            // 
            // tbIpAddress
            // 
            this.tbIpAddress.Location = new Point(4, 34);
            this.tbIpAddress.Name = "tbIpAddress";
            this.tbIpAddress.Size = new Size(104, 20);
            this.tbIpAddress.TabIndex = 6;
            // 
            // cbPortNumber
            // 
            this.cbPortNumber.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPortNumber.ItemHeight = 13;
            this.cbPortNumber.Location = new Point(180, 5);
            this.cbPortNumber.Name = "cbPortNumber";
            this.cbPortNumber.Size = new Size(63, 21);
            this.cbPortNumber.TabIndex = 5;
            // 
            // cbPortType
            // 
            this.cbPortType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPortType.ItemHeight = 13;
            this.cbPortType.Location = new Point(4, 5);
            this.cbPortType.Name = "cbPortType";
            this.cbPortType.Size = new Size(168, 21);
            this.cbPortType.TabIndex = 4;
            this.cbPortType.SelectedIndexChanged += new EventHandler(this.cbPortType_SelectedIndexChanged);
            // 
            // DevicePortPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.cbVirtualPortId);
            this.Controls.Add(this.lbIpAddress);
            this.Controls.Add(this.cbPortType);
            this.Controls.Add(this.tbIpPort);
            this.Controls.Add(this.cbPortNumber);
            this.Controls.Add(this.tbIpAddress);
            this.Name = "DevicePortPanel";
            this.Size = new Size(280, 60);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
