using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using System.Data;
using System.Collections;

namespace QuaneRen.MP2003.DataProviders
{
	/// <summary>
	/// Base for DB provider classes: loads connection settings, adjusts table schemas and escapes
	/// values for SQL text.
	/// </summary>
	public class RDMSCommon
	{
		/// <summary>
		/// true if syslog is used. False - for clients that don't have access to syslog tables.
		/// </summary>
		protected bool useSysLog = true;
		
		public RDMSCommon()
		{
		}
		
		/// <summary>
		/// Creates hashtable that contains connection params for DB provider class
		/// </summary>
		public static Hashtable LoadConnectionParams()
		{
			// Without a settings file there is nothing to connect with, so the path is logged and
			// the call fails.
			if (!FileSettings.IsSettingsExist())
			{
				string ex = Globals.CultureStrings.FileSettingsNotFound + FileSettings.SettingsPath;
				Log.Write(ex, Log.MessageType.Information, null);
				throw new MPDbException(ex);
			}

			Hashtable dbInfo = new Hashtable();
			
			dbInfo[DBConst.dbType] = FileSettings.GetString(DBConst.dbType);

			//First: trying to get full connection string from settings file
			if (FileSettings.IsParameterExist(DBConst.fullConnection))
			{
				dbInfo[DBConst.fullConnection] = FileSettings.GetString(DBConst.fullConnection);
				// A full connection string wins; the separate server, database, login and password
				// entries are then not read at all.
				return dbInfo;
			}

			//Second: building connection string from core elements
			dbInfo[DBConst.srvLocation] = FileSettings.GetString(DBConst.srvLocation, "");
			dbInfo[DBConst.dbName] = FileSettings.GetString(DBConst.dbName, "");
			dbInfo[DBConst.login] = FileSettings.GetString(DBConst.login, "");
			dbInfo[DBConst.psw] = FileSettings.GetString(DBConst.psw, "");
			// Missing entries default to empty strings, except the code page, which falls back to
			// cp866.
			dbInfo[DBConst.dbCodePage] = FileSettings.GetString(DBConst.dbCodePage, DBConst.CodePages.cp866.ToString());

			return dbInfo;
		}

		/// <summary>
		/// Clears all unique cols in table schema. It is used to create primary keys.
		/// </summary>
		public static void ClearUniqueColumns(DataTable tableSchema)
		{
			foreach (DataColumn colDef in tableSchema.Columns)
			{
				// Unique flags stay only on primary key columns; every other unique column is
				// cleared so only the key enforces uniqueness.
				if (colDef.Unique == true)
				{
					bool isClear = false;
					foreach (DataColumn pkcolDef in tableSchema.PrimaryKey)
					{
						if (colDef == pkcolDef)
						{
							isClear = true;
							break;
						}
					}
					if (isClear == false)
					{
						colDef.Unique = false;
					}
				}
			}
		}


		#region Helpers

		/// <summary>
		/// Checks whether fieldName should be ignored or not.
		/// </summary>
		protected virtual bool IsFieldToIgnore(string fieldName, Hashtable fieldsToIgnore, out Object defValue)
		{
			defValue = null;

			if ( fieldsToIgnore == null || fieldsToIgnore.Count == 0) 
			{
				return false;
			}
			
			// Field names compare trimmed and case-insensitively, so " Price" matches a key "price
			// ".
			fieldName = fieldName.Trim();
			foreach (DictionaryEntry de in fieldsToIgnore)
			{
				if (String.Compare(((string)de.Key).Trim(), fieldName, true) == 0)
				{
					// The matching entry's value is handed back as the default for the skipped
					// field.
					defValue = de.Value;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Checks whether fieldName should be ignored or not.
		/// </summary>
		protected virtual bool IsFieldToIgnore(string fieldName, Hashtable fieldsToIgnore)
		{
			object defValue = null;
			return IsFieldToIgnore(fieldName, fieldsToIgnore, out defValue);
		}

		/// <summary>
		/// Checks whether tType is numeric or not
		/// </summary>
		protected virtual bool IsNumeric(Type tType)
		{
			if (tType == typeof(System.Byte) ||
				tType == typeof(System.Int16) ||
				tType == typeof(System.Int32) ||
				tType == typeof(System.Int64) ||
				tType == typeof(System.Decimal))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Trims val and replaces single qoute with two between the first and last chars.
		/// </summary>
		protected virtual string NormalizeValue(string val)
		{
			val = val.Trim();
			// Strings of 0 or 1 chars pass through unchanged after trimming.
			if (val.Length < 2) 
			{
				return val;
			}

			// The first and last chars are kept as they are, so outer quotes survive: 'O'Neil'
			// becomes 'O''Neil'.
			val = val.Substring(0, 1) + 
				val.Substring(1, val.Length - 2).Replace("'", "''") + 
				val.Substring(val.Length - 1, 1);
			return val;
		}


		/// <summary>
		/// Replaces single qoute with two.
		/// </summary>
		protected virtual string NormalizeString(string val)
		{
			if (val.Length == 0)
			{
				return val;
			}

			val = val.Substring(0, val.Length).Replace("'", "''");
			return val;
		}

		
		/// <summary>
		/// Replaces single quotes with two, cuts to maxLen and removes trailing quotes.
		/// </summary>
		protected virtual string NormalizeString(string val, int maxLen)
		{
			if (val.Length == 0)
			{
				return val;
			}

			val = val.Substring(0, val.Length).Replace("'", "''");

			// The cut happens after doubling, so maxLen counts escaped chars.
			if (val.Length > maxLen) 
			{
				val = val.Substring(0, maxLen);
			}
			// Trailing quotes are dropped because a cut can split a doubled quote pair; with
			// maxLen 3, ab'' cuts to ab' and ends up as ab.
			while (val.Length > 0 && val[val.Length - 1] == '\'')
			{
				val = val.Substring(0, val.Length - 1);
			}

			return val;
		}

		protected virtual bool HasPKToIgnore(DataTable schema, Hashtable fieldsToIgnore)
		{
			if (fieldsToIgnore == null || fieldsToIgnore.Count == 0 || schema.PrimaryKey.Length == 0)
			{
				return false;
			}

			foreach (DictionaryEntry de in fieldsToIgnore)
			{
				foreach (DataColumn pkcolDef in schema.PrimaryKey)
				{
					// Here names are compared case-insensitively but not trimmed, unlike
					// IsFieldToIgnore.
					if (String.Compare(pkcolDef.ColumnName, (string)de.Key, true) == 0)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Checks whether SysLog is used or not.
		/// Throws exc. if SysLog isn't used.
		/// </summary>
		protected virtual void CheckSysLog()
		{
			if (useSysLog == false)
			{
				string errorMsg = Globals.CultureStrings.SysLogTurnedOff;
				Log.Write(errorMsg, Log.MessageType.Information, this);
				throw new MPDbException(errorMsg);
			}
		}
		#endregion

		#region Common utils
		/// <summary>
		/// Creates a full copy of dbParams.
		/// </summary>
		protected static Hashtable CopyParam(Hashtable dbParam)
		{
			if (dbParam == null)
			{
				throw new ArgumentNullException("dbParam");
			}

			Hashtable targetParams = new Hashtable();

			// Keys and values are shared with the source; only the table itself is new.
			foreach (DictionaryEntry de in dbParam)
			{
				targetParams[de.Key] = de.Value;
			}
			return targetParams;
		}
		#endregion
	}
}
