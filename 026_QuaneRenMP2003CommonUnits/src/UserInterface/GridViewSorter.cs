/*
 * Sorts a DataGridView's bound List of T in place when a column header is clicked, using a caller
 * comparison that also receives the column index. Each click picks the direction, sorts, refreshes
 * the bindings, restores the current item and updates the header glyphs. Before any click,
 * Comparison compares column 0 in descending order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CommonUnits.UserInterface
{
	/// <summary>
	/// Like Comparison of T, but also given the clicked column's index, so one function can sort by
	/// any column.
	/// </summary>
	public delegate int GridComparison <T> (T x, T y, int columnIndex);

	public class GridViewSorter<T>
		where T : class
	{
		DataGridView grid;
		GridComparison<T> comparison;
		BindingSource bindingSource;
		int columnIndex;
		bool ascending;

		public GridViewSorter(DataGridView grid, GridComparison<T> comparison, BindingSource bindingSource)
		{
			if(grid == null)
				throw new ArgumentNullException("grid");
			if(comparison == null)
				throw new ArgumentNullException("comparison");
			if(bindingSource == null)
				throw new ArgumentNullException("bindingSource");

			this.grid = grid;
			this.comparison = comparison;
			this.bindingSource = bindingSource;

			this.grid.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(grid_ColumnHeaderMouseClick);
		}

		void grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			DataGridViewColumn column = grid.Columns[e.ColumnIndex];

			columnIndex = e.ColumnIndex;
			// A column shown ascending becomes descending; any other column becomes ascending, so
			// the first click on a column sorts it ascending.
			if(column.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
				ascending = false;
			else
				ascending = true;

			T currentItem = bindingSource.Current as T;

			(bindingSource.List as List<T>).Sort(new Comparison<T>(Comparison));

			bindingSource.ResetBindings(false);

			if(currentItem != null)
			{
				// IndexOf finds the item through Equals, so the same record stays selected after
				// the reordering.
				int index = (bindingSource.List as List<T>).IndexOf(currentItem);
				bindingSource.Position = index;
			}

			foreach(DataGridViewColumn other in grid.Columns)
				if(other != column)
					other.HeaderCell.SortGlyphDirection = SortOrder.None;

			if(ascending)
				column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
			else
				column.HeaderCell.SortGlyphDirection = SortOrder.Descending;
		}

		public int Comparison(T x, T y)
		{
			if(ascending)
				return comparison(x, y, columnIndex);
			else
				return comparison(x, y, columnIndex) * -1;
		}
	}
}
