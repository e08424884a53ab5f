using System;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.Mask
{
	/// <summary>
	/// Typed DataSet of the exchange mask (its .xsd was not kept): front-office directories and fields,
	/// back-office directories and fields, and the links between them. Only the columns MaskParser uses.
	/// </summary>
	public class MaskDataset : DataSet
	{
		private readonly FrontDirsDataTable tableFrontDirs = new FrontDirsDataTable();
		private readonly FrontFieldsDataTable tableFrontFields = new FrontFieldsDataTable();
		private readonly BackDirsDataTable tableBackDirs = new BackDirsDataTable();
		private readonly BackFieldsDataTable tableBackFields = new BackFieldsDataTable();

		public MaskDataset()
		{
			DataSetName = "MaskDataset";
			Tables.Add(tableFrontDirs);
			Tables.Add(tableFrontFields);
			Tables.Add(tableBackDirs);
			Tables.Add(tableBackFields);
			Relations.Add(new DataRelation("FrontDirs_FrontFields", tableFrontDirs.Columns["FrontDirName"], tableFrontFields.Columns["FrontDirName"], false));
			Relations.Add(new DataRelation("BackDirs_BackFields", tableBackDirs.Columns["BackDirName"], tableBackFields.Columns["BackDirName"], false));
			Relations.Add(new DataRelation("BackFields_FrontFields", tableBackFields.Columns["BackFieldId"], tableFrontFields.Columns["BackFieldId"], false));
			Relations.Add(new DataRelation("FrontFields_BackFields", tableFrontFields.Columns["FrontFieldId"], tableBackFields.Columns["FrontFieldId"], false));
			Relations.Add(new DataRelation("BackDirs_FrontDirs", tableBackDirs.Columns["BackDirName"], tableFrontDirs.Columns["BackDirName"], false));
			Relations.Add(new DataRelation("FrontDirs_BackDirs", tableFrontDirs.Columns["FrontDirName"], tableBackDirs.Columns["FrontDirName"], false));
		}

		public FrontDirsDataTable FrontDirs { get { return tableFrontDirs; } }
		public FrontFieldsDataTable FrontFields { get { return tableFrontFields; } }
		public BackDirsDataTable BackDirs { get { return tableBackDirs; } }
		public BackFieldsDataTable BackFields { get { return tableBackFields; } }

		public class FrontDirsDataTable : DataTable, IEnumerable
		{
			public FrontDirsDataTable() : base("FrontDirs")
			{
				Columns.Add("FrontDirName", typeof(string));
				Columns.Add("BackDirName", typeof(string));
				Columns.Add("Description", typeof(string));
				Columns.Add("Sales", typeof(bool));
				Columns.Add("Fixed", typeof(bool));
				Columns.Add("FixedValues", typeof(byte[]));
				PrimaryKey = new DataColumn[] { Columns["FrontDirName"] };
			}

			public int Count { get { return Rows.Count; } }
			public FrontDirsRow this[int index] { get { return (FrontDirsRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public FrontDirsRow NewFrontDirsRow() { return (FrontDirsRow)NewRow(); }
			public void AddFrontDirsRow(FrontDirsRow row) { Rows.Add(row); }
			public void RemoveFrontDirsRow(FrontDirsRow row) { Rows.Remove(row); }
			public FrontDirsRow FindByFrontDirName(string frontDirName) { return (FrontDirsRow)Rows.Find(new object[] { frontDirName }); }
			protected override Type GetRowType() { return typeof(FrontDirsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FrontDirsRow(builder); }
		}

		public class FrontDirsRow : DataRow
		{
			internal FrontDirsRow(DataRowBuilder builder) : base(builder) { }

			public string FrontDirName { get { return (string)this["FrontDirName"]; } set { this["FrontDirName"] = value; } }
			public string BackDirName { get { return (string)this["BackDirName"]; } set { this["BackDirName"] = value; } }
			public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
			public bool Sales { get { return (bool)this["Sales"]; } set { this["Sales"] = value; } }
			public bool Fixed { get { return (bool)this["Fixed"]; } set { this["Fixed"] = value; } }
			public byte[] FixedValues { get { return (byte[])this["FixedValues"]; } set { this["FixedValues"] = value; } }
			public bool IsBackDirNameNull() { return IsNull("BackDirName"); }
			public void SetBackDirNameNull() { this["BackDirName"] = DBNull.Value; }
			public bool IsDescriptionNull() { return IsNull("Description"); }
			public void SetDescriptionNull() { this["Description"] = DBNull.Value; }
			public bool IsSalesNull() { return IsNull("Sales"); }
			public void SetSalesNull() { this["Sales"] = DBNull.Value; }
			public bool IsFixedNull() { return IsNull("Fixed"); }
			public bool IsFixedValuesNull() { return IsNull("FixedValues"); }
			public void SetFixedValuesNull() { this["FixedValues"] = DBNull.Value; }
			public FrontFieldsRow[] GetFrontFieldsRows() { return (FrontFieldsRow[])GetChildRows(Table.DataSet.Relations["FrontDirs_FrontFields"]); }
			public BackDirsRow BackDirsRow { get { return (BackDirsRow)GetParentRow(Table.DataSet.Relations["BackDirs_FrontDirs"]); } }
		}

		public class FrontFieldsDataTable : DataTable, IEnumerable
		{
			public FrontFieldsDataTable() : base("FrontFields")
			{
				DataColumn colFrontFieldId = Columns.Add("FrontFieldId", typeof(int));
				colFrontFieldId.AutoIncrement = true;
				colFrontFieldId.AutoIncrementSeed = -1;
				colFrontFieldId.AutoIncrementStep = -1;
				Columns.Add("FrontDirName", typeof(string));
				Columns.Add("FieldName", typeof(string));
				Columns.Add("FieldType", typeof(int));
				Columns.Add("Description", typeof(string));
				Columns.Add("Default", typeof(string));
				Columns.Add("UseDefault", typeof(bool));
				Columns.Add("Nullable", typeof(bool));
				Columns.Add("PrimaryKey", typeof(bool));
				Columns.Add("Unique", typeof(bool));
				Columns.Add("BackFieldId", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["FrontFieldId"] };
			}

			public int Count { get { return Rows.Count; } }
			public FrontFieldsRow this[int index] { get { return (FrontFieldsRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public FrontFieldsRow NewFrontFieldsRow() { return (FrontFieldsRow)NewRow(); }
			public void AddFrontFieldsRow(FrontFieldsRow row) { Rows.Add(row); }
			public void RemoveFrontFieldsRow(FrontFieldsRow row) { Rows.Remove(row); }
			protected override Type GetRowType() { return typeof(FrontFieldsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new FrontFieldsRow(builder); }
		}

		public class FrontFieldsRow : DataRow
		{
			internal FrontFieldsRow(DataRowBuilder builder) : base(builder) { }

			public int FrontFieldId { get { return (int)this["FrontFieldId"]; } set { this["FrontFieldId"] = value; } }
			public string FrontDirName { get { return (string)this["FrontDirName"]; } set { this["FrontDirName"] = value; } }
			public string FieldName { get { return (string)this["FieldName"]; } set { this["FieldName"] = value; } }
			public int FieldType { get { return (int)this["FieldType"]; } set { this["FieldType"] = value; } }
			public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
			public string Default { get { return (string)this["Default"]; } set { this["Default"] = value; } }
			public bool UseDefault { get { return (bool)this["UseDefault"]; } set { this["UseDefault"] = value; } }
			public bool Nullable { get { return (bool)this["Nullable"]; } set { this["Nullable"] = value; } }
			public bool PrimaryKey { get { return (bool)this["PrimaryKey"]; } set { this["PrimaryKey"] = value; } }
			public bool Unique { get { return (bool)this["Unique"]; } set { this["Unique"] = value; } }
			public int BackFieldId { get { return (int)this["BackFieldId"]; } set { this["BackFieldId"] = value; } }
			public bool IsFrontDirNameNull() { return IsNull("FrontDirName"); }
			public void SetFrontDirNameNull() { this["FrontDirName"] = DBNull.Value; }
			public bool IsFieldNameNull() { return IsNull("FieldName"); }
			public void SetFieldNameNull() { this["FieldName"] = DBNull.Value; }
			public bool IsFieldTypeNull() { return IsNull("FieldType"); }
			public void SetFieldTypeNull() { this["FieldType"] = DBNull.Value; }
			public bool IsDescriptionNull() { return IsNull("Description"); }
			public void SetDescriptionNull() { this["Description"] = DBNull.Value; }
			public bool IsDefaultNull() { return IsNull("Default"); }
			public void SetDefaultNull() { this["Default"] = DBNull.Value; }
			public bool IsUseDefaultNull() { return IsNull("UseDefault"); }
			public void SetUseDefaultNull() { this["UseDefault"] = DBNull.Value; }
			public bool IsNullableNull() { return IsNull("Nullable"); }
			public void SetNullableNull() { this["Nullable"] = DBNull.Value; }
			public bool IsPrimaryKeyNull() { return IsNull("PrimaryKey"); }
			public void SetPrimaryKeyNull() { this["PrimaryKey"] = DBNull.Value; }
			public bool IsUniqueNull() { return IsNull("Unique"); }
			public bool IsBackFieldIdNull() { return IsNull("BackFieldId"); }
			public void SetBackFieldIdNull() { this["BackFieldId"] = DBNull.Value; }
			public FrontDirsRow FrontDirsRow { get { return (FrontDirsRow)GetParentRow(Table.DataSet.Relations["FrontDirs_FrontFields"]); } }
			public BackFieldsRow BackFieldsRow { get { return (BackFieldsRow)GetParentRow(Table.DataSet.Relations["BackFields_FrontFields"]); } }
			public BackFieldsRow[] GetBackFieldsRows() { return (BackFieldsRow[])GetChildRows(Table.DataSet.Relations["FrontFields_BackFields"]); }
		}

		public class BackDirsDataTable : DataTable, IEnumerable
		{
			public BackDirsDataTable() : base("BackDirs")
			{
				Columns.Add("BackDirName", typeof(string));
				Columns.Add("FrontDirName", typeof(string));
				Columns.Add("Description", typeof(string));
				Columns.Add("CodePage", typeof(int));
				Columns.Add("Sales", typeof(bool));
				PrimaryKey = new DataColumn[] { Columns["BackDirName"] };
			}

			public int Count { get { return Rows.Count; } }
			public BackDirsRow this[int index] { get { return (BackDirsRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public BackDirsRow NewBackDirsRow() { return (BackDirsRow)NewRow(); }
			public void AddBackDirsRow(BackDirsRow row) { Rows.Add(row); }
			public BackDirsRow FindByBackDirName(string backDirName) { return (BackDirsRow)Rows.Find(new object[] { backDirName }); }
			protected override Type GetRowType() { return typeof(BackDirsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BackDirsRow(builder); }
		}

		public class BackDirsRow : DataRow
		{
			internal BackDirsRow(DataRowBuilder builder) : base(builder) { }

			public string BackDirName { get { return (string)this["BackDirName"]; } set { this["BackDirName"] = value; } }
			public string FrontDirName { get { return (string)this["FrontDirName"]; } set { this["FrontDirName"] = value; } }
			public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
			public int CodePage { get { return (int)this["CodePage"]; } set { this["CodePage"] = value; } }
			public bool Sales { get { return (bool)this["Sales"]; } set { this["Sales"] = value; } }
			public bool IsFrontDirNameNull() { return IsNull("FrontDirName"); }
			public void SetFrontDirNameNull() { this["FrontDirName"] = DBNull.Value; }
			public bool IsDescriptionNull() { return IsNull("Description"); }
			public void SetDescriptionNull() { this["Description"] = DBNull.Value; }
			public bool IsSalesNull() { return IsNull("Sales"); }
			public void SetSalesNull() { this["Sales"] = DBNull.Value; }
			public BackFieldsRow[] GetBackFieldsRows() { return (BackFieldsRow[])GetChildRows(Table.DataSet.Relations["BackDirs_BackFields"]); }
			public FrontDirsRow FrontDirsRow { get { return (FrontDirsRow)GetParentRow(Table.DataSet.Relations["FrontDirs_BackDirs"]); } }
		}

		public class BackFieldsDataTable : DataTable, IEnumerable
		{
			public BackFieldsDataTable() : base("BackFields")
			{
				DataColumn colBackFieldId = Columns.Add("BackFieldId", typeof(int));
				colBackFieldId.AutoIncrement = true;
				colBackFieldId.AutoIncrementSeed = -1;
				colBackFieldId.AutoIncrementStep = -1;
				Columns.Add("BackDirName", typeof(string));
				Columns.Add("FieldName", typeof(string));
				Columns.Add("FieldType", typeof(int));
				Columns.Add("Description", typeof(string));
				Columns.Add("Mask", typeof(string));
				Columns.Add("Default", typeof(string));
				Columns.Add("UseDefault", typeof(bool));
				Columns.Add("Nullable", typeof(bool));
				Columns.Add("PrimaryKey", typeof(bool));
				Columns.Add("FrontFieldId", typeof(int));
				PrimaryKey = new DataColumn[] { Columns["BackFieldId"] };
			}

			public int Count { get { return Rows.Count; } }
			public BackFieldsRow this[int index] { get { return (BackFieldsRow)Rows[index]; } }
			public IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
			public BackFieldsRow NewBackFieldsRow() { return (BackFieldsRow)NewRow(); }
			public void AddBackFieldsRow(BackFieldsRow row) { Rows.Add(row); }
			public BackFieldsRow FindByBackFieldId(int backFieldId) { return (BackFieldsRow)Rows.Find(new object[] { backFieldId }); }
			protected override Type GetRowType() { return typeof(BackFieldsRow); }
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new BackFieldsRow(builder); }
		}

		public class BackFieldsRow : DataRow
		{
			internal BackFieldsRow(DataRowBuilder builder) : base(builder) { }

			public int BackFieldId { get { return (int)this["BackFieldId"]; } set { this["BackFieldId"] = value; } }
			public string BackDirName { get { return (string)this["BackDirName"]; } set { this["BackDirName"] = value; } }
			public string FieldName { get { return (string)this["FieldName"]; } set { this["FieldName"] = value; } }
			public int FieldType { get { return (int)this["FieldType"]; } set { this["FieldType"] = value; } }
			public string Description { get { return (string)this["Description"]; } set { this["Description"] = value; } }
			public string Mask { get { return (string)this["Mask"]; } set { this["Mask"] = value; } }
			public string Default { get { return (string)this["Default"]; } set { this["Default"] = value; } }
			public bool UseDefault { get { return (bool)this["UseDefault"]; } set { this["UseDefault"] = value; } }
			public bool Nullable { get { return (bool)this["Nullable"]; } set { this["Nullable"] = value; } }
			public bool PrimaryKey { get { return (bool)this["PrimaryKey"]; } set { this["PrimaryKey"] = value; } }
			public int FrontFieldId { get { return (int)this["FrontFieldId"]; } set { this["FrontFieldId"] = value; } }
			public bool IsBackDirNameNull() { return IsNull("BackDirName"); }
			public void SetBackDirNameNull() { this["BackDirName"] = DBNull.Value; }
			public bool IsFieldNameNull() { return IsNull("FieldName"); }
			public void SetFieldNameNull() { this["FieldName"] = DBNull.Value; }
			public bool IsFieldTypeNull() { return IsNull("FieldType"); }
			public void SetFieldTypeNull() { this["FieldType"] = DBNull.Value; }
			public bool IsDescriptionNull() { return IsNull("Description"); }
			public void SetDescriptionNull() { this["Description"] = DBNull.Value; }
			public bool IsDefaultNull() { return IsNull("Default"); }
			public void SetDefaultNull() { this["Default"] = DBNull.Value; }
			public bool IsUseDefaultNull() { return IsNull("UseDefault"); }
			public void SetUseDefaultNull() { this["UseDefault"] = DBNull.Value; }
			public bool IsNullableNull() { return IsNull("Nullable"); }
			public void SetNullableNull() { this["Nullable"] = DBNull.Value; }
			public bool IsPrimaryKeyNull() { return IsNull("PrimaryKey"); }
			public void SetPrimaryKeyNull() { this["PrimaryKey"] = DBNull.Value; }
			public bool IsFrontFieldIdNull() { return IsNull("FrontFieldId"); }
			public void SetFrontFieldIdNull() { this["FrontFieldId"] = DBNull.Value; }
			public BackDirsRow BackDirsRow { get { return (BackDirsRow)GetParentRow(Table.DataSet.Relations["BackDirs_BackFields"]); } }
			public FrontFieldsRow[] GetFrontFieldsRows() { return (FrontFieldsRow[])GetChildRows(Table.DataSet.Relations["BackFields_FrontFields"]); }
			public FrontFieldsRow FrontFieldsRow { get { return (FrontFieldsRow)GetParentRow(Table.DataSet.Relations["FrontFields_BackFields"]); } }
		}
	}
}
