/*
 * Holds one named query parameter in one of two shapes. The untyped shape is built from a
 * directory, field and parameter name and leaves DbType null. The typed shape is built from a
 * parameter name plus DbType, size, precision and scale. Every constructor passes its arguments to
 * one of two Init overloads, which normalize the names by trimming and uppercasing; after
 * construction only the value can be changed.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.DataProviders {
	public class QueryParam {
		#region Static readonly fields
		public static readonly char ParamsPref = Convert.ToChar(15);
		#endregion

		#region Member variables
		private string dirName = "";
		private string fieldName = "";
		private string paramName = "";
		/// <summary>
		/// Null marks an untyped parameter; QueryParamCollection splits its result lists on whether
		/// this has a value.
		/// </summary>
		private DbType? dbType = null;
		private object paramValue;
		private int size;
		private byte precision;
		private byte scale;
		#endregion

		#region Constructors
		public QueryParam(string dirName, string fieldName, string paramName) {
			Init(dirName, fieldName, paramName, null);
		}
		public QueryParam(string dirName, string fieldName, string paramName, object paramValue) {
			Init(dirName, fieldName, paramName, paramValue);
		}
		public QueryParam(string paramName, DbType dbType) {
			Init(paramName, dbType, 0, 0, 0, null);
		}
		public QueryParam(string paramName, DbType dbType, int size) {
			Init(paramName, dbType, size, 0, 0, null);
		}
		public QueryParam(string paramName, DbType dbType, int size, byte precision, byte scale) {
			Init(paramName, dbType, size, precision, scale, null);
		}
		public QueryParam(string paramName, DbType dbType, int size, byte precision, byte scale, object paramValue) {
			Init(paramName, dbType, size, precision, scale, paramValue);
		}
		#endregion

		#region Public Properties
		public string DirName { get { return dirName; } }
		public string FieldName { get { return fieldName; } }
		public string ParamName { get { return paramName; } }
		public DbType? DbType { get { return dbType; } }
		public int Size { get { return size; } }
		public byte Precision { get { return precision; } }
		public byte Scale { get { return scale; } }
		public object ParamValue {
			get { return paramValue; }
			set { paramValue = value; }
		}
		#endregion

		/// <summary>
		/// Hashes the concatenated normalized names; a typed parameter leaves dirName and fieldName
		/// empty, so only its paramName affects the hash.
		/// </summary>
		public override int GetHashCode() {
			return (dirName + fieldName + paramName).GetHashCode();
		}

		#region Private methods
		/// <summary>
		/// Names are trimmed and uppercased, so " id " is stored as "ID", and a null name throws
		/// NullReferenceException at Trim; dbType stays null on this path.
		/// </summary>
		private void Init(string dirName, string fieldName, string paramName, object paramValue) {
			this.dirName = dirName.Trim().ToUpper();
			this.fieldName = fieldName.Trim().ToUpper();
			this.paramName = paramName.Trim().ToUpper();
			this.paramValue = paramValue;
		}
		/// <summary>
		/// Leaves dirName and fieldName as empty strings; size, precision and scale are stored as
		/// given, and the shorter constructors pass 0 for any they omit.
		/// </summary>
		private void Init(string paramName, DbType dbType, int size, byte precision, byte scale, object paramValue) {
			this.paramName = paramName.Trim().ToUpper();
			this.dbType = dbType;
			this.size = size;
			this.precision = precision;
			this.scale = scale;
			this.paramValue = paramValue;
		}
		#endregion
	}
}
