/*
 * Builds and reads a connection-parameter table. CreateConnectionParameters stores the database
 * name, server location, password, login and database type in a Hashtable under DBConst keys, and
 * the DBParam overload forwards its properties to it. GetDbTypeFromString maps a stored type name
 * back to a DBType value.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
    public static class ConnectionParametersHelper
    {
        public static Hashtable CreateConnectionParameters(string dataBaseName,
            string serverLocation, DBType dbType, string login, string password)
        {
            if (dataBaseName == null)
            {
                throw new ArgumentNullException("dataBaseName");
            }
            if (serverLocation == null)
            {
                throw new ArgumentNullException("serverLocation");
            }
            if (login == null)
            {
                throw new ArgumentNullException("login");
            }
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            Hashtable result = new Hashtable();

            result.Add(DBConst.dbName, dataBaseName);
            result.Add(DBConst.srvLocation, serverLocation);
            result.Add(DBConst.psw, password);
            result.Add(DBConst.login, login);
            // The type is stored as its enum name, for example "Oracle", which is the form
            // GetDbTypeFromString compares against.
            result.Add(DBConst.dbType, dbType.ToString());

            return result;
        }

        public static Hashtable CreateConnectionParameters(DBParam dbParam)
        {
            // A null dbParam is not checked for; it throws NullReferenceException at the first
            // property read.
            return CreateConnectionParameters(dbParam.DBName, dbParam.ServerLocation,
                dbParam.DBType, dbParam.Login, dbParam.Password);
        }

        public static DBType GetDbTypeFromString(string dbTypeString)
        {
            // Matching is exact and case-sensitive: "SQLServer" returns DBType.SQLServer, while
            // "sqlserver" falls through to the checks below.
            if (dbTypeString == DBType.Oracle.ToString())
            {
                return DBType.Oracle;
            }
            if (dbTypeString == DBType.SQLServer.ToString())
            {
                return DBType.SQLServer;
            }
            if (dbTypeString == DBType.ODBC.ToString())
            {
                return DBType.ODBC;
            }
            if (dbTypeString == DBType.ODBCDispConnection.ToString())
            {
                return DBType.ODBCDispConnection;
            }
            if (dbTypeString == DBType.MSQuery.ToString())
            {
                return DBType.MSQuery;
            }
            if (dbTypeString == DBType.MQSLSocket.ToString())
            {
                return DBType.MQSLSocket;
            }
            if (dbTypeString == DBType.MSQLTCI.ToString())
            {
                return DBType.MSQLTCI;
            }
            if (dbTypeString == DBType.MSQLODBCSocket.ToString())
            {
                return DBType.MSQLODBCSocket;
            }

            // Firebird under any of its names (dbFirebird, Firebird, ...), as the settings files give it
            if (dbTypeString != null && Enum.IsDefined(typeof(DBType), dbTypeString)
                && (DBType)Enum.Parse(typeof(DBType), dbTypeString) == DBType.dbFirebird)
            {
                // Reached only when the name is defined in DBType and its value equals dbFirebird;
                // IsDefined runs first so that Enum.Parse is never given an unknown name.
                return DBType.dbFirebird;
            }

            // Any other string, null included, ends here with an ArgumentException.
            throw new ArgumentException();
        }
    }
}
