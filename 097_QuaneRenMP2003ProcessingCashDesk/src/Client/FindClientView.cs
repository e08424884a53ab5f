using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    /// <summary>
    /// Поиск клиента: имя набирается на клавиатуре кассы, список клиентов FindClientController
    /// (первые клиенты, затем по имени или по комментарию на процессинговом центре), выбор клиента
    /// </summary>
    public class FindClientView : FindClientView1
    {
        private StringLabel stringLabelName;
        private CashDeskDataGrid cashDeskDataGrid;
        private BindingSource bindingSource;
        private FlatButton flatButtonOk;
        private FlatButton flatButtonComment;
        private FlatButton flatButtonCancel;

        public FindClientView()
        {
            this.stringLabelName = new StringLabel();
            this.stringLabelName.Dock = DockStyle.Top;
            this.stringLabelName.Height = 40;
            this.stringLabelName.BackColor = System.Drawing.Color.White;
            this.stringLabelName.BorderStyle = BorderStyle.FixedSingle;
            this.stringLabelName.Font = new System.Drawing.Font("Arial", 14F);
            this.stringLabelName.MaxLenght = 100;
            this.bindingSource = new BindingSource();
            this.cashDeskDataGrid = new CashDeskDataGrid();
            this.cashDeskDataGrid.Dock = DockStyle.Fill;
            this.cashDeskDataGrid.AutoGenerateColumns = false;
            this.cashDeskDataGrid.AllowUserToAddRows = false;
            this.cashDeskDataGrid.ReadOnly = true;
            this.cashDeskDataGrid.RowHeadersVisible = false;
            this.cashDeskDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.cashDeskDataGrid.Columns.Add(NewColumn("ClientName", "Клиент", 400));
            this.cashDeskDataGrid.Columns.Add(NewColumn("ClientGroupName", "Группа", 250));
            this.cashDeskDataGrid.Columns.Add(NewColumn("Phone", "Телефон", 200));
            this.cashDeskDataGrid.DataSource = this.bindingSource;
            this.cashDeskDataGrid.DoubleClick += delegate { this.SelectElement(); };
            this.flatButtonOk = NewButton("Выбрать", PictureResources.GreenButton, delegate { this.SelectElement(); });
            this.flatButtonComment = NewButton("По комментарию", PictureResources.YellowButton, delegate { this.FindByComment(); });
            this.flatButtonCancel = NewButton("Отмена", PictureResources.RedButton, delegate { Controller.Hide(); });
            this.infoPanel.Controls.AddRange(new Control[] { this.flatButtonOk, this.flatButtonComment, this.flatButtonCancel });
            Panel panelMain = new Panel();
            panelMain.Dock = DockStyle.Fill;
            panelMain.Controls.Add(this.cashDeskDataGrid);
            panelMain.Controls.Add(this.stringLabelName);
            this.Controls.Add(panelMain);
            this.Controls.SetChildIndex(panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.FindClientView_ChildShowed);
            this.ChildHided += delegate { Controller.EndFindClient(); };
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.FindClientView_FastKeyPressed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.FindClientView_KeyBoardMessage);
        }

        private static DataGridViewTextBoxColumn NewColumn(string property, string header, int width)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.DataPropertyName = property;
            column.HeaderText = header;
            column.Width = width;
            return column;
        }

        private FlatButton NewButton(string text, System.Drawing.Image image, MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Text = text;
            button.Image = image;
            button.Dock = DockStyle.Right;
            button.Width = 200;
            button.TabStop = false;
            button.Click += delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Controller.MessageService.ShowAndLogException(ex);
                }
            };
            return button;
        }

        private void ShowClients(QuaneRen.MP2003.Entities.Client[] clients)
        {
            // короткое имя (меньше CashPvg.ClientNameLenthLoad) оставляет прежний список
            if (clients != null)
                this.bindingSource.DataSource = clients;
        }

        private void SelectElement()
        {
            QuaneRen.MP2003.Entities.Client client = this.bindingSource.Current as QuaneRen.MP2003.Entities.Client;
            if (client != null)
                Controller.SetSelectedClient(client);
        }

        private void FindByComment()
        {
            this.bindingSource.DataSource = Controller.FindClientByComment(this.stringLabelName.Text);
        }

        private void FindClientView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(this.flatButtonOk, FastKeys.Enter, false, false, true, true);
            InitFastButton(this.flatButtonCancel, FastKeys.Esc, false, false, true, true);
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            RegisterFastKeys();
            this.stringLabelName.Text = String.Empty;
            try
            {
                this.bindingSource.DataSource = Controller.BeginFindClient();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
                Controller.Hide();
            }
        }

        private void FindClientView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.Esc].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Enter].Key)
            {
                SelectElement();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Down].Key)
            {
                this.bindingSource.MoveNext();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Up].Key)
            {
                this.bindingSource.MovePrevious();
                e.IsCommit = true;
            }
        }

        private void FindClientView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (e.PieceOfMessage)
                this.stringLabelName.AddString(e.Message);
            else
                this.stringLabelName.Text = e.Message;
            try
            {
                ShowClients(Controller.FindClient(this.stringLabelName.Text));
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
    }
}
