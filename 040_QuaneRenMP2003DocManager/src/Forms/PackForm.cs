using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Documents.Domain;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Выбор одной из упаковок с одинаковым штрих-кодом
    /// </summary>
    public class PackForm : Form
    {
        public PackForm()
        {
            InitializeComponent();
        }

        public DialogResult Execute(string searchString, Pack[] packs)
        {
            lblSearchString.Text = searchString;
            ctlPacks.Items.Clear();
            foreach (Pack pack in packs)
                ctlPacks.Items.Add(new KeyValuePair<Pack, string>(pack, pack.Art.ArtAnyName + " / " + pack.PackName));
            ctlPacks.DisplayMember = "Value";
            ctlPacks.SelectedIndex = 0;
            return ShowDialog();
        }

        /// <summary>
        /// Выбранная упаковка и её название
        /// </summary>
        public KeyValuePair<Pack, string> Pack
        {
            get { return (KeyValuePair<Pack, string>)ctlPacks.SelectedItem; }
        }

        private Label lblSearchString;
        private ListBox ctlPacks;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblSearchString = new Label();
            this.ctlPacks = new ListBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblSearchString
            // 
            this.lblSearchString.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblSearchString.Location = new Point(12, 9);
            this.lblSearchString.Name = "lblSearchString";
            this.lblSearchString.Size = new Size(360, 23);
            // 
            // ctlPacks
            // 
            this.ctlPacks.Font = new Font("Tahoma", 12F);
            this.ctlPacks.Location = new Point(12, 35);
            this.ctlPacks.Name = "ctlPacks";
            this.ctlPacks.Size = new Size(360, 180);
            this.ctlPacks.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(152, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(107, 35);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Выбрать";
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
            // PackForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(384, 272);
            this.Controls.Add(this.lblSearchString);
            this.Controls.Add(this.ctlPacks);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PackForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Выбор упаковки";
            this.ResumeLayout(false);
        }
    }
}
