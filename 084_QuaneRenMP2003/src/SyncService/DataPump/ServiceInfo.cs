namespace QuaneRen.MP2003.SyncService.DataPump
{
    using System;

    /// <summary>
    /// Raised when data arrives. Setting Cancel lets a handler ask the raiser to skip processing.
    /// </summary>
    public class NewDataEventArgs : EventArgs
    {
        private bool cancel;
        /// <summary>
        /// The true initializer is always overwritten by the constructor.
        /// </summary>
        private bool isNewData = true;

        public NewDataEventArgs(bool isNewData)
        {
            this.isNewData = isNewData;
        }

        public bool IsNewData
        {
            get
            {
                return this.isNewData;
            }
        }
        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }
    }


    /// <summary>
    /// Reports whether a receive pass completed successfully.
    /// </summary>
    public class EndReceiveDataEventArgs : EventArgs
    {
        private bool isSuccessful = true;

        public EndReceiveDataEventArgs(bool isSuccessful)
        {
            this.isSuccessful = isSuccessful;
        }

        public bool IsSuccessful
        {
            get
            {
                return this.isSuccessful;
            }
        }
    }
    /// <summary>
    /// Raised before a cycle starts. A handler can set Cancel to veto it.
    /// </summary>
    public class StartCycleRequestEventArgs : EventArgs
    {
        private bool cancel;

        public StartCycleRequestEventArgs()
        {
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }
    }

    /// <summary>
    /// Reports whether a sync cycle ended successfully.
    /// </summary>
    public class EndCycleEventArgs : EventArgs
    {
        private bool isSuccessful = true;

        public EndCycleEventArgs(bool isSuccessful)
        {
            this.isSuccessful = isSuccessful;
        }

        public bool IsSuccessful
        {
            get
            {
                return this.isSuccessful;
            }
        }
    }

    /// <summary>
    /// Raised before a command query. A handler can set Cancel to suppress it.
    /// </summary>
    public class QueryCommandEventArgs : EventArgs
    {
        private bool cancel;

        public QueryCommandEventArgs()
        {
        }

        public bool Cancel
        {
            get
            {
                return this.cancel;
            }
            set
            {
                this.cancel = value;
            }
        }
    }

    /// <summary>
    /// Names a directory that was updated and the number of records it received.
    /// </summary>
    public class DirUpdatedEventArgs : EventArgs
    {
        private string dirName = null;
        private int numRecords;

        public DirUpdatedEventArgs(string dirName, int numRecords)
        {
            this.dirName = dirName;
            this.numRecords = numRecords;
        }

        public string DirName
        {
            get
            {
                return this.dirName;
            }
        }

        public int NumRecords
        {
            get
            {
                return this.numRecords;
            }
        }

    }

    /// <summary>
    /// Carries a licence change: deny all, allow all, or a per-id allow list.
    /// </summary>
    public class LicUpdatedEventArgs : EventArgs
    {
        public enum UpdateType
        {
            DenyAll = 0,
            AllowAll = 1,
            /// <summary>
            /// Value 3, not 2. Keep the number stable if these values are stored or transmitted.
            /// </summary>
            UseList = 3,
        }
        private System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, bool>> licInfoList = null;
        private UpdateType licUpdateType;

        /// <summary>
        /// With this constructor LicInfoList stays null, even if UseList is passed.
        /// </summary>
        public LicUpdatedEventArgs(UpdateType licUpdateType)
        {
            this.licUpdateType = licUpdateType;
        }

        /// <summary>
        /// Always marks the update as UseList. The list is kept by reference, not copied.
        /// </summary>
        public LicUpdatedEventArgs(System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, bool>> licInfoList)
        {
            this.licUpdateType = UpdateType.UseList;
            this.licInfoList = licInfoList;
        }

        public UpdateType LicUpdateType
        {
            get
            {
                return this.licUpdateType;
            }
        }

        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<int, bool>> LicInfoList
        {
            get
            {
                return this.licInfoList;
            }
        }
    }
}
