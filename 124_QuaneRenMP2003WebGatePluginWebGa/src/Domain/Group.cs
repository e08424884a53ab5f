/*
 * Models a named group with an active flag, tied to one Connection. The public constructor goes
 * through the Connection and Name setters, so it rejects a null connection or a name outside 1 to
 * 50 characters. Clone copies the connection through its own Clone instead of sharing it.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
    public class Group : ICloneable
    {
        #region fields

        /// <summary>
        /// Set only by the constructor and exposed without a setter, so it stays fixed for the
        /// object's life.
        /// </summary>
        private int dbId = DomainConstants.DefaultDbId;

        private Connection connection;
        private string name;
        private bool isActive;
        #endregion

        #region c-tors

        private Group(){}

        public Group(int eDbId, Connection eConnection, string eName, bool eIsActive)
        {
            this.dbId = eDbId;
            this.Connection = eConnection;
            this.Name = eName;
            this.isActive = eIsActive;
        }

        #endregion

        #region props

        public int DbId
        {
            get
            {
                return this.dbId;
            }
        }

        public Connection Connection
        {
            get
            {
                return this.connection;
            }
            set
            {
                // A null connection throws ArgumentNullException, which also makes the constructor
                // fail when no connection is given.
                if (value == null)
                {
                    throw new ArgumentNullException("Connection");
                }
                this.connection = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (value == null)
                {
                    // Null and empty names raise different exception types here,
                    // ArgumentNullException and ArgumentException, whereas Function and Parameter
                    // use ArgumentException for both.
                    throw new ArgumentNullException();
                }
                if (value == string.Empty)
                {
                    throw new ArgumentException();
                }
                if (value.Length > 50)
                {
                    throw new ArgumentException("Name");
                }
                this.name = value;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Passes a clone of the connection rather than the same object, so the copy does not
            // share that reference. The cast requires Connection.Clone to return a Connection.
            return new Group(this.dbId, (Connection)this.connection.Clone(), this.name, this.isActive);
        }

        #endregion
    }
}
