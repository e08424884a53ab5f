using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Ручной ввод штрих-кода или кода товара
    /// </summary>
    public class SearchArtForm : Form
    {
        public SearchArtForm()
        {
            InitializeComponent();
        }

        public DialogResult Execute()
        {
            ctlSearchString.Text = "";
            ctlBarcode.Checked = true;
            return ShowDialog();
        }

        public string SearchString
        {
            get { return ctlSearchString.Text.Trim(); }
        }

        public SearchType SearchType
        {
            get { return ctlBarcode.Checked ? SearchType.Barcode : SearchType.Code; }
        }

        private TextBox ctlSearchString;
        private RadioButton ctlBarcode;
        private RadioButton ctlCode;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.ctlSearchString = new TextBox();
            this.ctlBarcode = new RadioButton();
            this.ctlCode = new RadioButton();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // ctlSearchString
            // 
            this.ctlSearchString.Font = new Font("Microsoft Sans Serif", 18F);
            this.ctlSearchString.Location = new Point(12, 12);
            this.ctlSearchString.Name = "ctlSearchString";
            this.ctlSearchString.Size = new Size(310, 35);
            this.ctlSearchString.TabIndex = 0;
            // 
            // ctlBarcode
            // 
            this.ctlBarcode.Location = new Point(12, 55);
            this.ctlBarcode.Name = "ctlBarcode";
            this.ctlBarcode.Size = new Size(150, 24);
            this.ctlBarcode.TabIndex = 1;
            this.ctlBarcode.Text = "Штрих-код";
            // 
            // ctlCode
            // 
            this.ctlCode.Location = new Point(172, 55);
            this.ctlCode.Name = "ctlCode";
            this.ctlCode.Size = new Size(150, 24);
            this.ctlCode.TabIndex = 2;
            this.ctlCode.Text = "Код товара";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(102, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(107, 35);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Найти";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(215, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(107, 35);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Отмена";
            // 
            // SearchArtForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(334, 137);
            this.Controls.Add(this.ctlSearchString);
            this.Controls.Add(this.ctlBarcode);
            this.Controls.Add(this.ctlCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchArtForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Поиск товара";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
