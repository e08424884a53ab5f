/*
 * Represents one user's session, identified by a new GUID made at construction and stamped with
 * authentication and last-use times from the local clock. Equals and GetHashCode use only that
 * GUID, so two instances match only if they carry the same session GUID, whatever their user or
 * data. OutOfUseTime is the idle time since construction or the last ResetLastUseTime call.
 * Dispose may run only once, and subclasses add cleanup by overriding ProceedDisposing.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication {
    public class UserSession : IDisposable {
        private Guid sessionGuid = System.Guid.Empty;
        private int userIdentifier;
        private object userData;
        private DateTime authenticationTime;
        private DateTime lastUseTime;
        private bool wasDisposed;

        public UserSession(int eUserIdentifier) {
            this.userIdentifier = eUserIdentifier;
            this.sessionGuid = Guid.NewGuid();
            this.authenticationTime = DateTime.Now;
            this.lastUseTime = DateTime.Now;
        }

        public Guid SessionGuid {
            get {
                return this.sessionGuid;
            }
        }

        public int UserIdentifier {
            get {
                return this.userIdentifier;
            }
        }

        public object UserData {
            get {
                return this.userData;
            }
            set {
                this.userData = value;
            }
        }

        public DateTime AuthenticationTime {
            get {
                return this.authenticationTime;
            }
        }

        public DateTime LastUseTime {
            get {
                return this.lastUseTime;
            }
        }

        /// <summary>
        /// Computed on every read from DateTime.Now, so the value grows until ResetLastUseTime is
        /// called.
        /// </summary>
        public TimeSpan OutOfUseTime {
            get {
                return DateTime.Now - this.lastUseTime;
            }
        }

        public void ResetLastUseTime() {
            this.lastUseTime = DateTime.Now;
        }

        /// <summary>
        /// Any non-UserSession argument, null included, compares unequal.
        /// </summary>
        public override bool Equals(object obj) {
            UserSession sessionObj = obj as UserSession;
            if(sessionObj == null) {
                return false;
            }

            return this.sessionGuid.Equals(sessionObj.sessionGuid);
        }

        public override int GetHashCode() {
            return this.sessionGuid.GetHashCode();
        }

        internal bool WasDisposed {
            get { return this.wasDisposed; }
        }

        #region IDisposable Members

        /// <summary>
        /// The flag is set before ProceedDisposing runs, so a second Dispose throws
        /// InvalidOperationException even if the first one's cleanup failed.
        /// </summary>
        public void Dispose() {
            if(this.wasDisposed) {
                throw new InvalidOperationException();
            }

            this.wasDisposed = true;
            ProceedDisposing();

        }

        protected virtual void ProceedDisposing() {
        }

        #endregion
    }
}
