/*
 * Shows one Parameter as a docked row with a description label and one editor: an int text box, a
 * string text box or a drop-down, chosen by the parameter's type when Parameter is assigned. The
 * editors' event handlers check edits against the parameter's MinValue and MaxValue. Accepted
 * values are written back and announced through ParameterChanged. Rejections go out through
 * ErrorInfo and usually restore the stored value. Both constructors run InitializeComponent before
 * Init, because Init places the controls that InitializeComponent creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.Globals.Forms
{
	/// <summary>
	///  Класс, производный от control, и предназначенный для согласованного  
	///  управления параметротм, отбражения его на экране, и управления дисплеем.
	/// </summary>
	public class ParamPanel : System.Windows.Forms.Panel
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label descriptionLabel;
		/// <summary>
		/// Kept so the getter can report the style last pushed to all three editors.
		/// </summary>
		private System.Windows.Forms.BorderStyle contlolBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		private System.Windows.Forms.TextBox intTextBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox stringTextBox;
		private FramedComboBox comboBox;
		private System.ComponentModel.Container components;

		private bool isReadonly;
		/// <summary>
		/// Starts at 110, matching the designer width of each editor, so the getter is right before
		/// the setter is used.
		/// </summary>
		private int inputLeght =110;
		private Parameter parameter;


		/// <summary>
		///   Таблвоом состояния (Readonly-Enabled)
		/// </summary>
		public bool IsReadonly
		{
			set 
			{
				isReadonly = value;
				UpdateReadonlyState();
			}
			get		{	return isReadonly;		}
		}


		/// <summary>
		///   Длинна поля ввода
		/// </summary>
		public int InputLeght
		{
			set 
			{
				inputLeght = value;
				intTextBox.Width = value;
				stringTextBox.Width = value;
				comboBox.Width = value;
			}
			get		{	return inputLeght; }
		}


		public ParamPanel(IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);

			InitializeComponent();
			Init();
		}

		public ParamPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			Init();
		}


		/// <summary>
		///   Parameter, на основе которого будет создана панель.
		/// </summary>
		public Parameter Parameter
		{
			// Only the editor matching the parameter type is left visible. The drop-down's items
			// are cleared first, so assigning a second enum parameter replaces the earlier
			// list.
			set
			{
				// Stored before any editor text is set, because setting intTextBox.Text or
				// stringTextBox.Text fires their TextChanged handlers, which read this field and
				// can write the same value back and raise ParameterChanged.
				parameter = value;
				intTextBox.Visible = false;
				stringTextBox.Visible = false;
				comboBox.Visible = false;
				comboBox.Items.Clear();
					
				descriptionLabel.Text = parameter.Description;
				
				switch(parameter.Type)
				{
					case  Parameter.ParametrType.Int:
					{
						intTextBox.Visible = true;
						intTextBox.Text = parameter.IntValue.ToString();
						// A PasswordChar of (char)0 turns masking off, so only secure parameters
						// are shown as asterisks.
						intTextBox.PasswordChar = parameter.IsSecure?'*':(char)0;
						break;
					}
					case  Parameter.ParametrType.IntEnum:
					{
						comboBox.Visible = true;
						// Each value is added in list order, and the one equal to IntValue becomes
						// the selection.
						foreach(int p in parameter.IntEnumValues)
						{
							object o = p;
							comboBox.Items.Add(o);
							if((int)o == parameter.IntValue)
								comboBox.SelectedItem = o;
						}
						break;  
					}
					case  Parameter.ParametrType.String:
					{
						stringTextBox.Visible = true;
						stringTextBox.Text = parameter.StringValue;
						stringTextBox.PasswordChar = parameter.IsSecure?'*':(char)0;
						break;
					}
					case  Parameter.ParametrType.StringEnum:
					{
						comboBox.Visible = true;
						comboBox.Items.AddRange(parameter.StringEnumValues);
						comboBox.SelectedItem = parameter.StringValue;
						break;
					}
				}
			}

			get	{ return parameter;	}
		}
		
		/// <summary>
		///  Задает тип рамки для всех внутренних контролов позволяя объединить все панели в 
		///  одной форме единообразными рамками
		/// </summary>
		public BorderStyle ContlolBorderStyle
		{
			set 
			{
				contlolBorderStyle = value; 
				intTextBox.BorderStyle = value;
				stringTextBox.BorderStyle = value;
				comboBox.BorderStyle = value; 
			}
			get		{	return contlolBorderStyle;		}
		}

		private void Init()
		{
			Dock = System.Windows.Forms.DockStyle.Top;
			// The height of 32 fits the 5-pixel panel1 plus the 22-pixel panel2.
			Size = new System.Drawing.Size(Size.Width,32);

			panel2.Controls.Add(intTextBox);
			panel2.Controls.Add(stringTextBox);
			panel2.Controls.Add(comboBox);
			panel2.Controls.Add(descriptionLabel);

			// Both panels dock to the top, so the order in which they are added decides which sits
			// above the other.
			Controls.Add(panel2);
			Controls.Add(panel1);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.intTextBox = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.stringTextBox = new System.Windows.Forms.TextBox();
			this.comboBox = new QuaneRen.Globals.Forms.FramedComboBox();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(59, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 5);
			this.panel1.TabIndex = 0;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionLabel.Location = new System.Drawing.Point(17, 79);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(100, 23);
			this.descriptionLabel.TabIndex = 0;
			this.descriptionLabel.Text = "label1";
			this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// intTextBox
			// 
			this.intTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.intTextBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.intTextBox.Location = new System.Drawing.Point(305, 99);
			this.intTextBox.Name = "intTextBox";
			this.intTextBox.Size = new System.Drawing.Size(110, 20);
			this.intTextBox.TabIndex = 0;
			this.intTextBox.Text = "textBox1";
			this.intTextBox.Visible = false;
			this.intTextBox.Leave += new System.EventHandler(this.intTextBox_Leave);
			this.intTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.intTextBox_KeyPress);
			this.intTextBox.TextChanged += new System.EventHandler(this.intTextBox_TextChanged);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(70, 96);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(200, 22);
			this.panel2.TabIndex = 0;
			// 
			// stringTextBox
			// 
			this.stringTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.stringTextBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.stringTextBox.Location = new System.Drawing.Point(302, 48);
			this.stringTextBox.Name = "stringTextBox";
			this.stringTextBox.Size = new System.Drawing.Size(110, 20);
			this.stringTextBox.TabIndex = 0;
			this.stringTextBox.Text = "textBox1";
			this.stringTextBox.Visible = false;
			this.stringTextBox.Leave += new System.EventHandler(this.stringTextBox_Leave);
			this.stringTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.stringTextBox_KeyPress);
			this.stringTextBox.TextChanged += new System.EventHandler(this.stringTextBox_TextChanged);
			// 
			// comboBox
			// 
			this.comboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox.Location = new System.Drawing.Point(409, 99);
			this.comboBox.Name = "comboBox";
			this.comboBox.Size = new System.Drawing.Size(110, 21);
			this.comboBox.TabIndex = 0;
			this.comboBox.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
			// 
			// ParamPanel
			// 
			this.ResumeLayout(false);

		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Only digits, backspace and '-' get through. Text that does not arrive by key press is
		/// caught later by the parse in intTextBox_TextChanged.
		/// </summary>
		private void intTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// if (it's a number) OR (it's a Backspace chak) OR (it's a '-') then allow
			// and OR the others chars
			if( 
					(e.KeyChar>='0' && e.KeyChar<='9')
					||e.KeyChar == (char)0x08
					||e.KeyChar == '-'
					)
			{
				e.Handled = false;
			}
			else
			{
				e.Handled = true;
			}
		}

		private void intTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = 0;
				// Partial input is not committed until it has as many characters as MinValue. With
				// MinValue 100 and MaxValue 999, "1" and "10" wait and "100" commits. When the
				// range spans zero, the sign is not counted: with MinValue -50 and MaxValue 200
				// the length is 2, so "5" waits and "50" commits.
				int minLenght = parameter.MinValue.ToString().Length;
				
				if (parameter.MinValue<0 && parameter.MaxValue>0)
				{
					minLenght = parameter.MinValue.ToString().Length-1;
				}

				// A lone "-" is skipped because int.Parse would fail on it.
				if (intTextBox.Text.Length >= minLenght && intTextBox.Text != "-")
				{
					val = int.Parse(intTextBox.Text);
					// Out-of-range values are left uncommitted without an error, and the parameter
					// keeps its old value.
					if (val<parameter.MinValue || val>parameter.MaxValue)
						return;

					parameter.IntValue = val;
					OnParameterChanged();
				}
			}
			catch (ParameterException ex)
			{
				ShowError(ex.Message);
				// Resetting Text runs this handler again with the stored value.
				intTextBox.Text = parameter.IntValue.ToString();
			}
			catch (Exception)
			{
				// Catches other failures, such as the parse exceptions raised by "--" or a number
				// too large for int.
				ShowError(CultureStrings.CurruptValue);
				intTextBox.Text = parameter.IntValue.ToString();
			}
		}

		private void stringTextBox_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// For string parameters, MinValue and MaxValue act as length limits. With MaxValue
				// 8, a ninth character brings an error and the stored text is restored.
				if (stringTextBox.Text.Length > parameter.MaxValue)
				{
					ShowError(CultureStrings.CurruptValue);
					stringTextBox.Text = parameter.StringValue;
				}
				else if (stringTextBox.Text.Length >= parameter.MinValue)
				{
					parameter.StringValue = stringTextBox.Text;
					OnParameterChanged();
					
				}
			}
			catch (ParameterException ex)
			{
				ShowError(ex.Message);
				stringTextBox.Text = parameter.StringValue;
			}
		}

		private void stringTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// When one more character would pass MaxValue, all text is selected, so the typed key
			// replaces it instead of lengthening it. Backspace is excluded.
			if (stringTextBox.Text.Length + 1 > parameter.MaxValue && e.KeyChar != (char)0x08)
				stringTextBox.Select(0, stringTextBox.TextLength);

			e.Handled = false;
		}

		private void comboBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			try
			{
				if (parameter.Type == Parameter.ParametrType.IntEnum)
				{
					// The casts rely on the items being the ints or strings that the Parameter
					// setter added for this type.
					parameter.IntValue = (int)comboBox.SelectedItem;
					OnParameterChanged();
				}
				else if (parameter.Type == Parameter.ParametrType.StringEnum)
				{
					parameter.StringValue = (string)comboBox.SelectedItem;
					OnParameterChanged();
				}
			}
			catch (ParameterException ex)
			{
				ShowError(ex.Message);
			}
		}
		#endregion

		#region Event Declaration 

		/// <summary>
		///  Delegate for event
		/// </summary>
		public delegate 
			void ParameterChangedEventHandler(object sender, System.EventArgs e);

		/// <summary>
		///  Issues when parameter has been successfully changed. 
		/// </summary>
		public event ParameterChangedEventHandler ParameterChanged;

		
		/// <summary>
		///  Raise event.
		/// </summary>
		protected virtual void OnParameterChanged()
		{
			// Raised only when there are subscribers.
			if (ParameterChanged != null)
				ParameterChanged(this, EventArgs.Empty);
		}

		 

		/// <summary>
		///  Issues when error has occured.
		/// </summary>
		public event ErrorInfoEventHandler ErrorInfo;
		
		/// <summary>
		///  Raise event.
		/// </summary>
		protected virtual void OnErrorInfo(string msg)
		{
			if (ErrorInfo != null)
				ErrorInfo(this, new ErrorInfoEventArgs(msg));
		}

		private void ShowError(string msg)
		{
			OnErrorInfo(msg);
		}
		#endregion

		private void stringTextBox_Leave(object sender, System.EventArgs e)
		{
			// Checked on leaving the box as well, so text shorter than MinValue, which TextChanged
			// never commits, brings an error and takes focus back.
			int val = stringTextBox.Text.Length;
			if (val>parameter.MaxValue || val<parameter.MinValue)
			{
				ShowError(CultureStrings.CurruptValue);
				stringTextBox.Focus();
			}
		}

		private void intTextBox_Leave(object sender, System.EventArgs e)
		{
			try
			{
				// Parsed only to check the text; the value is not used.
				int val = int.Parse(intTextBox.Text);
			}
			catch (ParameterException ex)
			{
				ShowError(ex.Message);
				intTextBox.Focus();
			}
			catch (Exception)
			{
				ShowError(CultureStrings.CurruptValue);
				intTextBox.Focus();
			}
		}

		private void UpdateReadonlyState()
		{
			// The drop-down is disabled rather than made read-only, because ComboBox has no
			// ReadOnly property.
			intTextBox.ReadOnly		= isReadonly;
			stringTextBox.ReadOnly	= isReadonly;
			comboBox.Enabled		= !isReadonly;
		}

	}
}
