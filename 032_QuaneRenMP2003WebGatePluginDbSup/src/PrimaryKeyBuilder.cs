using System;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
	/// <summary>
	/// This class helps to construct primary keys during the construction of them from
	/// the datarows
	/// </summary>
	public class PrimaryKeyBuilder
	{
		string tableName;
		Dictionary<string, string> keyFields = new Dictionary<string, string>();

		public PrimaryKeyBuilder(string eTableName)
		{
			tableName = eTableName;
		}

		/// <summary>
		/// Indexer setups a primary key
		/// </summary>
		/// <param name="fieldName">The name of the field.</param>
		/// <returns>The value of the field</returns>
		public string this[string fieldName]
		{
			// Reading an unset field name throws KeyNotFoundException rather than returning null.
			get { return keyFields[fieldName]; }
			set
			{
				// Setting an existing field overwrites it, so repeating a field name keeps only
				// the last value instead of throwing.
				if (keyFields.ContainsKey(fieldName))
					keyFields[fieldName] = value;
				else
					keyFields.Add(fieldName, value);
			}

		}
		/// <summary>
		/// Gets the primary key.
		/// </summary>
		public PrimaryKey PrimaryKey
		{
			get
			{
				// An empty key is refused, because a key with no fields could not identify any
				// row.
				if (keyFields.Keys.Count == 0)
					throw new InvalidOperationException("Primary Key should have at list one field!");
				// The live dictionary is handed to the PrimaryKey constructor; whether it is
				// copied depends on PrimaryKey, so later setter calls on this builder may matter.
				return new PrimaryKey(tableName, keyFields);
			}



		}


	}

	/// <summary>
	/// This class creates primary keys from the data rows
	/// 
	/// </summary>
	public class DataRowPrimaryKeyBuilder
	{
		string tableName;
		string[] primaryFieldsNames;

		public DataRowPrimaryKeyBuilder(string eTableName, params string[] ePrimaryFieldsNames)
		{

			if (eTableName == null)
				throw new ArgumentNullException("eTableName");
			// Only the exact empty string is rejected; whitespace-only names pass.
			if (eTableName == String.Empty)
				throw new ArgumentException("TableName parameter can not be the emty string!");
			if (ePrimaryFieldsNames == null)
				throw new ArgumentNullException("primaryFieldsNames");
			if (ePrimaryFieldsNames.Length == 0)
				throw new ArgumentException("At list one primary key field name is needed!");
			tableName = eTableName;
			primaryFieldsNames = ePrimaryFieldsNames;

		}

		/// <summary>
		/// Values are taken in the order the field names were given, each converted with ToString;
		/// a DBNull value becomes an empty string and a missing column throws from the DataRow
		/// indexer.
		/// </summary>
		public PrimaryKey CreatePrimaryKey(DataRow dataRow)
		{
			PrimaryKeyBuilder builder = new PrimaryKeyBuilder(tableName);
			foreach (string fieldName in primaryFieldsNames)
				builder[fieldName] = dataRow[fieldName].ToString();
			return builder.PrimaryKey;

		}
	}
}
