using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Documents.Domain;

namespace QuaneRen.MP2003.DocManager.Forms
{
    /// <summary>
    /// Просмотр собранных товаров документа
    /// </summary>
    public class GoodItemsForm : Form
    {
        public GoodItemsForm()
        {
            InitializeComponent();
            ctlGoodItems.AutoGenerateColumns = false;
            AddColumn("ArtCode", "Код");
            AddColumn("ArtName", "Товар");
            AddColumn("Barcode", "Штрих-код");
            AddColumn("PackName", "Упаковка");
            AddColumn("PackQuantity", "Количество");
        }

        public void Execute(GoodDocument document)
        {
            SortableBindingList<GoodItem> goodsBiList = new SortableBindingList<GoodItem>();
            foreach (GoodItem item in document.DocumentItems)
                goodsBiList.Add(item);
            ctlGoodItems.DataSource = goodsBiList;
            ShowDialog();
        }

        private void AddColumn(string propertyName, string headerText)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = propertyName;
            column.HeaderText = headerText;
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            column.SortMode = DataGridViewColumnSortMode.Automatic;
            ctlGoodItems.Columns.Add(column);
        }

        private DataGridView ctlGoodItems;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.ctlGoodItems = new DataGridView();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.ctlGoodItems)).BeginInit();
            this.SuspendLayout();
            // 
            // ctlGoodItems
            // 
            this.ctlGoodItems.AllowUserToAddRows = false;
            this.ctlGoodItems.AllowUserToDeleteRows = false;
            this.ctlGoodItems.Location = new Point(7, 7);
            this.ctlGoodItems.Name = "ctlGoodItems";
            this.ctlGoodItems.ReadOnly = true;
            this.ctlGoodItems.RowHeadersVisible = false;
            this.ctlGoodItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ctlGoodItems.Size = new Size(542, 316);
            this.ctlGoodItems.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(434, 333);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(115, 35);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Закрыть";
            // 
            // GoodItemsForm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(556, 377);
            this.Controls.Add(this.ctlGoodItems);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "GoodItemsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Просмотр фактуры";
            ((System.ComponentModel.ISupportInitialize)(this.ctlGoodItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
