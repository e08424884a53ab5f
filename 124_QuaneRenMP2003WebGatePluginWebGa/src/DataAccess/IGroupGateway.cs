/*
 * Declares the contract for listing, checking, saving and deleting Group objects, held and exposed
 * by DBInterfacesFactory. A new group is created for a given Connection and returned through an
 * out parameter.
 */
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.DataAccess
{
    /// <summary>
    /// Summary description for IGroupGateway.
    /// </summary>
    public interface IGroupGateway
    {
        Group[] GetGroups();

        bool CanBeSaved(Group group);

        void SetGroup(Group group);

        void DeleteGroup(Group group);

        void CreateNewGroup(out Group group, Connection connection);
    }
}
