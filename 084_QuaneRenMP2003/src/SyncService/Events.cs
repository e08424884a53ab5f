using System;

namespace QuaneRen.MP2003.SyncService
{
    #region EventArgs' class definitions
    /// <summary>
    /// Represents the arguments for <see cref="TCPServer.OnInfoMessage"/> event.
    /// </summary>
    public class InfoEventArgs: EventArgs
    {
        /// <summary>
        /// Both fields are set only in the constructor and exposed through getters only, so every
        /// handler of one event sees the same values.
        /// </summary>
        private Globals.RoleType role;
        private string info;

        public InfoEventArgs(string info, Globals.RoleType role)
        {
            this.role = role;
            this.info = info;
        }
        
        #region Public properties

        /// <summary>
        /// Returns the role of the sender's of the event.
        /// </summary>
        public Globals.RoleType Role
        {
            get
            {
                return role;
            }
        }

        /// <summary>
        /// Returns the text of the message.
        /// </summary>
        public string Info
        {
            get
            {
                return info;
            }
        }
        #endregion

    }

    /// <summary>
    /// Represents the arguments for <see cref="TCPServer.OnSyncAction"/> event.
    /// </summary>
    public class SyncActionEventArgs: EventArgs
    {
        private Globals.SyncActionType actionType;
        private bool isSuccessful;

        /// <summary>
        /// A failed synchronisation still carries its action type, so handlers can tell which
        /// action failed without any other state.
        /// </summary>
        public SyncActionEventArgs(Globals.SyncActionType actionType, bool isSuccessful)
        {
            this.actionType = actionType;
            this.isSuccessful = isSuccessful;
        }

        #region Public properties

        /// <summary>
        /// Returns the action type.
        /// </summary>
        public Globals.SyncActionType ActionType
        {
            get
            {
                return actionType;
            }
        }

        /// <summary>
        /// Returns the value indicating if the synchronization process completed sucessfully.
        /// </summary>
        public bool IsSuccessful
        {
            get
            {
                return isSuccessful;
            }
        }
        #endregion
    }
    #endregion
}
