/*
 * Contract for fetching the client group that a given client belongs to.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface IClientLoader {

		ClientGroup GetClentGroup(Client client);
	}
}
