using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
	/// <summary>
	/// О программе: название кассового модуля, версия и разработчик; OK закрывает окно.
	/// </summary>
	public class AboutFormView : AboutFormView1
	{
		private Label labelInfo;
		private FlatButton okButton;

		public AboutFormView()
		{
			labelInfo = new Label();
			labelInfo.Location = new System.Drawing.Point(20, 60);
			labelInfo.Size = new System.Drawing.Size(380, 240);
			labelInfo.Text = CultureStrings.PCashDeskName + Environment.NewLine + Environment.NewLine
				+ typeof(AboutFormView).Assembly.GetName().Version + Environment.NewLine
				+ QuaneRen.MP2003.Globals.AppInfo.CaptionTrademark;
			okButton = new FlatButton();
			okButton.Location = new System.Drawing.Point(200, 4);
			okButton.Size = new System.Drawing.Size(200, 32);
			okButton.Click += delegate { Controller.Hide(); };
			Controls.Add(labelInfo);
			infoPanel.Controls.Add(okButton);
			ChildShowed += delegate
			{
				InitFastButton(okButton, FastKeys.AboutOk, false, false, true, true);
				RegisterFastKeys();
			};
			FastKeyPressed += delegate(object sender, FastKeyPressedEventArgs e)
			{
				if (e.Key == Profile.FastKeys[FastKeys.AboutOk].Key)
				{
					Controller.Hide();
					e.IsCommit = true;
				}
			};
		}
	}
}
