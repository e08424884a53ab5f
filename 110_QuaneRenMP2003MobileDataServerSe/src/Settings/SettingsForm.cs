using System;
using System.Windows.Forms;
using QuaneRen.Globals.Forms;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.Settings
{
	/// <summary>
	/// Форма настроек: список рассылаемых отчетов и параметры почтового сервера.
	/// </summary>
	internal class SettingsForm : Form
	{
		private SettingsController controller;
		private DataGridView grid = new DataGridView();
		private TextBox serverBox = new TextBox();
		private TextBox portBox = new TextBox();
		private TextBox senderBox = new TextBox();
		private TextBox connectionBox = new TextBox();

		public SettingsForm(SettingsController controller)
		{
			this.controller = controller;
			Text = CultureStrings.ServiceFriendlyName;
			Width = 700;
			Height = 420;

			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			grid.DataSource = new BindingSource(controller.ReportList, null);

			FlowLayoutPanel fields = new FlowLayoutPanel();
			fields.Dock = DockStyle.Top;
			fields.Height = 60;
			AddField(fields, CultureStrings.ServerNotSpecified, serverBox, controller.ServerAddress);
			AddField(fields, CultureStrings.PortNotSpecified, portBox, controller.ServerPort.ToString());
			AddField(fields, CultureStrings.SenderNotSpecified, senderBox, controller.SenderEmail);
			AddField(fields, PluginData.ConnectionString, connectionBox, controller.DBConnectionString);

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.Height = 35;
			AddButton(buttons, "+", delegate { if (controller.AddNewItem()) Rebind(); });
			AddButton(buttons, "...", delegate { if (controller.EditItem(Selected)) Rebind(); });
			AddButton(buttons, "-", delegate { if (controller.DeleteItem(Selected)) Rebind(); });
			AddButton(buttons, "FR", delegate { if (Selected != null) controller.ShowDesigner(Selected.FileName); });
			AddButton(buttons, "DB", delegate { controller.DBConnectionString = connectionBox.Text; controller.SetDBConnection(); connectionBox.Text = controller.DBConnectionString; });
			AddButton(buttons, "OK", OnOk);

			Controls.Add(grid);
			Controls.Add(fields);
			Controls.Add(buttons);
		}

		private TaskFeature Selected
		{
			get { return grid.CurrentRow == null ? null : (TaskFeature)grid.CurrentRow.DataBoundItem; }
		}

		private void Rebind()
		{
			grid.DataSource = new BindingSource(controller.ReportList, null);
		}

		/// <summary>
		/// The controller's setters refuse empty values; the refusal is shown and the form stays open.
		/// </summary>
		private void OnOk(object sender, EventArgs e)
		{
			try
			{
				controller.ServerAddress = serverBox.Text;
				controller.ServerPort = int.Parse(portBox.Text);
				controller.SenderEmail = senderBox.Text;
				controller.DBConnectionString = connectionBox.Text;
				controller.Save();
				DialogResult = DialogResult.OK;
			}
			catch (Exception exp)
			{
				MPMessage.ShowError(exp.Message);
			}
		}

		private static void AddField(Control parent, string caption, TextBox box, string value)
		{
			Label label = new Label();
			label.Text = caption;
			label.AutoSize = true;
			box.Text = value;
			box.Width = 140;
			parent.Controls.Add(label);
			parent.Controls.Add(box);
		}

		private static void AddButton(Control parent, string caption, EventHandler click)
		{
			Button button = new Button();
			button.Text = caption;
			button.Click += click;
			parent.Controls.Add(button);
		}
	}
}
