/*
 * A profile settings panel whose single text box edits the ProfileId of a
 * ClientFormsPluginSettings object through data binding. Assigning Settings points bindingSource
 * at that object, and points readOnlyBindingSource at the control itself so the text box's Enabled
 * state follows EnableControls. The short name, name and description all return the same culture
 * string.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI
    {
    /// <summary>
    ///   Панель настроек профиля
    /// </summary>
    public partial class ProfileSettingsControl : UserControl, IBasisSettingsControl
        {
        bool isReadOnly;
        ClientFormsPluginSettings settings;

        public ProfileSettingsControl()
            {
            InitializeComponent();
            }

        public bool EnableControls
            {
            // Inverse of isReadOnly; the text box's Enabled binding reads it through
            // readOnlyBindingSource.
            get { return !isReadOnly; }
            }

        string IBasisSettingsControl.ShortName
            {
            get { return CultureStrings.ProfileSettingsControlName; }
            }

        string IBasisSettingsControl.Name
            {
            get { return CultureStrings.ProfileSettingsControlName; }
            }

        string IBasisSettingsControl.Description
            {
            get { return CultureStrings.ProfileSettingsControlName; }
            }

        int IBasisSettingsControl.ImageIndex
            {
            get { return (int) GUI.ImageIndex.Profile; }
            }

        bool IBasisSettingsControl.IsReadOnly
            {
            get{return isReadOnly;}
            // No change notification is raised, so the value is picked up when Settings rebinds.
            set { isReadOnly=value;}
            }

        BasicSettings IBasisSettingsControl.Settings
            {
            set
                {
                // Throws InvalidCastException for any other settings type; null passes through.
                settings = (ClientFormsPluginSettings) value;
                bindingSource.DataSource = settings;
                readOnlyBindingSource.DataSource = this;
                }
            }

        UserControl IBasisSettingsControl.Control
            {
            get { return this; }
            }
        }
    }
