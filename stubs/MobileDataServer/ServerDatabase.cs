// Stand-in for the MobileDataServer terminal endpoint: the server's own database. It has the
// schema of the terminal's local database (the same script creates it) and the server's data
// from ServerData.sql.
using System;
using System.Collections;
using System.Data;
using System.IO;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.DBManager.Updater;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal class ServerDatabase
    {
        private Hashtable conParam = new Hashtable();

        public ServerDatabase(string dbName)
        {
            conParam[DBConst.dbType] = DBType.SqlCE.ToString();
            conParam[DBConst.dbName] = dbName;
        }

        /// <summary>
        /// Creates and fills the database on the first start.
        /// </summary>
        public void Prepare()
        {
            if (File.Exists((string)conParam[DBConst.dbName]))
                return;

            try
            {
                DBUpdater.CreateBase(conParam, SystemType.mobileDocManager, DBConst.UpdateScriptFileName);
                string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServerData.sql"));
                MPBaseMediator dataBase = Open();
                try
                {
                    foreach (string statement in script.Split(';'))
                        if (statement.Trim().Length > 0)
                            dataBase.ExecuteNonQuery(statement);
                }
                finally
                {
                    dataBase.Close();
                }
            }
            catch (Exception)
            {
                // A half-made database would be taken for a ready one on the next start
                File.Delete((string)conParam[DBConst.dbName]);
                throw;
            }
        }

        /// <summary>
        /// Rows of tableName selected by the query; parameters are written {0}, {1}... in the query.
        /// </summary>
        public DataTable Select(string tableName, string query, params object[] values)
        {
            lock (this)
            {
                MPBaseMediator dataBase = Open();
                try
                {
                    DataTable table = ((IMPDataBase)dataBase).GetDir(CreateQuery(tableName, query, values), true);
                    table.TableName = tableName;
                    return table;
                }
                finally
                {
                    dataBase.Close();
                }
            }
        }

        public int Execute(string tableName, string query, params object[] values)
        {
            lock (this)
            {
                MPBaseMediator dataBase = Open();
                try
                {
                    return dataBase.ExecuteNonQuery(CreateQuery(tableName, query, values));
                }
                finally
                {
                    dataBase.Close();
                }
            }
        }

        /// <summary>
        /// Writes the added and changed rows of the table.
        /// </summary>
        public void Update(DataTable table)
        {
            lock (this)
            {
                MPBaseMediator dataBase = Open();
                try
                {
                    dataBase.UpdateDir(table);
                }
                finally
                {
                    dataBase.Close();
                }
            }
        }

        public int NextID(string tableName, string keyField)
        {
            DataTable table = Select(tableName, "select max(" + keyField + ") as MAXID from " + tableName);
            object maxID = table.Rows[0][0];
            return maxID is DBNull ? 1 : Convert.ToInt32(maxID) + 1;
        }

        private MPBaseMediator Open()
        {
            MPBaseMediator dataBase = new MPBaseMediator();
            dataBase.Open(conParam, false, false);
            return dataBase;
        }

        private static PrepQuery CreateQuery(string tableName, string query, object[] values)
        {
            QueryParamCollection parameters = new QueryParamCollection();
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                names[i] = QueryParam.ParamsPref + "P" + i;
                parameters.Add(new QueryParam("P" + i, TypeOf(values[i]), 0, 0, 0, values[i]));
            }
            return new PrepQuery(string.Format(query, names), parameters);
        }

        private static DbType TypeOf(object value)
        {
            if (value is int)
                return DbType.Int32;
            if (value is bool)
                return DbType.Boolean;
            return DbType.String;
        }
    }
}
