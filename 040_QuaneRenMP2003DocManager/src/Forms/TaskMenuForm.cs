/*
 * Modal menu for one task document. Execute looks up the task and enables postpone and finish only
 * when the task is found with an Open sync status, then shows the dialog. Both actions call
 * PostponeTask with a finish flag and close the dialog only if the returned info reports no error.
 * The caller reads SelectedCommand after Execute returns.
 */
using System;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.Globals.Forms;

namespace QuaneRen.MP2003.DocManager.Forms
{
	public partial class TaskMenuForm : Form
	{
		public enum MenuCommand { Cancel, PostponeTask, FinishTask, Exit };

		private MenuCommand selectedCommand;
		private int taskDocID;

		public TaskMenuForm()
		{
			InitializeComponent();
		}

		public MenuCommand SelectedCommand
		{
			get { return selectedCommand; }
		}

		public void Execute(int taskDocID)
		{
			this.taskDocID = taskDocID;

			Documents.Domain.TaskTransLog task = Documents.Domain.TaskTransLog.Find(taskDocID, Program.UserSession);
			if ((task != null) && (task.SyncStatus == Documents.PDTSyncStatus.Open))
			{
				btnFinishTask.Enabled = true;
				btnPostponeTask.Enabled = true;
			}
			else
			{
				btnFinishTask.Enabled = false;
				btnPostponeTask.Enabled = false;
			}

			// Reset on every call, so a reused instance does not report the previous choice.
			selectedCommand = MenuCommand.Cancel;
			FormHelperCommon.CenterForm(this);
			ShowDialog();
		}

		private void btnPostponeTask_Click(object sender, EventArgs e)
		{
			try
			{
				if (!PostponeTask(false))
					return;

				selectedCommand = MenuCommand.PostponeTask;
				Close();
			}
			catch (Exception ex)
			{
				// The dialog stays open and SelectedCommand keeps its last value.
				Log.Write(ex);
				MPMessage.ShowError(ex.Message);
			}
		}

		private void btnFinishTask_Click(object sender, EventArgs e)
		{
			try
			{
				// Only finishing asks for confirmation.
				if (MPMessage.YesNoWarning(CultureStrings.ConfirmFinishTask) != DialogResult.Yes)
					return;

				if (!PostponeTask(true))
					return;

				selectedCommand = MenuCommand.FinishTask;
				Close();
			}
			catch (Exception ex)
			{
				Log.Write(ex);
				MPMessage.ShowError(ex.Message);
			}
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			selectedCommand = MenuCommand.Exit;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			selectedCommand = MenuCommand.Cancel;
			Close();
		}

		private bool PostponeTask(bool finish)
		{
			var info = Enviroment.DataProvider.GetUniqueInstance().PostponeTask(Program.UserSession.CurUser.UserID, taskDocID, Enviroment.AppSettings.GetUniqueInstance().ServerSystemID, finish, Program.UserSession.EnviromentSettings.MachineName);

			InfoForm inf = new InfoForm();
			inf.Execute(info);

			if (inf.IsError)
			{
				MPMessage.ShowError(inf.Message);
				return false;
			}

			return true;
		}

		private void TaskMenuForm_KeyDown(object sender, KeyEventArgs e)
		{
			if ((e.KeyCode == Keys.Enter) || (e.KeyCode == Keys.Escape))
			{
				// Enter and Escape set only DialogResult, so SelectedCommand keeps Cancel from
				// Execute and no task action is taken.
				this.DialogResult = e.KeyCode == Keys.Enter ? DialogResult.OK : DialogResult.Cancel;
				Close();
			}
		}
	}
}
