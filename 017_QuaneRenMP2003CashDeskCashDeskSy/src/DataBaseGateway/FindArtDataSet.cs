using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the article search (its .xsd was not kept): the sales area whose price level the
	/// search and the remote hot keys use.
	/// </summary>
	public class FindArtDataSet : DataSet
	{
		private readonly SAREADataTable tableSAREA = new SAREADataTable();

		public FindArtDataSet()
		{
			DataSetName = "FindArtDataSet";
			Tables.Add(tableSAREA);
		}

		public SAREADataTable SAREA { get { return tableSAREA; } }

		public class SAREADataTable : TypedTable<SAREARow>
		{
			public SAREADataTable() : base("SAREA")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("PRCLEVELID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREARow(builder); }
		}

		public class SAREARow : DataRow
		{
			internal SAREARow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int PRCLEVELID { get { return (int)this["PRCLEVELID"]; } set { this["PRCLEVELID"] = value; } }
		}
	}
}
