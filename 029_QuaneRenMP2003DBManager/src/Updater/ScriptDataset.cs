using System;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.DBManager.Updater
{
	/// <summary>
	/// Typed DataSet of the database script file (its .xsd was not kept): update steps per engine,
	/// version and system, schema scripts in run order, and the exchange mask. Texts are stored encrypted.
	/// </summary>
	public class ScriptDataset : DataSet
	{
		private readonly DBScriptsDataTable tableDBScripts = new DBScriptsDataTable();
		private readonly DBSchemaScriptDataTable tableDBSchemaScript = new DBSchemaScriptDataTable();
		private readonly MaskDataTable tableMask = new MaskDataTable();

		public ScriptDataset()
		{
			DataSetName = "ScriptDataset";
			Tables.Add(tableDBScripts);
			Tables.Add(tableDBSchemaScript);
			Tables.Add(tableMask);
		}

		public DBScriptsDataTable DBScripts { get { return tableDBScripts; } }
		public DBSchemaScriptDataTable DBSchemaScript { get { return tableDBSchemaScript; } }
		public MaskDataTable Mask { get { return tableMask; } }

		public class DBScriptsDataTable : DataTable, IEnumerable
		{
			public DBScriptsDataTable() : base("DBScripts")
			{
				Columns.Add("dbType", typeof(string));
				Columns.Add("dbVersion", typeof(string));
				Columns.Add("systemType", typeof(string));
				Columns.Add("Script", typeof(string));
				Columns.Add("scriptType", typeof(string));
			}

			public int Count { get { return Rows.Count; } }
			public DBScriptsRow this[int index] { get { return (DBScriptsRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public DBScriptsRow NewDBScriptsRow() { return (DBScriptsRow)NewRow(); }
			public void AddDBScriptsRow(DBScriptsRow row) { Rows.Add(row); }
			public void RemoveDBScriptsRow(DBScriptsRow row) { Rows.Remove(row); }
			protected override Type GetRowType() { return typeof(DBScriptsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DBScriptsRow(builder); }
		}

		public class DBScriptsRow : DataRow
		{
			internal DBScriptsRow(DataRowBuilder builder) : base(builder) { }

			public string dbType { get { return (string)this["dbType"]; } set { this["dbType"] = value; } }
			public string dbVersion { get { return (string)this["dbVersion"]; } set { this["dbVersion"] = value; } }
			public string systemType { get { return (string)this["systemType"]; } set { this["systemType"] = value; } }
			public string Script { get { return (string)this["Script"]; } set { this["Script"] = value; } }
			public string scriptType { get { return (string)this["scriptType"]; } set { this["scriptType"] = value; } }
		}

		public class DBSchemaScriptDataTable : DataTable, IEnumerable
		{
			public DBSchemaScriptDataTable() : base("DBSchemaScript")
			{
				Columns.Add("dbType", typeof(string));
				Columns.Add("scriptOrder", typeof(int));
				Columns.Add("systemType", typeof(string));
				Columns.Add("script", typeof(string));
			}

			public int Count { get { return Rows.Count; } }
			public DBSchemaScriptRow this[int index] { get { return (DBSchemaScriptRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public DBSchemaScriptRow NewDBSchemaScriptRow() { return (DBSchemaScriptRow)NewRow(); }
			public void AddDBSchemaScriptRow(DBSchemaScriptRow row) { Rows.Add(row); }
			public void RemoveDBSchemaScriptRow(DBSchemaScriptRow row) { Rows.Remove(row); }
			protected override Type GetRowType() { return typeof(DBSchemaScriptRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DBSchemaScriptRow(builder); }
		}

		public class DBSchemaScriptRow : DataRow
		{
			internal DBSchemaScriptRow(DataRowBuilder builder) : base(builder) { }

			public string dbType { get { return (string)this["dbType"]; } set { this["dbType"] = value; } }
			public int scriptOrder { get { return (int)this["scriptOrder"]; } set { this["scriptOrder"] = value; } }
			public string systemType { get { return (string)this["systemType"]; } set { this["systemType"] = value; } }
			public string script { get { return (string)this["script"]; } set { this["script"] = value; } }
		}

		public class MaskDataTable : DataTable, IEnumerable
		{
			public MaskDataTable() : base("Mask")
			{
				Columns.Add("maskType", typeof(string));
				Columns.Add("maskData", typeof(string));
			}

			public int Count { get { return Rows.Count; } }
			public MaskRow this[int index] { get { return (MaskRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public MaskRow NewMaskRow() { return (MaskRow)NewRow(); }
			protected override Type GetRowType() { return typeof(MaskRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new MaskRow(builder); }
		}

		public class MaskRow : DataRow
		{
			internal MaskRow(DataRowBuilder builder) : base(builder) { }

			public string maskType { get { return (string)this["maskType"]; } set { this["maskType"] = value; } }
			public string maskData { get { return (string)this["maskData"]; } set { this["maskData"] = value; } }
		}
	}
}
