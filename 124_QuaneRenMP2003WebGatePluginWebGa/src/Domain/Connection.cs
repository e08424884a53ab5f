/*
 * Holds one database connection's settings, which ExecutableSession copies into the parameter
 * table it passes to DataProvider.Connect, and rejects bad values as they are assigned. The public
 * constructor routes every value except DbId through the validating setters, so an instance built
 * that way has non-empty name, server, database and login strings, and no string over its limit.
 * Clone rebuilds through the same constructor, so a copy is validated again. Equals and
 * GetHashCode are not overridden here, so a copy counts as a different key in ExecutableSession's
 * session pool.
 */
using System;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
    public class Connection : ICloneable
    {
        private string name;

        private DBType dataBaseType;
        private string serverLocation;
        private string dataBaseName;

        private string login;
        private string password;

        private bool useConncetionPool;

        /// <summary>
        /// Stays at -1 from DomainConstants unless the public constructor supplies an id. There is
        /// no setter, so the id is fixed after construction.
        /// </summary>
        private int dbId = DomainConstants.DefaultDbId;

        private Connection()
        {
        }

        public Connection(int eDbIb, string eName, DBType eDataBaseType, string eServerLocation, string eDataBaseName,
                          string eLogin, string ePassword, bool eUseConnectionPool)
        {
            dbId = eDbIb;
            Name = eName;
            DataBaseType = eDataBaseType;
            ServerLocation = eServerLocation;
            DataBaseName = eDataBaseName;
            Login = eLogin;
            Password = ePassword;
            UseConnectionPool = eUseConnectionPool;
        }

        public int DbId
        {
            get { return dbId; }
        }

        /// <summary>
        /// Null throws ArgumentNullException, and an empty value or one longer than 50 characters
        /// throws ArgumentException. A 50-character name passes and a 51-character one fails.
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Name");
                if (value == string.Empty)
                    throw new ArgumentException("Name");
                if (value.Length > 50)
                    throw new ArgumentException("Name");

                name = value;
            }
        }

        public DBType DataBaseType
        {
            get { return dataBaseType; }
            set { dataBaseType = value; }
        }

        public string ServerLocation
        {
            get { return serverLocation; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("ServerLocation");
                if (value == string.Empty)
                    throw new ArgumentException("ServerLocation");
                // Server location and database name allow up to 1024 characters, far more than the
                // 50 allowed for name and login.
                if (value.Length > 1024)
                    throw new ArgumentException("ServerLocation");

                serverLocation = value;
            }
        }

        public string DataBaseName
        {
            get { return dataBaseName; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("DataBaseName");
                if (value == string.Empty)
                    throw new ArgumentException("DataBaseName");
                if (value.Length > 1024)
                    throw new ArgumentException("DataBaseName");

                dataBaseName = value;
            }
        }

        public string Login
        {
            get { return login; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Login");
                if (value == string.Empty)
                    throw new ArgumentException("Login");
                if (value.Length > 50)
                    throw new ArgumentException("Login");

                login = value;
            }
        }

        /// <summary>
        /// Unlike Login, an empty password is accepted; only null and lengths over 50 are rejected.
        /// </summary>
        public string Password
        {
            get { return password; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("Password");
                if (value.Length > 50)
                    throw new ArgumentException("Password");

                password = value;
            }
        }

        /// <summary>
        /// Passed as the pooling flag to DataProvider.Connect. It is independent of a function's
        /// UseSharedConnection, which decides whether ExecutableSession reuses a session.
        /// </summary>
        public bool UseConnectionPool
        {
            get { return useConncetionPool; }
            set { useConncetionPool = value; }
        }

        #region ICloneable Members

        public object Clone()
        {
            return new Connection(dbId, name, dataBaseType, serverLocation, dataBaseName, login, password,
                                  useConncetionPool);
        }

        #endregion
    }

    internal static class DomainConstants
    {
        public static readonly int DefaultDbId = -1;
    }
}
