using System.ComponentModel;
using System.Windows.Forms;
namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Комбо-бокс в котором есть отличительное свойство Selectable.
	/// </summary>
	public class CashComboBox : ComboBox
	{

		[DefaultValue(false)]
		public bool Selectable
		{
			get { return GetStyle( ControlStyles.Selectable ); }
			set { SetStyle( ControlStyles.Selectable, value ); }
		}

		public CashComboBox()
		{
			// Must be set here: DefaultValue(false) only guides the designer and never changes the
			// control style at run time.
			Selectable = false; // без установки всё равно не срабатывает
		}

	}
}
