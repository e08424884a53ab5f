using System;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    /// <summary>
    /// Represents an application user.
    /// </summary>
    public class User
    {
        #region Constructor

        /// <summary>
        /// The name must not be null. The database id is fixed for the life of the object, while
        /// the name can change later.
        /// </summary>
        public User(int dbId, string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            this.dbId = dbId;
            this.name = name;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Represents the database id of the user (which is used in order to
        /// find correspondent bussiness entity).
        /// </summary>
        private int dbId;

        /// <summary>
        /// Represents the user name.
        /// </summary>
        private string name;

        #endregion

        #region Properties

        /// <summary>
        /// Database id of the user.
        /// </summary>
        public int DbId
        {
            get { return dbId; }
        }

        /// <summary>
        /// User name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        #endregion
    }
}
