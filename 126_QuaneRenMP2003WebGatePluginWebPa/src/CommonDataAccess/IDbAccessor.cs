using System;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess {
	/// <summary>Команды и запросы к базе.</summary>
	public interface IDbFacade {
		IDbCommand CreateCommand();
		IDbDataParameter AddParameterToCommand(IDbCommand dbCommand, string name, DbType type, int size, object value);
		void SetParameter(IDbDataParameter parameter, object dbType);
		DataTable SelectSQL(IDbCommand dbCommand);
		int ExecuteNonQuery(IDbCommand dbCommand);
		object ExecuteScalar(IDbCommand dbCommand);
		string ParameterPrefix { get; }
	}

	/// <summary>Управление транзакцией.</summary>
	public interface ITransactionManagement {
		void BeginTransaction();
		void Commit();
		void Rollback();
		void SetTransaction(IDbCommand dbCommand);
		bool InTransaction { get; }
	}

	/// <summary>Подключение к базе.</summary>
	public interface IDbAccessor : IDbFacade, ITransactionManagement, IDisposable {
		void Open();
		void Close();
	}

	/// <summary>Ошибка слоя доступа к данным: где (класс, метод) и что.</summary>
	public class DataAccessException : Exception {
		private string className;
		private string methodName;

		public DataAccessException(string message, string eClassName, string eMethodName)
			: this(message, eClassName, eMethodName, null) {
		}

		public DataAccessException(string message, string eClassName, string eMethodName, Exception innerException)
			: base(message, innerException) {
			className = eClassName;
			methodName = eMethodName;
		}

		public string ClassName {
			get { return className; }
		}

		public string MethodName {
			get { return methodName; }
		}
	}
}
