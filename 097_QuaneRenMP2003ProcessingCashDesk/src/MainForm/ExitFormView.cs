using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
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
			AddButton(FastKeys.EndSession, delegate { Controller.EndSession(); });
			AddButton(FastKeys.EndWorkDay, delegate { Controller.EndWorkDay(); });
			AddButton(FastKeys.BlockCashDesk, delegate { Controller.Block(); });
			AddButton(FastKeys.RestartCashDesk, delegate { Controller.Restart(); });
			AddButton(FastKeys.ExitCashDesk, delegate { Controller.Exit(); });
			AddButton(FastKeys.EscapeMainExitMenu, delegate { });
			Controls.Add(panelButtons);
			Controls.SetChildIndex(panelButtons, 0);
			ChildShowed += delegate { RegisterFastKeys(); };
		}

		// the button's caption is its key's text (InitFastButton); the key does what a click does
		private void AddButton(FastKeys fastKey, MethodInvoker action)
		{
			FlatButton button = new FlatButton();
			button.Size = new System.Drawing.Size(380, 38);
			// the action runs once the dialog is closed (ChildShow), as the controller hides the form first
			MethodInvoker choose = delegate
			{
				chosenAction = action;
				Controller.Hide();
			};
			button.Click += delegate { choose(); };
			ChildShowed += delegate { InitFastButton(button, fastKey, false, false, true, true); };
			FastKeyPressed += delegate(object sender, FastKeyPressedEventArgs e)
			{
				if (!e.IsCommit && e.Key == Profile.FastKeys[fastKey].Key)
				{
					choose();
					e.IsCommit = true;
				}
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
