/*
 * Creates and upgrades the application database from a script file. CreateBase makes a new
 * database and runs its schema scripts in scriptOrder. UpdateBase runs only update scripts newer
 * than the version stored in MPDbInfo, sorted by version, and stops before one whose high version
 * reaches the caller's limit. Each SQL or DLL update step writes its version back to MPDbInfo. SQL
 * scripts are split on the query delimiter and run in one transaction that is ended with false
 * when a statement throws.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Update;

namespace QuaneRen.MP2003.DBManager.Updater
{
	public class DBUpdater
	{
		/// <summary>
		/// Opens a default MPBaseMediator, runs the update on it and closes it even when the update
		/// throws.
		/// </summary>
		public static void UpdateBase( SystemType sysType, UInt16 maxHiDbVer, string scriptPath )
		{
			IMPDataBase dataBase = new MPBaseMediator();
			try
			{
				dataBase.Open(null, false, false);
				UpdateBase(dataBase, sysType, maxHiDbVer, scriptPath);
			}
			finally
			{
				dataBase.Close();
			}
		}

		public static void UpdateBase( IMPDataBase dataBase, SystemType sysType, UInt16 maxHiDbVer, string scriptPath )
		{
			if( !dataBase.IsOpened() )          
				throw new MPDbException(CultureStrings.DBUpdatenotOpen);

			// A missing script file is not an error here; the update is skipped, whereas
			// CreateBase throws.
			if( !File.Exists(scriptPath) ) 
				return;
			
			ScriptFile scriptFile = new ScriptFile();
			try
			{
				scriptFile.Open(scriptPath, true);
				ScriptUpdateVal[] scriptvVals = scriptFile.GetScriptUpdateList(sysType, dataBase.GetEngineType());
				if( scriptvVals.Length == 0 )
					return;

				// A base whose system type cannot be read reports 0, so this check fails for any
				// nonzero sysType.
				SystemType baseSysType = GetBaseSystemType( dataBase );
				if( sysType != baseSysType ) 
				{
					string message = String.Format( CultureStrings.DBTypeDifferent, baseSysType, sysType );   
					throw new MPDbException(message);
				}
				BaseVersion curVer = GetBaseVersion(dataBase);
				if( curVer.HiVer >= maxHiDbVer ) 
					return;

				IComparer comparer = new ScriptUpdateComparer();
				// Ascending version order makes older steps run first.
				Array.Sort(scriptvVals, comparer);
                
				foreach( ScriptUpdateVal scriptVal in scriptvVals )
				{
					// Returns rather than skipping; example: stored 3.1, limit 5, sorted scripts
					// 3.0, 3.2, 4.1, 5.0 gives 3.0 skipped, 3.2 and 4.1 run, and the loop ending
					// at 5.0.
					if( scriptVal.dbVersion.HiVer >= maxHiDbVer )
						return;

					if( curVer >= scriptVal.dbVersion )
						continue;

					if( scriptVal.scriptType == ScriptType.SQLScript )
					{
						ExecuteSQL( dataBase, scriptVal );
					}
					else
					{
						ExecuteDLL( dataBase, scriptVal );
					}
				}
			}
			catch( Exception exc )
			{
                Log.Write( exc );
                
                // The bare throw keeps the original stack trace for the caller after logging.
                throw;
			}
			finally
			{
				scriptFile.Close();
			}
		}
		/// <summary>
		/// Unlike UpdateBase, a missing script is logged with its full path and thrown as
		/// FileNotFoundException.
		/// </summary>
		public static void CreateBase(Hashtable dbParam, SystemType sysType, string scriptPath)
		{
			if( !File.Exists(scriptPath) ) 
			{
				Log.Write(String.Format(CultureStrings.NewDBScriptNotFoundFull, scriptPath), Log.MessageType.Exclamation);
				throw new FileNotFoundException(CultureStrings.NewDBScriptNotFound);
			}

			ScriptFile scriptFile = new ScriptFile();
			IMPDataBase dataBase = null;

			try
			{                
				dataBase = new MPBaseMediator();
				// The mediator must also implement IMPDataBaseService; the database is created
				// first, then opened with the same parameters.
				IMPDataBaseService dbService = (IMPDataBaseService)dataBase;
				
				dbService.CreateDatabase(dbParam); 
				dataBase.Open(dbParam, false, false);
                
				scriptFile.Open(scriptPath, true);
				ScriptSchemaVal[] scriptsForExecute = scriptFile.GetScriptSchemaList(sysType, dataBase.GetEngineType());

				IComparer comparer = new ScriptSchemaComparer();
				Array.Sort(scriptsForExecute, comparer);
		
				// Schema scripts carry no version, so no stored version is checked or written.
				foreach( ScriptSchemaVal scrVal in scriptsForExecute )
				{
					ExecuteSQL( dataBase, scrVal );
				}
			}
			catch( Exception exc )
			{
                Log.Write( exc );
				throw;
			}
			finally
			{
				scriptFile.Close();
				// dataBase stays null if the mediator constructor throws, hence the guard.
				if (dataBase != null)
					dataBase.Close();
			}
		}

		private class ScriptUpdateComparer : IComparer 
		{
			#region IComparer Members

			/// <summary>
			/// Ascending by dbVersion; equal versions give 0, and any operand that is not a
			/// ScriptUpdateVal throws ArgumentException.
			/// </summary>
			public int Compare(object x, object y)
			{
				if( !(x is ScriptUpdateVal)
					|| !(y is ScriptUpdateVal) )
					throw new ArgumentException("object is not a ScriptUpdateKey");

				ScriptUpdateVal value1 = (ScriptUpdateVal)x;
				ScriptUpdateVal value2 = (ScriptUpdateVal)y;

				if( value1.dbVersion > value2.dbVersion )
					return 1;
				else
					if( value1.dbVersion < value2.dbVersion )
					return -1;
				else
					return 0;
			}
			#endregion

		}
		private class ScriptSchemaComparer : IComparer 
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				if( !(x is ScriptSchemaVal)
					|| !(y is ScriptSchemaVal) )
					throw new ArgumentException("object is not a ScriptSchemaKey");

				ScriptSchemaVal value1 = (ScriptSchemaVal)x;
				ScriptSchemaVal value2 = (ScriptSchemaVal)y;

				if( value1.scriptOrder > value2.scriptOrder )
					return 1;
				else
					if( value1.scriptOrder < value2.scriptOrder )
					return -1;
				else
					return 0;
			}
			#endregion
		}

		public static BaseVersion GetBaseVersion( IMPDataBase dataBase ) 
		{
				
			DataTable tblMPDbInfo = new DataTable();
			tblMPDbInfo = dataBase.GetDir( SyncConst.MPDbInfo.TableName );
			
			// Rows.Find searches the table's primary key, so the returned table must have one.
			DataRow infoRow = tblMPDbInfo.Rows.Find(SyncConst.MPDbInfo.Ver);        
			if( infoRow == null ) 
				throw new MPDbException(CultureStrings.DBVersionAbsent);  // версии не так просто потерять
			
			object verVal = infoRow[SyncConst.MPDbInfo.InfoVal];
			if( verVal is DBNull || ((string)verVal).Length == 0 ) 
			{
				throw new MPDbException(CultureStrings.DBVersionAbsent);  // версии не так просто потерять
			}
            
			return new BaseVersion( (string)verVal );
		}

		/// <summary>
		/// Returns 0 when the info table, the Appl row or its value is missing or empty; an
		/// unparsable name is logged and also gives 0. Parsing ignores case.
		/// </summary>
		public static SystemType GetBaseSystemType( IMPDataBase dataBase ) 
		{
			DataTable tblMPDbInfo = new DataTable();
			SystemType sysType = 0;
			if( !dataBase.HasDir(SyncConst.MPDbInfo.TableName) ) 
				return 0;
			tblMPDbInfo = dataBase.GetDir( SyncConst.MPDbInfo.TableName );
        
			DataRow infoRow = tblMPDbInfo.Rows.Find(SyncConst.MPDbInfo.Appl);           
			if( infoRow == null ) 
				return 0;

			object verVal = infoRow[SyncConst.MPDbInfo.InfoVal];
			if( verVal is DBNull || ((string)verVal).Length == 0 ) 
				return 0;
			
			try
			{
				sysType = (SystemType)Enum.Parse(typeof(SystemType), (string)verVal, true);
			}
			catch(Exception exc)
			{
                Log.Write( exc );
			}
			
			return sysType;
		}

		private static void ExecuteDLL( IMPDataBase dataBase, ScriptUpdateVal scriptVal ) 
		{
			try
			{
				// проверка типов выполняется в вызывающем коде

				if( scriptVal.scriptType != ScriptType.DLLScript )
					throw new ArgumentException("Script type is invalid: DLLScript-type expected");

				UpdateService dataUpdate = new UpdateService();

				// The version is recorded only after the update run returns.
				dataUpdate.Run( dataBase, scriptVal.systemType, scriptVal.dbVersion.HiVer, scriptVal.dbVersion.LowVer );        
				SetBaseVersion( dataBase, scriptVal.dbVersion );
			}
			catch(Exception)
			{
				dataBase.EndTransaction( false );            
				throw;
			}
		}

		private static void ExecuteSQL( IMPDataBase dataBase, ScriptUpdateVal scriptVal ) 
		{
			try
			{
				// проверка типов выполняется в вызывающем коде

				if( scriptVal.scriptType != ScriptType.SQLScript )
					throw new ArgumentException("Script type is invalid: SQLScript-type expected");

				IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;
			  
				string script = scriptVal.script;
				// Splitting can leave empty or whitespace pieces, e.g. after a trailing delimiter;
				// these are skipped.
				string[] queries = script.Split(DBConst.QueryDelimiter);

				// Statements and the version update share one transaction, so the version advances
				// only if every statement succeeds.
				dataBase.BeginTransaction();
				foreach( string query in queries ) 
				{
					if( query.Trim().Length != 0 ) 
						dbExecuter.ExecuteNonQuery(query);
				}
				SetBaseVersion( dataBase, scriptVal.dbVersion );

				dataBase.EndTransaction( true );
			}
			catch( Exception )
			{
				dataBase.EndTransaction( false );
				throw;
			}
		}
		/// <summary>
		/// Same split-and-execute flow for schema scripts, without a version update.
		/// </summary>
		private static void ExecuteSQL( IMPDataBase dataBase, ScriptSchemaVal scriptVal ) 
		{
			try
			{
				IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;
			  
				string script = scriptVal.script;
				string[] queries = script.Split(DBConst.QueryDelimiter);

				dataBase.BeginTransaction();
				foreach( string query in queries ) 
				{
					if( query.Trim().Length != 0 ) 
						dbExecuter.ExecuteNonQuery(query);
				}

				dataBase.EndTransaction( true );
			}
			catch( Exception )
			{
				dataBase.EndTransaction( false );
				throw;
			}
		}

		private static void SetBaseVersion( IMPDataBase dataBase, BaseVersion dbVersion ) 
		{
			// устанавливаем версию
			IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;
			// Sets InfoVal to the version text in the MPDbInfo row whose InfoKey is Ver.
			string query = "update {0} set {1}='{2}' where {3}='{4}'";

			query = String.Format( query, SyncConst.MPDbInfo.TableName,
				SyncConst.MPDbInfo.InfoVal, dbVersion.ToString(),
				SyncConst.MPDbInfo.InfoKey, SyncConst.MPDbInfo.Ver );
			dbExecuter.ExecuteNonQuery(query);
		}
	}
}
