using System;
using System.Windows.Forms;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.Settings
{
	/// <summary>
	/// Форма задачи рассылки: файл отчета, тема, адресаты и расписание текущего элемента контроллера.
	/// </summary>
	internal class ReportFeatureForm : Form
	{
		private SettingsController controller;
		private CheckBox enabledBox = new CheckBox();
		private TextBox fileBox = new TextBox();
		private TextBox subjectBox = new TextBox();
		private TextBox emailBox = new TextBox();
		private ComboBox periodBox = new ComboBox();
		private NumericUpDown dayBox = new NumericUpDown();
		private DateTimePicker timeBox = new DateTimePicker();

		public ReportFeatureForm(SettingsController controller)
		{
			this.controller = controller;
			TaskFeature item = controller.CurrentItem;
			Text = item.FeatureID.ToString();
			Width = 420;
			Height = 320;

			FlowLayoutPanel panel = new FlowLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.FlowDirection = FlowDirection.TopDown;
			enabledBox.Checked = item.Enabled;
			fileBox.Text = item.FileName;
			subjectBox.Text = item.Subject;
			emailBox.Text = item.SendTo;
			foreach (PeriodKind kind in Enum.GetValues(typeof(PeriodKind)))
				periodBox.Items.Add(PluginData.GetPeriodKindDescription(kind));
			periodBox.DropDownStyle = ComboBoxStyle.DropDownList;
			periodBox.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(PeriodKind)), item.PeriodKind);
			dayBox.Minimum = 0;
			dayBox.Maximum = 31;
			dayBox.Value = item.DayNumber;
			timeBox.Format = DateTimePickerFormat.Time;
			timeBox.ShowUpDown = true;
			if (item.SendingTime > timeBox.MinDate)
				timeBox.Value = item.SendingTime;
			foreach (Control control in new Control[] { enabledBox, fileBox, subjectBox, emailBox, periodBox, dayBox, timeBox })
			{
				control.Width = 380;
				panel.Controls.Add(control);
			}

			Button ok = new Button();
			ok.Text = "OK";
			ok.Click += OnOk;
			panel.Controls.Add(ok);
			Controls.Add(panel);
		}

		private void OnOk(object sender, EventArgs e)
		{
			TaskFeature item = controller.CurrentItem;
			item.Enabled = enabledBox.Checked;
			item.FileName = fileBox.Text;
			item.Subject = subjectBox.Text;
			item.EmailList.Clear();
			item.EmailList.AddRange(emailBox.Text.Split(new string[] { PluginData.MailSeparator }, StringSplitOptions.RemoveEmptyEntries));
			item.PeriodKind = (PeriodKind)Enum.GetValues(typeof(PeriodKind)).GetValue(periodBox.SelectedIndex);
			item.DayNumber = (int)dayBox.Value;
			item.SendingTime = timeBox.Value;
			DialogResult = DialogResult.OK;
		}
	}
}
