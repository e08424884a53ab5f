using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	/// <summary>
	/// Base of the per-table SQL executors. Each call runs in its own context from the context
	/// manager, so it joins the transaction of an outer context when there is one.
	/// </summary>
	public abstract class DbExecutor
	{
		IDbContextManager contextManager;
		bool loadDeletedRecords;

		protected DbExecutor(IDbContextManager contextManager, bool loadDeletedRecords)
		{
			if (contextManager == null)
			{
				throw new ArgumentNullException("contextManager");
			}

			this.contextManager = contextManager;
			this.loadDeletedRecords = loadDeletedRecords;
		}

		protected IDbContextManager ContextManager
		{
			get { return contextManager; }
		}

		/// <summary>
		/// False: ExecSql adds "DELFLAG = 0" to the condition, so deleted rows stay hidden.
		/// </summary>
		protected bool LoadDeletedRecords
		{
			get { return loadDeletedRecords; }
		}

		/// <summary>
		/// Runs sql (a select without WHERE) with filter as its condition; an empty filter selects
		/// every row. The parameters are those that the filter names.
		/// </summary>
		protected DataTable ExecSql(string sql, string filter, QueryParamCollection queryParams)
		{
			using (IDbAccessContext context = ContextManager.CreateContext())
			{
				return context.ExecSql(BuildQuery(sql, filter, queryParams));
			}
		}

		/// <summary>
		/// As ExecSql above, returning at most top rows.
		/// </summary>
		protected DataTable ExecSql(string sql, string filter, QueryParamCollection queryParams, int top)
		{
			using (IDbAccessContext context = ContextManager.CreateContext())
			{
				return context.ExecSql(BuildQuery(sql, filter, queryParams), top);
			}
		}

		/// <summary>
		/// Writes the rows of table into the table of the same name: new keys are inserted, existing
		/// ones updated.
		/// </summary>
		public void Save(DataTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}

			using (IDbAccessContext context = ContextManager.CreateContext())
			{
				context.UpdateDir(table);
			}
		}

		PrepQuery BuildQuery(string sql, string filter, QueryParamCollection queryParams)
		{
			string condition = filter == null ? string.Empty : filter.Trim();
			if (!loadDeletedRecords)
			{
				string delFlagCondition = DataMapperHelper.DelFlag + " = 0";
				condition = condition.Length == 0
					? delFlagCondition
					: "(" + condition + ") AND " + delFlagCondition;
			}

			string text = condition.Length == 0 ? sql : sql + " WHERE " + condition;
			return new PrepQuery(text, queryParams ?? new QueryParamCollection());
		}
	}
}
