using System;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
    /// <summary>
    /// Represents base session.
    /// </summary>
    public abstract class BaseSession : ISession
    {
        #region Fields

        /// <summary>
        /// Stores the user for which the session is created.
        /// </summary>
        private User user;

        /// <summary>
        /// Stores the session ID.
        /// </summary>
        private Guid guid;

        /// <summary>
        /// Indicates whether the session is opened or not.
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// Stores the session creation time.
        /// </summary>
        private DateTime creationTime;

        /// <summary>
        /// Stores the session open time.
        /// </summary>
        private DateTime openTime;

        #endregion

        #region Properties

        /// <summary>
        /// PermissionChecker this session uses to make access decisions.
        /// </summary>
        public abstract IPermissionChecker PermissionChecker { get; }

        /// <summary>
        /// Access to the user.
        /// </summary>
        public User User
        {
            get { return user; }
        }

        /// <summary>
        /// Access to the session guid.
        /// </summary>
        public Guid Guid
        {
            get { return guid; }
        }

        /// <summary>
        /// Indicates whether the session is opened or not.
        /// </summary>
        public bool IsOpened
        {
            get { return isOpened; }
        }

        /// <summary>
        /// Access to the session creation time.
        /// </summary>
        public DateTime CreationTime
        {
            get { return creationTime; }
        }

        /// <summary>
        /// Access to the session opening time.
        /// </summary>
        public DateTime OpenTime
        {
            get { return openTime; }
        }

        #endregion

        #region Events

        public event EventHandler OnOpened;
        public event EventHandler OnClosed;

        #endregion

        #region Methods

        /// <summary>
        /// Returns instance of a requested gateway.
        /// </summary>
        /// <typeparam name="TGateway">Type of the requested gateway.</typeparam>
        /// <returns>Instance of a requested gateway.</returns>
        public abstract TGateway GetGateway<TGateway>();

        #endregion

        #region Constructor Of BaseSession

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="user">User for which the session is created.</param>
        public BaseSession(User user)
        {
            if (user == null)
            {
                throw new ArgumentNullException("user");
            }

            this.user = user;

            // Every session gets a new id and creation time here, even if it is never opened.
            guid = Guid.NewGuid();

            creationTime = DateTime.Now;
        }

        #endregion

        #region Internal Operations

        /// <summary>
        /// Opens the session.
        /// </summary>
        internal void Open()
        {
            // A session can be opened only once until it is closed; a second Open throws.
            if (isOpened)
            {
                throw new InvalidOperationException("Session is already opened!");
            }

            // The derived hook runs before the session is marked open. If it throws, IsOpened
            // stays false and no OpenTime or event is set.
            OnOpening();

            isOpened = true;

            openTime = DateTime.Now;

            // OpenTime is set before the event fires, so handlers see the current value.
            if (OnOpened != null)
            {
                OnOpened(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Protected Operations

        /// <summary>
        /// Called when the session is being opened.
        /// Used as an extension point for derived classes.
        /// </summary>
        protected abstract void OnOpening();

        #endregion

        #region Public Operations

        /// <summary>
        /// Closes the session.
        /// </summary>
        public virtual void Close()
        {
            // Closing a session that is not open throws, so Close cannot be called twice in a row.
            if (!isOpened)
            {
                throw new InvalidOperationException("Session is not opened!");
            }

            // The derived hook runs while IsOpened is still true. The manager's OnClosed handler
            // runs after it and removes the session from its list.
            OnClosing();

            isOpened = false;

            if (OnClosed != null)
            {
                OnClosed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Protected Operations

        /// <summary>
        /// Called when the session is being closed.
        /// Used as an extension point for derived classes.
        /// </summary>
        protected abstract void OnClosing();

        #endregion
    }
}
