/*
 * Supplies two WinForms controls. The first is a grid whose Selectable property maps directly onto
 * the control style flag and which turns that flag off when built. The second is a selecting panel
 * that lays out a description label and a drop-down list beside the inherited picture panel. It
 * exposes the combo box's binding and selection properties and republishes value changes with the
 * panel as the sender. Whenever the combo box gets focus or a selection is committed, focus moves
 * to a spacer panel. As a result, changes come from code such as PreviousValue, NextValue or
 * SetStringValues, not from typing.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
	using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

	public class CashDeskDataGrid : DataGridView
	{

		/// <summary>
		/// Reads and writes the Selectable control style directly, so changing it affects whether
		/// the grid can take focus.
		/// </summary>
		[DefaultValue(false)]
		public bool Selectable
		{
			get {return this.GetStyle(ControlStyles.Selectable);}
			set {this.SetStyle(ControlStyles.Selectable, value);}
		}

		public CashDeskDataGrid()
		{
			Selectable = false;
		}
		#region Code Line(User)

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// CashDeskDataGrid
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}

	public class ComboBoxParamPanel : SelectingPanel
	{
		#region Code Line(User)
		private System.Windows.Forms.Panel panel1;
		protected QuaneRen.MP2003.CashDesk.Globals.Forms.CashComboBox cbValue;
		protected System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel2;

		/// <summary>
		/// Backing delegate for the public SelectedValueChanged event. It stays null until the
		/// first handler subscribes.
		/// </summary>
		private System.EventHandler SelectedValueChangedEvent;

		/// <summary>
		/// The SetChildIndex calls put cbValue at the front of the z-order, so docking lays out the
		/// edge panels and the label first, and the Fill-docked combo box takes the space left
		/// between them.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cbValue = new QuaneRen.MP2003.CashDesk.Globals.Forms.CashComboBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pnlPicture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPicture
			// 
			this.pnlPicture.Location = new System.Drawing.Point(0, 5);
			this.pnlPicture.Size = new System.Drawing.Size(62, 30);
			// 
			// selectPicture
			// 
			this.selectPicture.Size = new System.Drawing.Size(62, 30);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(522, 5);
			this.panel1.TabIndex = 16;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 35);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(522, 5);
			this.panel2.TabIndex = 17;
			// 
			// cbValue
			// 
			this.cbValue.BackColor = System.Drawing.Color.White;
			this.cbValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbValue.Font = new Font("Arial", 15.75f);
			this.cbValue.Location = new System.Drawing.Point(262, 5);
			this.cbValue.Name = "cbValue";
			this.cbValue.Size = new System.Drawing.Size(260, 32);
			this.cbValue.TabIndex = 18;
			this.cbValue.SelectionChangeCommitted += new System.EventHandler(this.cbValue_GotFocus);
			// 
			// lblDescription
			// 
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblDescription.Font = new Font("Arial", 14.25f);
			this.lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDescription.Location = new System.Drawing.Point(62, 5);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(200, 30);
			this.lblDescription.TabIndex = 19;
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(522, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(5, 40);
			this.panel3.TabIndex = 25;
			// 
			// ComboBoxParamPanel
			// 
			this.Controls.Add(this.cbValue);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Name = "ComboBoxParamPanel";
			this.Size = new System.Drawing.Size(527, 40);
			this.Controls.SetChildIndex(this.panel3, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.pnlPicture, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.cbValue, 0);
			this.pnlPicture.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		public ComboBoxParamPanel()
		{
			InitializeComponent();
			// Each combo box value change is forwarded through OnSelectedValueChanged, so
			// subscribers see the panel as the sender.
			cbValue.SelectedValueChanged += new EventHandler(cbValue_SelectedValueChanged);
			cbValue.GotFocus += new EventHandler(cbValue_GotFocus);
		}

	
		/// <summary>
		/// InitializeComponent also attaches this method to SelectionChangeCommitted, so focus
		/// moves to panel1 both on entry and right after the user picks a value.
		/// </summary>
		private void cbValue_GotFocus(object sender, System.EventArgs e)
		{
			panel1.Select();
		}

		public int DescriptionWidth
		{
			get {return lblDescription.Width;}
			set {lblDescription.Width = value;}
		}

		[Localizable(true)]
		public string Description
		{
			get {return lblDescription.Text;}
			set {lblDescription.Text = value;}
		}

		public string DisplayMember
		{
			get{return cbValue.DisplayMember;}
			set {cbValue.DisplayMember = value;}
		}

		public string ValueMember
		{
			get{return cbValue.ValueMember;}
			set {cbValue.ValueMember = value;}
		}

		public object DataSource
		{	
			get{return cbValue.DataSource;}
			set {cbValue.DataSource = value;}
		}

		public object SelectedValue
		{	
			get{return cbValue.SelectedValue;}
			set {cbValue.SelectedValue = value;}
		}

		public int SelectedIndex
		{	
			get{return cbValue.SelectedIndex;}
			set {cbValue.SelectedIndex = value;}
		}

		/// <summary>
		/// Clears the list first, then selects index 0 only if there is at least one string. For an
		/// empty array the combo box is left empty.
		/// </summary>
		public void SetStringValues(string[] strings)
		{
			cbValue.Items.Clear();
			cbValue.Items.AddRange(strings);
			if (strings.Length > 0)
				cbValue.SelectedIndex = 0;
		}

		/// <summary>
		/// Returns null when nothing is selected or when the selected item is not a string, for
		/// example a bound data object.
		/// </summary>
		public string StringValue
		{
			get{return cbValue.SelectedItem as string;}
		}

		/// <summary>
		/// Stops at the first entry. With index 0 or -1 nothing changes.
		/// </summary>
		public void PreviousValue()
		{
			if (cbValue.SelectedIndex > 0)
				cbValue.SelectedIndex--;
		}

		/// <summary>
		/// Stops at the last entry. With three items, index 2 stays at 2, and index -1 moves to 0.
		/// </summary>
		public void NextValue()
		{
			if (cbValue.Items.Count > 0 && cbValue.SelectedIndex < cbValue.Items.Count - 1)
				cbValue.SelectedIndex ++;
		}

		public event EventHandler SelectedValueChanged
		{
			add{SelectedValueChangedEvent += value;}
			remove {SelectedValueChangedEvent -= value;}
		}

	
		/// <summary>
		/// The null check skips raising the event when no handler is attached.
		/// </summary>
		protected virtual void OnSelectedValueChanged()
		{
			if (SelectedValueChangedEvent != null)
			{
				SelectedValueChangedEvent(this, EventArgs.Empty);
			}
		}

		private void cbValue_SelectedValueChanged(object sender, System.EventArgs e)
		{
			OnSelectedValueChanged();
		}
	}

}
