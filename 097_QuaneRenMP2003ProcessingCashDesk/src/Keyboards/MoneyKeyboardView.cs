using System;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
	/// <summary>
	///   Форма отображает виртуальную клавиатуру для ввода денежных сумм.
	/// </summary>
	public partial class MoneyKeyboardView : MoneyKeyboardView1
	{
		public MoneyKeyboardView()
		{
			InitializeComponent();
		}

		private void Init()
		{
			// Инициализация специальных функциональных клавиш.
			InitFastButton(FastKeys.Num10, false);
			InitFastButton(FastKeys.Num11, false);
			// Регистрация заказанных функциональных клавиш.
			RegisterFastKeys();
			// Инициализация суммы.
			if (Controller.Summa != null)
			{
				// When the controller supplies no amount, the label keeps whatever value it
				// already holds.
				Summa = Controller.Summa.Value;
			}
			// Инициализация флага для вывода в сообщений на экран покупателя.
			isSendMessage = Controller.IsSendMessage;
			// Reset on every show, so a confirmation from an earlier showing of this form is not
			// reported as IsOk now.
			isOk = false;
		}

		#region Общие свойства формы

		/// <summary>
		///   Сумма, которая вводится на клавиатуре.
		/// </summary>
		public Money Summa
		{
			get { return summaLabel.MoneyValue; }
			set { summaLabel.MoneyValue = value; }
		}
		
		/// <summary>
		///   Был ли осуществлен ввод суммы с клавиатуры 
		///   или форма была закрыта по кнопке Отмена.
		/// </summary>
		public bool IsOk
		{
			get { return isOk; }
		}

		public bool IsSendMessage
		{
			get { return isSendMessage; }
			set { isSendMessage = value; }
		}
		#endregion

		#region Поля класса

		// Была ли нажата кнопка OK.
		private bool isOk;
		// Отсылать ли специальные сообщения на дисплей покупателя.
		private bool isSendMessage;

		#endregion

		#region Методы-помощники

		private void FormOk()
		{
			// Set before Hide so the flag is already true by the time the form is hidden.
			isOk = true;
			((GuiController<IMoneyKeyboardPresenter>)Controller).Hide();
			if (IsSendMessage)
			{
				// Sent only after a confirmation, never on cancel, formatted with "F".
				deviceManager.VirtualKeyboardInput(summaLabel.MoneyValue.ToString("F"));
			}
		}

		private void FormCancel()
		{
			isOk = false;
			((GuiController<IMoneyKeyboardPresenter>)Controller).Hide();
		}

		#endregion

		#region Обработчики событий

		private void QuantityKeyboardForm_ChildShowed(object sender, EventArgs e)
		{
			Init();
		}

		private void MoneyKeyboardView_SummaMessage(object sender, StringMessageEventArgs e)
		{
			// A whole message replaces the label text; a piece is only appended to the current
			// input.
			if (!e.PieceOfMessage)
			{
				summaLabel.Text = e.Message;
			}
			else
			{
				summaLabel.AddString(e.Message);
			}
		}

		/// <summary>
		///   Обработчик нажатий специальных функциональных
		///   клавиш.
		/// </summary>
		/// <param name="sender">
		///   Объект-источник.
		/// </param>
		/// <param name="e">
		///   Аргументы обработчика.
		/// </param>
		private void QuantityKeyboardForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
		{
			// Num10 confirms and Num11 cancels, matching the keys set up in Init; any other key is
			// left uncommitted.
			if (e.Key == Profile.FastKeys[FastKeys.Num10].Key)
			{
				FormOk();
				e.IsCommit = true;
			}
			else if (e.Key == Profile.FastKeys[FastKeys.Num11].Key)
			{
				FormCancel();
				e.IsCommit = true;
			}
		}

		#endregion

		#region Обработчики событий формы

		private void flatButton9_MouseDown(object sender, MouseEventArgs e)
		{
			// Shared by all digit buttons and the decimal point; the control's Tag holds the
			// character to append.
			Control control = sender as Control;
			if (control == null)
			{
				return;
			}
			if (control.Tag is String)
			{
				summaLabel.AddString((String)control.Tag);
			}
		}

		private void label2_MouseDown(object sender, MouseEventArgs e)
		{
			summaLabel.MoneyValue = new Money(0);
		}

		private void label3_MouseDown(object sender, MouseEventArgs e)
		{
			FormOk();
		}

		private void label4_MouseDown(object sender, MouseEventArgs e)
		{
			FormCancel();
		}

		private void label1_MouseDown(object sender, MouseEventArgs e)
		{
			// Sends the backspace character so the label drops the last entered character.
			summaLabel.AddString("\x008");
		}
		#endregion
	}
}
