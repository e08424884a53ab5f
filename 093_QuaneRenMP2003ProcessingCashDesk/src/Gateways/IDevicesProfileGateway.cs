using System.Collections.Generic;
using System.Data;
using QuaneRen.Devices;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by DeviceProfileGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IDevicesProfileGateway
	{
		DevicesProfile Load(int localCashProfileId);
		void Save(DevicesProfile deviceProfile);
		Device CreateNewDevice(DeviceInfo deviceInfo);
		Device CreateNewDevice(Device device, ICollection<QuaneRen.Globals.Parameter> parameters);
	}
}
