/*
 * A flat, Popup-style button that keeps a mouse state and, while that state is Normal, paints two
 * borders in its own background colour over the base rendering. The mouse overrides set the state
 * and call Invalidate so that OnPaint redraws with it, and a change of visibility resets the state
 * to Normal. The constructor turns off tab stop and selectability and switches on double-buffered
 * user painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Кнопка
	// </summary>
	public class FlatButton : Button
	{
		// <summary>
		// Видимость кнопки
		// </summary>
		public new bool Visible
		{
			get { return visible; }
			// The flag is stored separately, so the getter returns the last requested value even
			// when base.Visible reads false because a parent is hidden.
			set { base.Visible = visible = value; }
		}

		// <summary>
		// Признак видимости
		// </summary>
		private bool visible = true;

		protected State state = State.Normal;

		public FlatButton()
			: base()
		{
			// Инициализация компонента
			FlatStyle = FlatStyle.Popup;
			Cursor = Cursors.Hand;
			TabStop = false;
			Selectable = false;
			EnableDoubleBuffering();
			// Связывание события
			VisibleChanged += new EventHandler(FlatButton_VisibleChanged);
		}

		void FlatButton_VisibleChanged(object sender, EventArgs e)
		{
			// Resets the state so a button hidden while hovered or pressed gets its normal borders
			// back when shown again.
			state = State.Normal;
		}

		#region Переопределнные методы

		protected override void OnMouseEnter(EventArgs e)
		{
			// Mышь пересекла границу компонента
			state = State.MouseOver;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Mышь покинула границы компoнента
			state = State.Normal;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Нажата кнopка мыши над компонентоп
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return;
			state = State.MouseDown;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Отпущена клавиша мыши 
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				state = State.Normal;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Событие приходит для перерисовки компонента
			base.OnPaint(e);
			// Кнопка стандартная - дорисовываем двойную границу
			if (state == State.Normal)
			{
				// Two one-pixel frames, the outer edge and the ring inside it; a 100x40 button
				// gets (0,0,100,40) and (1,1,98,38).
				DrawFlatBorder(e.Graphics, new Rectangle(0, 0, Size.Width, Size.Height), BackColor);
				DrawFlatBorder(e.Graphics, new Rectangle(1, 1, Size.Width - 2, Size.Height - 2), BackColor);
			}
		}

		#endregion

		private void DrawFlatBorder(Graphics g, Rectangle r, Color c)
		{
			// Border
			ControlPaint.DrawBorder(g, r, c, ButtonBorderStyle.Solid);
			r.Inflate(-1, -1);
		}

		private void InitializeComponent()
		{
		}

		protected override bool ShowFocusCues
		{
			get
			{
				return false;
			}
		}

		[DefaultValue(false)]
		public bool Selectable
		{
			// Backed directly by the control style, so the getter reports what the constructor set
			// (false) until changed.
			get { return GetStyle(ControlStyles.Selectable); }
			set { SetStyle(ControlStyles.Selectable, value); }
		}

		protected void EnableDoubleBuffering()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			UpdateStyles();
		}

		protected enum State
		{
			Normal = 1,
			MouseOver = 2,
			MouseDown = 3,
			Disable = 4,
			Default = 5
		}
	}
}
