using System;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.MobileDataServer.Service.Restaurant
{
	/// <summary>
	/// Typed DataSet of the restaurant tables (its .xsd was not kept): halls, tables with the desk
	/// that holds them, and orders. Only the columns RestaurantServiceImpl uses.
	/// </summary>
	internal class RSDataSet : DataSet
	{
		private readonly RSHALLDataTable tableRSHALL = new RSHALLDataTable();
		private readonly RSPLACEDataTable tableRSPLACE = new RSPLACEDataTable();
		private readonly RSORDERDataTable tableRSORDER = new RSORDERDataTable();

		public RSDataSet()
		{
			DataSetName = "RSDataSet";
			Tables.Add(tableRSHALL);
			Tables.Add(tableRSPLACE);
			Tables.Add(tableRSORDER);
		}

		public RSHALLDataTable RSHALL { get { return tableRSHALL; } }
		public RSPLACEDataTable RSPLACE { get { return tableRSPLACE; } }
		public RSORDERDataTable RSORDER { get { return tableRSORDER; } }

		public class RSHALLDataTable : DataTable
		{
			public RSHALLDataTable() : base("RSHALL")
			{
				Columns.Add("RSHALLID", typeof(int));
				Columns.Add("RSHALLBLOCK", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["RSHALLID"] };
			}

			public void AddRSHALLRow(int rsHallId, int rsHallBlock) { Rows.Add(new object[] { rsHallId, rsHallBlock }); }
		}

		public class RSPLACEDataTable : DataTable, IEnumerable
		{
			public RSPLACEDataTable() : base("RSPLACE")
			{
				Columns.Add("RSPLACEID", typeof(int));
				Columns.Add("RSHALLID", typeof(int));
				Columns.Add("RSPLACEBLOCKNUM", typeof(int));
				Columns.Add("RSPLACEBLOCKDATE", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["RSHALLID"], Columns["RSPLACEID"] };
			}

			public int Count { get { return Rows.Count; } }
			public RSPLACERow this[int index] { get { return (RSPLACERow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public RSPLACERow NewRSPLACERow() { return (RSPLACERow)NewRow(); }
			public void AddRSPLACERow(RSPLACERow row) { Rows.Add(row); }
			protected override Type GetRowType() { return typeof(RSPLACERow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RSPLACERow(builder); }
		}

		public class RSPLACERow : DataRow
		{
			internal RSPLACERow(DataRowBuilder builder) : base(builder) { }

			public int RSPLACEID { get { return (int)this["RSPLACEID"]; } set { this["RSPLACEID"] = value; } }
			public int RSHALLID { get { return (int)this["RSHALLID"]; } set { this["RSHALLID"] = value; } }
			public int RSPLACEBLOCKNUM { get { return (int)this["RSPLACEBLOCKNUM"]; } set { this["RSPLACEBLOCKNUM"] = value; } }
			public string RSPLACEBLOCKDATE { get { return (string)this["RSPLACEBLOCKDATE"]; } set { this["RSPLACEBLOCKDATE"] = value; } }
			public bool IsRSPLACEBLOCKNUMNull() { return IsNull("RSPLACEBLOCKNUM"); }
		}

		public class RSORDERDataTable : DataTable, IEnumerable
		{
			public RSORDERDataTable() : base("RSORDER")
			{
				Columns.Add("RSORDERNUM", typeof(int));
				Columns.Add("RSHALLID", typeof(int));
				Columns.Add("RSPLACEID", typeof(int));
				Columns.Add("RSORDERDATA", typeof(byte[]));
				Columns.Add("RSORDERCASHIERID", typeof(int));
				Columns.Add("RSORDERSUM", typeof(decimal));
				Columns.Add("RSORDERDISCOUNT", typeof(decimal));
				Columns.Add("RSORDERGUESTCOUNT", typeof(int));
				Columns.Add("RSORDERSTATUS", typeof(int));
				Columns.Add("RSORDEROPENTIME", typeof(string));
				Columns.Add("RSORDERCHANGETIME", typeof(string));
				PrimaryKey = new DataColumn[] { Columns["RSORDERNUM"] };
			}

			public int Count { get { return Rows.Count; } }
			public RSORDERRow this[int index] { get { return (RSORDERRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }

			public void AddRSORDERRow(int rsOrderNum, int rsHallId, int rsPlaceId, byte[] rsOrderData, int rsOrderCashierId,
				decimal rsOrderSum, decimal rsOrderDiscount, int rsOrderGuestCount, int rsOrderStatus,
				string rsOrderOpenTime, string rsOrderChangeTime)
			{
				Rows.Add(new object[] { rsOrderNum, rsHallId, rsPlaceId, rsOrderData, rsOrderCashierId, rsOrderSum,
					rsOrderDiscount, rsOrderGuestCount, rsOrderStatus, rsOrderOpenTime, rsOrderChangeTime });
			}

			protected override Type GetRowType() { return typeof(RSORDERRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new RSORDERRow(builder); }
		}

		public class RSORDERRow : DataRow
		{
			internal RSORDERRow(DataRowBuilder builder) : base(builder) { }

			public int RSORDERNUM { get { return (int)this["RSORDERNUM"]; } }
			public int RSHALLID { get { return (int)this["RSHALLID"]; } }
			public int RSPLACEID { get { return (int)this["RSPLACEID"]; } }
			public byte[] RSORDERDATA { get { return (byte[])this["RSORDERDATA"]; } }
			public int RSORDERCASHIERID { get { return (int)this["RSORDERCASHIERID"]; } }
			public decimal RSORDERSUM { get { return (decimal)this["RSORDERSUM"]; } }
			public decimal RSORDERDISCOUNT { get { return (decimal)this["RSORDERDISCOUNT"]; } }
			public int RSORDERGUESTCOUNT { get { return (int)this["RSORDERGUESTCOUNT"]; } }
			public int RSORDERSTATUS { get { return (int)this["RSORDERSTATUS"]; } }
			public string RSORDEROPENTIME { get { return (string)this["RSORDEROPENTIME"]; } }
			public string RSORDERCHANGETIME { get { return (string)this["RSORDERCHANGETIME"]; } }
		}
	}
}
