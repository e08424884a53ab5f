/*
 * Declares the contract for listing, fetching by id, checking, saving, deleting and creating
 * Connection objects. DBInterfacesFactory stores one implementation and exposes it, and a new
 * connection comes back through an out parameter.
 */
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess
{
    /// <summary>
    /// Summary description for IConnectionGateway.
    /// </summary>
    public interface IConnectionGateway
    {
        Connection[] GetConnections();

        Connection GetConnection(int dbId);

        bool HasGroups(Connection connection);

        bool CanBeSaved(Connection connection);

        void SetConnection(Connection connection);

        void Delete(Connection conncetion);

        void CreateNewConnection (out Connection connection);
    }
}
