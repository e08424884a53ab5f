/*
 * Keeps QueryParam objects in insertion order and finds them by name with a linear,
 * case-insensitive scan. Add refuses a second parameter with the same name, so a name lookup after
 * Add finds at most one match. Name-based getters and setters throw ArgumentException with a
 * localized message when the name is absent, while HasParameter returns false instead. The
 * list-building methods split the entries into untyped ones, grouped by directory name, and typed
 * ones that carry a DbType.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders {
	public class QueryParamCollection : IEnumerable {
		#region Member variables
		private ArrayList paramList = new ArrayList();
		#endregion
		#region Constructors
		public QueryParamCollection() {
		}
		#endregion
		#region Public methods
		public void Clear() {
			paramList.Clear();
		}
		public IEnumerator GetEnumerator() {
			return paramList.GetEnumerator();
		}
		/// <summary>
		/// Both names are already uppercased by QueryParam, so adding "id" after "ID" matches and
		/// throws ArgumentException before anything is appended.
		/// </summary>
		public void Add(QueryParam param) {
			QueryParam qp;
			foreach(object o in paramList) {
				qp = (QueryParam)o;
				if(string.Compare(param.ParamName, qp.ParamName, true) == 0)
					throw new ArgumentException(string.Format(Globals.CultureStrings.ParamAlreadyInList, param.ParamName));
			}

			paramList.Add(param);
		}
		public void SetValue(string paramName, object val) {
			foreach(QueryParam qp in paramList) {
				if(string.Compare(paramName, qp.ParamName, true) == 0) {
					qp.ParamValue = val;
					return;
				}
			}
			throw new ArgumentException(string.Format(Globals.CultureStrings.ParamAbsentInList, paramName));
		}
		/// <summary>
		/// The index overloads skip the name search; an index outside 0..Count-1 makes ArrayList
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		public void SetValue(int index, object val) {
			QueryParam qp = (QueryParam)paramList[index];
			qp.ParamValue = val;
		}
		public object GetValue(string paramName) {
			foreach(QueryParam qp in paramList) {
				if(string.Compare(paramName, qp.ParamName, true) == 0)
					return qp.ParamValue;
			}
			throw new ArgumentException(string.Format(Globals.CultureStrings.ParamAbsentInList, paramName));
		}
		public object GetValue(int index) {
			QueryParam qp = (QueryParam)paramList[index];
			return qp.ParamValue;
		}
		public bool HasParameter(string paramName) {
			foreach(QueryParam qp in paramList) {
				if(string.Compare(paramName, qp.ParamName, true) == 0)
					return true;
			}
			return false;
		}
		public QueryParam GetParameter(string paramName) {
			foreach(QueryParam qp in paramList) {
				if(string.Compare(paramName, qp.ParamName, true) == 0)
					return qp;
			}
			throw new ArgumentException(string.Format(Globals.CultureStrings.ParamAbsentInList, paramName));
		}
		#endregion
		#region Public Properties
		public QueryParam this[int i] {
			get { return (QueryParam)(paramList[i]); }
			// Replaces the entry in place without the duplicate-name check that Add performs.
			set { paramList[i] = value; }
		}
		public QueryParam this[string paramName] {
			get { return GetParameter(paramName); }
		}
		public string[] GetDirsList() {
			// The Hashtable serves as a set of distinct directory names of untyped parameters; the
			// stored 0 is not read, and the returned order follows Hashtable enumeration, not
			// insertion order.
			Hashtable tbl = new Hashtable();
			foreach(QueryParam qp in paramList)
				if(!qp.DbType.HasValue) tbl[qp.DirName] = 0;

			int i = 0;
			string[] res = new string[tbl.Count];
			foreach(DictionaryEntry de in tbl) {
				res[i] = (string)de.Key;
				++i;
			}

			return res;
		}
		/// <summary>
		/// Returns untyped parameters whose directory matches dirName case-insensitively, in
		/// insertion order; an unknown directory yields an empty array.
		/// </summary>
		public QueryParam[] GetParamList(string dirName) {
			ArrayList tbl = new ArrayList();
			foreach(QueryParam qp in paramList)
				if(!qp.DbType.HasValue && string.Compare(dirName, qp.DirName, true) == 0)
					tbl.Add(qp);
			return (QueryParam[])(tbl.ToArray(typeof(QueryParam)));
		}
		/// <summary>
		/// Returns only the parameters built with a DbType, in insertion order.
		/// </summary>
		public QueryParam[] GetTypedParamList() {
			ArrayList tbl = new ArrayList();
			foreach(QueryParam qp in paramList)
				if(qp.DbType.HasValue) tbl.Add(qp);
			return (QueryParam[])(tbl.ToArray(typeof(QueryParam)));
		}
		public int Count {
			get { return paramList.Count; }
		}
		#endregion
	}
}
