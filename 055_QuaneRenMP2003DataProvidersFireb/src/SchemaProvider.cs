using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders.FirebirdDataProvider
{
	/// <summary>
	/// Reads indexes, foreign keys and the primary key name of a table from the Firebird system
	/// tables (rdb$indices, rdb$index_segments, rdb$relation_constraints, rdb$ref_constraints).
	/// </summary>
	internal sealed class SchemaProvider : ISchemaProvider
	{
		private IMPDataBase dataBase;

		internal SchemaProvider(IMPDataBase dataBase)
		{
			this.dataBase = dataBase;
		}

		#region ISchemaProvider Members

		/// <summary>
		/// All indexes of the table except the one of its primary key.
		/// </summary>
		public IndexInfo[] LoadIndexInfo(string tableName)
		{
			DataTable table = Select("select i.rdb$index_name, i.rdb$unique_flag from rdb$indices i " +
				"where i.rdb$relation_name={0}p and not exists (select 1 from rdb$relation_constraints c " +
				"where c.rdb$index_name=i.rdb$index_name and c.rdb$constraint_type='PRIMARY KEY')", tableName);

			List<IndexInfo> indexInfoList = new List<IndexInfo>();
			foreach (DataRow dr in table.Rows)
			{
				string name = Convert.ToString(dr[0]).Trim();
				bool isUnique = !(dr[1] is DBNull) && Convert.ToInt32(dr[1]) == 1;
				indexInfoList.Add(new IndexInfo(tableName, name, isUnique, LoadIndexColumns(name)));
			}
			return indexInfoList.ToArray();
		}

		public IndexInfo[] LoadIndexInfo(string tableName, bool isUnique)
		{
			List<IndexInfo> indexInfoList = new List<IndexInfo>();
			foreach (IndexInfo ii in LoadIndexInfo(tableName))
			{
				if (isUnique == ii.IsUnique)
					indexInfoList.Add(ii);
			}
			return indexInfoList.ToArray();
		}

		public ForeignKeyInfo[] LoadForeignKeyInfo(string tableName)
		{
			DataTable table = Select("select c.rdb$constraint_name, c.rdb$index_name, p.rdb$relation_name, p.rdb$index_name " +
				"from rdb$relation_constraints c, rdb$ref_constraints r, rdb$relation_constraints p " +
				"where c.rdb$relation_name={0}p and c.rdb$constraint_type='FOREIGN KEY' " +
				"and r.rdb$constraint_name=c.rdb$constraint_name and p.rdb$constraint_name=r.rdb$const_name_uq", tableName);

			List<ForeignKeyInfo> fkInfoList = new List<ForeignKeyInfo>();
			foreach (DataRow dr in table.Rows)
			{
				fkInfoList.Add(new ForeignKeyInfo(Convert.ToString(dr[0]).Trim(), Convert.ToString(dr[2]).Trim(), tableName,
					LoadIndexColumns(Convert.ToString(dr[3]).Trim()), LoadIndexColumns(Convert.ToString(dr[1]).Trim())));
			}
			return fkInfoList.ToArray();
		}

		/// <summary>
		/// A table without a primary key constraint gives an empty string.
		/// </summary>
		public string LoadPKName(string tableName)
		{
			DataTable table = Select("select rdb$constraint_name from rdb$relation_constraints " +
				"where rdb$relation_name={0}p and rdb$constraint_type='PRIMARY KEY'", tableName);
			if (table.Rows.Count == 0)
				return "";
			return Convert.ToString(table.Rows[0][0]).Trim();
		}
		#endregion

		private string[] LoadIndexColumns(string indexName)
		{
			DataTable table = Select("select rdb$field_name from rdb$index_segments " +
				"where rdb$index_name={0}p order by rdb$field_position", indexName);

			List<string> indexCols = new List<string>();
			foreach (DataRow dr in table.Rows)
			{
				indexCols.Add(Convert.ToString(dr[0]).Trim());
			}
			return indexCols.ToArray();
		}

		/// <summary>
		/// Runs a query whose one parameter p (an object name, upper-cased as Firebird stores it)
		/// stands at {0}p.
		/// </summary>
		private DataTable Select(string query, string name)
		{
			QueryParamCollection qpc = new QueryParamCollection();
			qpc.Add(new QueryParam("p", DbType.AnsiString, 63, 0, 0, (name ?? "").ToUpper()));
			return dataBase.GetDir(new PrepQuery(string.Format(query, QueryParam.ParamsPref), qpc), false);
		}
	}
}
