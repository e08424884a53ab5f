/*
 * Loads the list of halls over HTTP. LoadHalls builds a Get request for the hall-list method
 * through the base gateway and fills a DataTable from the common response. It then hands that
 * table to HallMapper, which turns it into the Hall objects returned to the caller.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
	public class HallGateway : BaseGateway
	{
		private HallMapper hallMapper;

		public HallGateway(RequestExecutor eRequestExecutor)
			: base(eRequestExecutor)
		{
			hallMapper = new HallMapper();
		}

		public IEnumerable<Hall> LoadHalls()
		{
			HttpClientRequest request = CreateRequest(LoadHallsConstants.MethodName, RequestType.Get);

			DataTable table;
			GetCommonResponseTable(request, out table);

			return (hallMapper.CreateFromTable(table));
		}
	}
}
