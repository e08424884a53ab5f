using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
	/// <summary>
	/// Выход из программы: закрыть смену, закрыть рабочий день, блокировать кассу, перезапуск, выход
	/// (действия ExitFormController), Отмена закрывает окно.
	/// </summary>
	public class ExitFormView : ExitFormView1
	{
		private FlowLayoutPanel panelButtons;
		private MethodInvoker chosenAction;

		public ExitFormView()
		{
			panelButtons = new FlowLayoutPanel();
			panelButtons.FlowDirection = FlowDirection.TopDown;
			panelButtons.Location = new System.Drawing.Point(20, 45);
			panelButtons.Size = new System.Drawing.Size(390, 270);
			AddButton("Закрыть смену", delegate { Controller.EndSession(); });
			AddButton("Закрыть рабочий день", delegate { Controller.EndWorkDay(); });
			AddButton("Блокировать кассу", delegate { Controller.Block(); });
			AddButton("Перезапуск", delegate { Controller.Restart(); });
			AddButton("Выход", delegate { Controller.Exit(); });
			AddButton("Отмена", delegate { });
			Controls.Add(panelButtons);
			Controls.SetChildIndex(panelButtons, 0);
		}

		private void AddButton(string text, MethodInvoker action)
		{
			FlatButton button = new FlatButton();
			button.Text = text;
			button.Size = new System.Drawing.Size(380, 38);
			// the action runs once the dialog is closed (ChildShow), as the controller hides the form first
			button.Click += delegate
			{
				chosenAction = action;
				Controller.Hide();
			};
			panelButtons.Controls.Add(button);
		}

		public override void ChildShow(MPFormInfo info)
		{
			base.ChildShow(info);
			if (chosenAction == null)
				return;
			try
			{
				chosenAction();
			}
			catch (Exception ex)
			{
				Controller.MessageService.ShowAndLogException(ex);
			}
		}
	}
}
