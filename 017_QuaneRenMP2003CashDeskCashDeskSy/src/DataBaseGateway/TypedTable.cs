using System;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Base of the cash desk's typed DataTables: rows of type TRow, counted, indexed and enumerated
	/// as the callers of the typed DataSets use them.
	/// </summary>
	public abstract class TypedTable<TRow> : DataTable, IEnumerable where TRow : DataRow
	{
		protected TypedTable(string tableName) : base(tableName)
		{
		}

		public int Count { get { return Rows.Count; } }

		public TRow this[int index] { get { return (TRow)Rows[index]; } }

		public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }

		protected override Type GetRowType() { return typeof(TRow); }
	}
}
