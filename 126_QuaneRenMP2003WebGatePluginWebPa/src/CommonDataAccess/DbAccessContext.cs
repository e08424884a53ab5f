/*
 * Wraps an IDbAccessor and passes transaction, connection, command-creation and parameter calls
 * straight through to it. SelectSQL, ExecuteNonQuery and ExecuteScalar instead go through a cache
 * of prepared commands keyed by command text. The first time a text is seen, the caller's command
 * is copied into a new command from the wrapped accessor, with the parameter prefix added to each
 * name, then prepared and stored. Later calls with the same text reuse the stored command and copy
 * only the parameter values across. Disposing releases every cached command and then the wrapped
 * accessor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess {
    public class DbAccessContext : IDbAccessor, IDbFacade, ITransactionManagement, IDisposable {
		/// <summary>
		/// Keyed by CommandText, so commands with the same text share one prepared command, and the
		/// first command seen with that text fixes its parameter list, types and timeout.
		/// </summary>
		private Dictionary<string, IDbCommand> preparedCommands = new Dictionary<string, IDbCommand>();

		private IDbAccessor dbAccessor;

		public DbAccessContext(IDbAccessor eDbAccessor) {
			if(eDbAccessor == null) {
				throw new DataAccessException(
					string.Format(CommonDataAccessStrings.ParameterCouldNotBeNull, @"eDbAccessor"),
					@"DbAccessContext",
					@"public DbAccessContext(IDbAccessor eDbAccessor)");
			}

			dbAccessor = eDbAccessor;
		}

		#region Dispose Methods
		public virtual void Dispose() {
			foreach(IDbCommand dbCommand in preparedCommands.Values) {
				dbCommand.Dispose();
			}

			preparedCommands.Clear();

			if(dbAccessor != null) {
				dbAccessor.Dispose();
			}
		}
		#endregion

		/// <summary>
		/// Builds the copy from the wrapped accessor's CreateCommand, so it belongs to that
		/// accessor's provider. Any failure while copying is wrapped in DataAccessException.
		/// </summary>
		private IDbCommand CopyCommand(IDbCommand dbCommand) {
			if(dbCommand == null) {
				throw new DataAccessException(string.Format(CommonDataAccessStrings.ParameterCouldNotBeNull, @"dbCommand"),
					@"DbAccessContext",
					@"private IDbCommand CopyCommand(IDbCommand dbCommand)");
			}

			try {
				IDbCommand result = CreateCommand();
				result.CommandText = dbCommand.CommandText;
				result.CommandTimeout = dbCommand.CommandTimeout;
				result.CommandType = dbCommand.CommandType;

				if(dbCommand.Transaction != null) {
					result.Transaction = dbCommand.Transaction;
				}

				result.UpdatedRowSource = dbCommand.UpdatedRowSource;

				foreach(IDbDataParameter dbDataParam in dbCommand.Parameters) {
					IDbDataParameter param = result.CreateParameter();

					// With ParameterPrefix "@", a source parameter named "id" becomes "@id".
					// GetPreparedCommand strips the prefix again to find "id" in later callers'
					// commands, so callers name their parameters without the prefix.
					param.ParameterName = ParameterPrefix + dbDataParam.ParameterName;
					param.DbType = dbDataParam.DbType;
					param.Direction = dbDataParam.Direction;
					param.Precision = dbDataParam.Precision;
					param.Scale = dbDataParam.Scale;
					param.Size = dbDataParam.Size;
					param.SourceColumn = dbDataParam.SourceColumn;
					param.SourceVersion = dbDataParam.SourceVersion;
					param.Value = dbDataParam.Value;

					result.Parameters.Add(param);
				}

				return result;
			}
			catch (Exception ec) {
				throw new DataAccessException(CommonDataAccessStrings.UnexpectedException, 
					"DbAccessContext",
					"private IDbCommand CopyCommand(IDbCommand dbCommand)", ec);
			}
		}

		private IDbCommand GetPreparedCommand(IDbCommand dbCommand) {
			if(dbCommand == null) {
				throw new DataAccessException(string.Format(CommonDataAccessStrings.ParameterCouldNotBeNull, @"dbCommand"),
					@"DbAccessContext",
					@"private IDbCommand GetPreparedCommand(IDbCommand dbCommand)");
			}
			try {
				IDbCommand result;
				// On a cache hit, each cached parameter takes the value of the caller's parameter
				// with the same unprefixed name. Other caller settings such as type, size or
				// timeout are not copied again.
				if(preparedCommands.TryGetValue(dbCommand.CommandText, out result)) {
					foreach(IDbDataParameter param in result.Parameters) {
						string paramName = param.ParameterName.Substring(ParameterPrefix.Length);
						param.Value = ((IDbDataParameter)dbCommand.Parameters[paramName]).Value;
					}

					if(this.dbAccessor.InTransaction) {
						SetTransaction(result);
					}
					else {
						// Clearing the transaction stops a command cached during an earlier
						// transaction from carrying that transaction into a later call made
						// outside one.
						result.Transaction = null;
					}

					return result;
				}

				// The transaction is set on the source before copying so the copy inherits it;
				// cached commands are given the current transaction on each reuse.
				if(this.dbAccessor.InTransaction) {
					SetTransaction(dbCommand);
				}

				result = CopyCommand(dbCommand);
				// Prepare runs once, when the command first enters the cache. Errors from it or
				// from copying reach the catch below as DataAccessException.
				result.Prepare();
				preparedCommands.Add(result.CommandText, result);

				return result;
			}
			catch (Exception ec){
				throw new DataAccessException(CommonDataAccessStrings.UnexpectedException, 
					@"DbAccessContext", @"private IDbCommand GetPreparedCommand(IDbCommand dbCommand)", ec);
			}
		}

		#region Transaction methods
		public void BeginTransaction() {
			dbAccessor.BeginTransaction();
		}

		public void Commit() {
			dbAccessor.Commit();
		}

		public void Rollback()
		{
			dbAccessor.Rollback();
		}

		public void SetTransaction(IDbCommand dbCommand) {
			dbAccessor.SetTransaction(dbCommand);
		}

		public bool InTransaction { 
			get { return dbAccessor.InTransaction; } 
		}
		#endregion

		public IDbCommand CreateCommand() {
			return dbAccessor.CreateCommand();
		}

		public IDbDataParameter AddParameterToCommand(IDbCommand dbCommand, string name, DbType type, int size, object value) {
			return dbAccessor.AddParameterToCommand(dbCommand, name, type, size, value);
		}

		public void SetParameter(IDbDataParameter parameter, object dbType) {
			dbAccessor.SetParameter(parameter, dbType);
		}

		public DataTable SelectSQL(IDbCommand dbCommand) {
			return dbAccessor.SelectSQL(GetPreparedCommand(dbCommand));
		}

		public int ExecuteNonQuery(IDbCommand dbCommand) {
			return dbAccessor.ExecuteNonQuery(GetPreparedCommand(dbCommand));
		}

		public object ExecuteScalar(IDbCommand dbCommand) {
			return dbAccessor.ExecuteScalar(GetPreparedCommand(dbCommand));
		}

		public string ParameterPrefix { get { return dbAccessor.ParameterPrefix; } }

		public void Open() {
			dbAccessor.Open();
		}

		public void Close() {
			dbAccessor.Close();
		}

		
	}
}
