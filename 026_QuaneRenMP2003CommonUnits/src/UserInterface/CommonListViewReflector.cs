using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CommonUnits.UserInterface
{
	/// <summary>
	/// Shows a collection of items in a ListView, one ListViewItem per item; subclasses say how an
	/// item looks in ReflectItem.
	/// </summary>
	public abstract class CommonListViewReflector<T>
		where T : class
	{
		ListView listView;
		ICollection<T> items;

		protected CommonListViewReflector(ListView listView, ICollection<T> items)
		{
			if (listView == null)
				throw new ArgumentNullException("listView");
			if (items == null)
				throw new ArgumentNullException("items");

			this.listView = listView;
			this.items = items;
		}

		/// <summary>
		/// Refills the list view from the items; each ListViewItem keeps its item in Tag.
		/// </summary>
		public void Reflect()
		{
			listView.BeginUpdate();
			try
			{
				listView.Items.Clear();
				foreach (T item in items)
				{
					ListViewItem listViewItem = ReflectItem(item);
					listViewItem.Tag = item;
					listView.Items.Add(listViewItem);
				}
			}
			finally
			{
				listView.EndUpdate();
			}
		}

		protected abstract ListViewItem ReflectItem(T item);
	}
}
