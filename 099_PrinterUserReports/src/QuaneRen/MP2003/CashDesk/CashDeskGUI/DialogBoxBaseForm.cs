// The cash desk's dialog box (the cash desk GUI assembly is not in the sources): a child screen with a
// bottom box panel, written from what ChoicePaymentTypeModalForm uses.
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.CashDeskGUI
{
	/// <summary>
	/// Базовое диалоговое окно.
	/// </summary>
	public class DialogBoxBaseForm : ChildBaseForm
	{
		protected Panel bottomBoxPanel;

		public DialogBoxBaseForm()
		{
			bottomBoxPanel = new Panel();
			bottomBoxPanel.Dock = DockStyle.Bottom;
			bottomBoxPanel.Height = 1;
			bottomBoxPanel.Name = "bottomBoxPanel";
			Controls.Add(bottomBoxPanel);
		}
	}
}
