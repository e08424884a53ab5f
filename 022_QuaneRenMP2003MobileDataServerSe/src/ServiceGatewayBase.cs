/*
 * Base for gateways that create a DataProvider and call Connect(true) on it at construction, then
 * call Disconnect once on Dispose; derived classes reach the provider through a protected property
 * and call CheckDisposed before each use.
 */
using System;
using QuaneRen.MP2003.Documents.Gateways;

namespace QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways {

    public class ServiceGatewayBase : IDisposable {

        /// <summary>
        /// Provide access to the Database
        /// </summary>
        private DataProvider dataProvider = null;
        private bool isDisposed = false;

        protected ServiceGatewayBase() {
            dataProvider = new DataProvider();
            dataProvider.Connect(true);
        }

        public void Dispose() {
            if (isDisposed) {
                return;
            }
            // The finally marks the object disposed even if Disconnect throws, so a second Dispose
            // returns at once instead of trying to disconnect again.
            try {
                if (dataProvider != null) {
                    dataProvider.Disconnect();
                }
            }
            finally {
                isDisposed = true;
            }
        }

        protected DataProvider DataProvider {
            get {
                return dataProvider;
            }
        }

        protected virtual bool IsDisposed {
            get {
                return isDisposed;
            }
        }
        
        protected void CheckDisposed() {
            if (isDisposed) {
                throw new ObjectDisposedException(GetType().ToString());
            }
        }

    }
}
