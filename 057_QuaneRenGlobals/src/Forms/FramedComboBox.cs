/*
 * Replaces the native border of a Windows combo box with a flat look. After default painting of
 * each WM_PAINT message, ModifyView draws over the control: a frame in the background colour that
 * hides the native edge, a flat drop-down button, and a black outline. Resize and EnabledChanged
 * invalidate the control so this overdraw is redone.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace QuaneRen.Globals.Forms
{
	/// <summary>
	/// Summary description for FramedComboBox.
	/// </summary>
	public class FramedComboBox : System.Windows.Forms.ComboBox
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Read on every paint. Fixed3D keeps the native drawing untouched, None draws the flat
		/// button without the black outline, and FixedSingle draws both.
		/// </summary>
		private BorderStyle borderStyle = BorderStyle.FixedSingle;

		public FramedComboBox()
		{
			InitializeComponent();
		}

		[
		Description("Indicates whever the control should have a border.")
		]
		public BorderStyle BorderStyle
		{
			get	{ return borderStyle; }
			set	{ borderStyle = value; }
		}

		protected override void DefWndProc(ref Message m)
		{
			// Default painting runs first so the overdraw lands on top of it; drawing before the
			// base call would be painted over.
			base.DefWndProc(ref m);

			// WM_PAINT
			if (m.Msg == 15)
			{
				ModifyView();
			}
		}

		private void ModifyView()
		{
			if (borderStyle == BorderStyle.Fixed3D)
				return;

			Graphics graphics = CreateGraphics();
			Pen pen;
			
			if (Enabled)
				pen = new Pen(BackColor, 2);
			else
				pen = new Pen(SystemColors.Control, 2);

			// The pen is 2 wide and inset by 2, so it covers the native edge. For example, a
			// control 100 wide gets a rectangle from (2,2) that is 96 wide.
			graphics.DrawRectangle(pen, 2, 2, Width - 4, Height - 4);
			
			// The button fills the rightmost 18 pixels over the full height, starting at x = Width
			// - 18.
			Rectangle rectangle = new Rectangle(Width - 18, 0, 18, Height);
			ControlPaint.DrawComboButton(graphics, rectangle, ButtonState.Flat);

			if (borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(graphics, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);

			pen.Dispose();
			graphics.Dispose();
		}

		private void FramedComboBox_Resize(object sender, System.EventArgs e)
		{
			// Invalidate forces a new WM_PAINT, so the overdraw is redone at the new size.
			Invalidate();
		}

		private void FramedComboBox_EnabledChanged(object sender, System.EventArgs e)
		{
			Invalidate();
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
			this.SuspendLayout();
			// 
			// FramedComboBox
			// 
			this.EnabledChanged += new System.EventHandler(this.FramedComboBox_EnabledChanged);
			this.Resize += new System.EventHandler(this.FramedComboBox_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
