/*
 * Saves a DataTable through the inherited provider, throwing ObjectDisposedException once the
 * gateway is disposed.
 */
using System.Data;

namespace QuaneRen.MP2003.MobileDataServer.Service.Documents.Gateways {
    public class TableGateway : ServiceGatewayBase {

        public void SaveData(DataTable dataTable) {
            CheckDisposed();
            DataProvider.SaveData(dataTable);
        }

    }
}
