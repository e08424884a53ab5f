using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the cash slots (its .xsd was not kept): a receipt kept in a slot as serialized bytes.
	/// </summary>
	public class CashSlotDataset : DataSet
	{
		private readonly CASHSLOTDataTable tableCASHSLOT = new CASHSLOTDataTable();

		public CashSlotDataset()
		{
			DataSetName = "CashSlotDataset";
			Tables.Add(tableCASHSLOT);
		}

		public CASHSLOTDataTable CASHSLOT { get { return tableCASHSLOT; } }

		public class CASHSLOTDataTable : TypedTable<CASHSLOTRow>
		{
			public CASHSLOTDataTable() : base("CASHSLOT")
			{
				Columns.Add("CASHSLOTID", typeof(int));
				Columns.Add("RECEIPT", typeof(byte[]));
				PrimaryKey = new DataColumn[] { Columns["CASHSLOTID"] };
			}

			public CASHSLOTRow NewCASHSLOTRow() { return (CASHSLOTRow)NewRow(); }
			public CASHSLOTRow AddCASHSLOTRow(int CASHSLOTID, byte[] RECEIPT)
			{
				CASHSLOTRow row = NewCASHSLOTRow();
				row.ItemArray = new object[] { CASHSLOTID, RECEIPT };
				Rows.Add(row);
				return row;
			}
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CASHSLOTRow(builder); }
		}

		public class CASHSLOTRow : DataRow
		{
			internal CASHSLOTRow(DataRowBuilder builder) : base(builder) { }

			public int CASHSLOTID { get { return (int)this["CASHSLOTID"]; } set { this["CASHSLOTID"] = value; } }
			public byte[] RECEIPT { get { return (byte[])this["RECEIPT"]; } set { this["RECEIPT"] = value; } }
		}
	}
}
