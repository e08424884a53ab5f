using System;
using System.Data;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Typed DataSet of the article hot keys of a sales area (its .xsd was not kept): the area's key set and
	/// its keys with their packs, as ArticleHotKey reads them.
	/// </summary>
	public class ArticleHotKeyDataSet : DataSet
	{
		private readonly SAREADataTable tableSAREA = new SAREADataTable();
		private readonly ARTHOTKEYSETDataTable tableARTHOTKEYSET = new ARTHOTKEYSETDataTable();
		private readonly ARTHOTKEYDataTable tableARTHOTKEY = new ARTHOTKEYDataTable();

		public ArticleHotKeyDataSet()
		{
			DataSetName = "ArticleHotKeyDataSet";
			Tables.Add(tableSAREA);
			Tables.Add(tableARTHOTKEYSET);
			Tables.Add(tableARTHOTKEY);
		}

		public SAREADataTable SAREA { get { return tableSAREA; } }
		public ARTHOTKEYSETDataTable ARTHOTKEYSET { get { return tableARTHOTKEYSET; } }
		public ARTHOTKEYDataTable ARTHOTKEY { get { return tableARTHOTKEY; } }

		public class SAREADataTable : TypedTable<SAREARow>
		{
			public SAREADataTable() : base("SAREA")
			{
				Columns.Add("SAREAID", typeof(int));
				Columns.Add("ARTHOTKEYSETID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["SAREAID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new SAREARow(builder); }
		}

		public class SAREARow : DataRow
		{
			internal SAREARow(DataRowBuilder builder) : base(builder) { }

			public int SAREAID { get { return (int)this["SAREAID"]; } set { this["SAREAID"] = value; } }
			public int ARTHOTKEYSETID { get { return (int)this["ARTHOTKEYSETID"]; } set { this["ARTHOTKEYSETID"] = value; } }
			public bool IsARTHOTKEYSETIDNull() { return IsNull("ARTHOTKEYSETID"); }
		}

		public class ARTHOTKEYSETDataTable : TypedTable<ARTHOTKEYSETRow>
		{
			public ARTHOTKEYSETDataTable() : base("ARTHOTKEYSET")
			{
				Columns.Add("ARTHOTKEYSETID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTHOTKEYSETID"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTHOTKEYSETRow(builder); }
		}

		public class ARTHOTKEYSETRow : DataRow
		{
			internal ARTHOTKEYSETRow(DataRowBuilder builder) : base(builder) { }

			public int ARTHOTKEYSETID { get { return (int)this["ARTHOTKEYSETID"]; } set { this["ARTHOTKEYSETID"] = value; } }
		}

		public class ARTHOTKEYDataTable : TypedTable<ARTHOTKEYRow>
		{
			public ARTHOTKEYDataTable() : base("ARTHOTKEY")
			{
				Columns.Add("ARTHOTKEYSETID", typeof(int));
				Columns.Add("ARTHOTKEYSTROKE", typeof(string));
				Columns.Add("PACKID", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["ARTHOTKEYSETID"], Columns["ARTHOTKEYSTROKE"] };
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ARTHOTKEYRow(builder); }
		}

		public class ARTHOTKEYRow : DataRow
		{
			internal ARTHOTKEYRow(DataRowBuilder builder) : base(builder) { }

			public int ARTHOTKEYSETID { get { return (int)this["ARTHOTKEYSETID"]; } set { this["ARTHOTKEYSETID"] = value; } }
			public string ARTHOTKEYSTROKE { get { return (string)this["ARTHOTKEYSTROKE"]; } set { this["ARTHOTKEYSTROKE"] = value; } }
			public int PACKID { get { return (int)this["PACKID"]; } set { this["PACKID"] = value; } }
		}
	}
}
