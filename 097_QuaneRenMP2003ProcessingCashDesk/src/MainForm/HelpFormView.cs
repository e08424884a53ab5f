using System;
using System.Text;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
	/// <summary>
	/// Справка: клавиши, действующие на экране, с которого она открыта (клавиша - описание); OK закрывает окно.
	/// </summary>
	public class HelpFormView : HelpFormView1
	{
		private Label labelKeys;
		private FlatButton okButton;

		public HelpFormView()
		{
			// the keys are read before the dialog registers its own
			StringBuilder text = new StringBuilder();
			foreach (FastKey key in PCashProfile.UniqueInstance.FastKeys.CurrentFastKeys)
				text.AppendFormat("{0} - {1}", key.ShortDescription, key.ExtDescription).AppendLine();
			labelKeys = new Label();
			labelKeys.Location = new System.Drawing.Point(20, 45);
			labelKeys.Size = new System.Drawing.Size(380, 265);
			labelKeys.Text = text.ToString();
			okButton = new FlatButton();
			okButton.Text = "OK";
			okButton.Location = new System.Drawing.Point(300, 4);
			okButton.Size = new System.Drawing.Size(100, 32);
			okButton.Click += delegate { Controller.Hide(); };
			Controls.Add(labelKeys);
			infoPanel.Controls.Add(okButton);
		}
	}
}
