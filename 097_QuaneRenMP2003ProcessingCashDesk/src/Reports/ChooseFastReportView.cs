using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    /// <summary>
    /// Выбор отчета FastReport из папки отчетов кассы (ChooseFastReportController.Reports),
    /// выбранный показывается через ChooseFastReportController.ShowReport
    /// </summary>
    public class ChooseFastReportView : ChooseFastReportView1
    {
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private ListBox listBoxReports;

        public ChooseFastReportView()
        {
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.listBoxReports = new ListBox();

            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Text = "OK";
            this.flatButtonOk.Width = 150;
            this.flatButtonOk.Dock = DockStyle.Right;
            this.flatButtonOk.Click += delegate { this.ShowSelectedReport(); };
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Text = "Отмена";
            this.flatButtonCancel.Width = 150;
            this.flatButtonCancel.Dock = DockStyle.Right;
            this.flatButtonCancel.Click += delegate { this.Controller.Hide(); };
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);

            this.listBoxReports.Dock = DockStyle.Fill;
            this.listBoxReports.DisplayMember = "Name";
            this.listBoxReports.Font = new System.Drawing.Font("Arial", 14F);
            this.listBoxReports.DoubleClick += delegate { this.ShowSelectedReport(); };
            this.Controls.Add(this.listBoxReports);
            this.Controls.SetChildIndex(this.listBoxReports, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.ChooseFastReportView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.ChooseFastReportView_FastKeyPressed);
        }

        private void ShowSelectedReport()
        {
            FastReportInfo report = this.listBoxReports.SelectedItem as FastReportInfo;
            if (report == null) return;
            try
            {
                this.Controller.ShowReport(report);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void ChooseFastReportView_ChildShowed(object sender, EventArgs e)
        {
            this.InitFastButton(this.flatButtonOk, FastKeys.F10, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.F11, false, false, true, true);
            this.RegisterFastKeys();

            this.listBoxReports.Items.Clear();
            this.listBoxReports.Items.AddRange(this.Controller.Reports);
            if (this.listBoxReports.Items.Count > 0)
                this.listBoxReports.SelectedIndex = 0;
        }

        private void ChooseFastReportView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.F10].Key)
            {
                this.ShowSelectedReport();
                e.IsCommit = true;
            }
        }
    }
}
