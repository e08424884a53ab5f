/*
 * Custom DataGrid text columns that change what a cell shows and how it is painted. The three
 * display columns read their row from the CurrencyManager's list, which is either a DataView or a
 * BindingSource wrapping one. RelationViewColumn shows a field of the parent row, NameViewColumn
 * maps an integer cell to a display value taken from a list of NamesHolder pairs, and MoneyColumn
 * formats numbers through Money. All of them inherit ColoredTextBoxColumn. Its Paint raises
 * NeedBackground so that subscribers can choose each row's back brush and ask for a strike-through
 * line.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.Globals.Units;

namespace QuaneRen.Globals.DataGridStyles
{
	/// <summary>
	/// Pairs a key with the value shown for it, and NameViewColumn searches a list of these pairs.
	/// </summary>
	public class NamesHolder
	{
		private object displayMember;
		private object valueMember;

		public object DisplayMember
		{
			get { return displayMember; }
		}
		public object ValueMember
		{
			get { return valueMember; }
		}


		public NamesHolder(object valueMember, object displayMember)
		{
			this.displayMember = displayMember;
			this.valueMember = valueMember;
		}

	}

	/// <summary>
	/// Shows, in each row, the named field of the parent row reached through the named
	/// DataRelation.
	/// </summary>
	public class RelationViewColumn:ColoredTextBoxColumn
	{
		private string relation;
		private string fieldName;

		public RelationViewColumn(string relation, string fieldName)
		{
			this.relation = relation;
			this.fieldName = fieldName;
		}

		/// <summary>
		/// A row with no parent row gives an empty string instead of a value.
		/// </summary>
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			DataView dataView = null;
			if (source.List is BindingSource)
			{
				dataView = (DataView)((BindingSource)source.List).List;
			}
			else
			{
				dataView = (DataView)source.List;
			}
			DataRow parentRow = dataView[rowNum].Row.GetParentRow(relation);
			if(parentRow == null)
			{
				return "";
			}
			return parentRow[fieldName];
		}


	}

	/// <summary>
	/// Maps a cell value to a display value through an ArrayList that must hold only NamesHolder
	/// items.
	/// </summary>
	public class NameViewColumn:ColoredTextBoxColumn
	{
		private ArrayList names;

		public NameViewColumn(ArrayList names)
		{
			this.names = names;
		}
		
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			DataView dataView = null;
			if (source.List is BindingSource)
			{
				dataView = (DataView)((BindingSource)source.List).List;
			}
			else
			{
				dataView = (DataView)source.List;
			}
				
			// A DBNull cell shows as an empty string, and any other value is converted to Int32
			// before the lookup.
			if(dataView[rowNum].Row[this.MappingName] is System.DBNull)
			{
				return "";
			}
			return GetValue(Convert.ToInt32(dataView[rowNum].Row[this.MappingName]));
		}

		/// <summary>
		/// Searches the pairs in order and returns the first match, so with (1,"Open") and
		/// (1,"New") a key of 1 gives "Open"; when nothing matches, the result is an empty string.
		/// </summary>
		private object GetValue(int key)
		{
			foreach(NamesHolder holder in names)
			{
				if(Convert.ToInt32(holder.ValueMember) == key)
				{
					return  holder.DisplayMember;
				}
			}
			return "";
		}
	}



	/// <summary>
	/// Formats Decimal and int cells through Money and shows any other type, DBNull included, as an
	/// empty string; source.List is cast directly to DataView here.
	/// </summary>
	public class MoneyColumn:ColoredTextBoxColumn
	{
		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			DataView dataView = (DataView)source.List;
			if(dataView[rowNum].Row[this.MappingName] is Decimal)
			{
				return new Money((Decimal)dataView[rowNum].Row[this.MappingName]).ToString();
			}
			else if(dataView[rowNum].Row[this.MappingName] is int)
			{
				return new Money((int)dataView[rowNum].Row[this.MappingName]).ToString();
			}
			else
			{
				return "";
			}
		}

	}

	/// <summary>
	/// Replaces the base behaviour of hiding the editor on every visibility change with hiding it
	/// only when it gets focus in a read-only column.
	/// </summary>
	public class ColoredTextBoxColumnEx:ColoredTextBoxColumn
	{
		public ColoredTextBoxColumnEx()
		{
			this.TextBox.GotFocus += new EventHandler(TextBox_GotFocus);
		}

		protected virtual void TextBox_GotFocus(object sender, EventArgs e)
		{
			if(this.ReadOnly)
			{
				HideEditBox();
			}
		}

		/// <summary>
		/// Overridden as empty so that the base constructor's VisibleChanged subscription does
		/// nothing for this class.
		/// </summary>
		protected override void TextBox_VisibleChanged(object sender, EventArgs e)
		{
			
		}

	}

	/// <summary>
	/// Base column whose cells take their background from NeedBackground subscribers and can be
	/// struck through.
	/// </summary>
	public class ColoredTextBoxColumn : DataGridTextBoxColumn
	{
		protected Brush brush = new SolidBrush(Color.White);
		protected Pen pen = new Pen(Brushes.Black, 2);
		protected bool showSelect = false;


		/// <summary>
		/// Starts with the grid's default back brush, and handlers may replace Brush or set
		/// StrikeOut for the row being painted.
		/// </summary>
		public class NeedBackgroundEventArgs:EventArgs
		{
			private int rowNum;
			private Brush brush;
			private bool strikeOut;
			
			public int RowNum
			{
				get{return rowNum;}
			}

			public NeedBackgroundEventArgs(int rowNum, Brush brush)
			{
				this.rowNum = rowNum;	
				this.brush = brush;
			}

			public Brush Brush
			{
				get{return brush;}
				set{brush=value;}
			}
			public bool StrikeOut
			{
				get{return strikeOut;}
				set{strikeOut=value;}
			}
			
		}
		public delegate void NeedBackgroundEventHandler (object sender, NeedBackgroundEventArgs e);
		public event NeedBackgroundEventHandler NeedBackground;


		public ColoredTextBoxColumn()
		{
			this.TextBox.VisibleChanged += new EventHandler(TextBox_VisibleChanged);
		}

		/// <summary>
		/// Hides the edit box whenever the text box's visibility changes, which keeps the column
		/// from showing an editor.
		/// </summary>
		protected virtual void TextBox_VisibleChanged(object sender, EventArgs e)
		{
			HideEditBox();
		}

		public bool ShowSelect
		{
		  get{return showSelect;}
		  set{showSelect = value;}
		}

		protected override void Paint(Graphics g, 
			Rectangle bounds, 
			CurrencyManager source, int rowNum, 
			Brush backBrush,  
			Brush foreBrush, bool alignToRight)
		{
			Brush tempBackBrush = null;
			NeedBackgroundEventArgs eventArgs = new NeedBackgroundEventArgs(rowNum, backBrush);
			if(NeedBackground != null)
			{
				NeedBackground(this, eventArgs);
			}

			// When ShowSelect is on, the current row uses a fixed colour that overrides any brush
			// from a handler, and the brush field then keeps its previous value.
			if(ShowSelect && source.Position == rowNum)
			{
				tempBackBrush = new SolidBrush(Color.FromArgb(176,148,228));
			}
			else
			{
				tempBackBrush = eventArgs.Brush;
				brush = eventArgs.Brush;
			}

			base.Paint(g, bounds, source, rowNum, tempBackBrush, foreBrush, alignToRight);

			if(eventArgs.StrikeOut)
			{
				// The line runs across the middle of the cell, for example at Y = 40 + 17/2 = 48
				// with integer division.
				g.DrawLine(pen, bounds.Left, bounds.Y+bounds.Size.Height/2, 
					bounds.Right, bounds.Y+bounds.Size.Height/2);
			}
		}

	}
}
