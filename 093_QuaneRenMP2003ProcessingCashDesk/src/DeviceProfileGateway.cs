/*
 * Loads and saves the devices attached to a local cash profile, along with each device's
 * parameters and subsystems, through three table executors. Load reads the device rows for a
 * profile, queries each device's parameters and subsystems, and maps them into a DevicesProfile.
 * Save first deletes devices and subsystems marked as removed. It then merges every remaining
 * device into three combined tables and saves them in device, parameter, subsystem order. The two
 * CreateNewDevice overloads reserve a primary key for a new device without writing any rows.
 */
#region Using directives
using System.Collections.Generic;
using System.Data;

using QuaneRen.Devices;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Gateway for local devices profile
	/// </summary>
	public class DeviceProfileGateway : BaseDbGateway, IDevicesProfileGateway
	{
		private DeviceDbExecutor deviceDbExecutor;
		private DeviceParameterDbExecutor deviceParameterDbExecutor;
		private DeviceSubsystemDbExecutor deviceSubsystemDbExecutor;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceProfileGateway"/> class.
		/// </summary>
		/// <param name="contextManager">The context manager.</param>
		/// <param name="permissionChecker">The permission checker.</param>
		public DeviceProfileGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			: base(contextManager, permissionChecker)
		{
			// All three executors receive the same context manager that is passed to the base
			// gateway, so every read and write here goes through that one context.
			deviceDbExecutor = new DeviceDbExecutor(contextManager, false);
			deviceParameterDbExecutor = new DeviceParameterDbExecutor(contextManager, false);
			deviceSubsystemDbExecutor = new DeviceSubsystemDbExecutor(contextManager, false);
		}

		/// <see cref="IDevicesProfileGateway.Load"/>
		public DevicesProfile Load(int localCashProfileId)
		{
			List<Device> devices = new List<Device>();

			// Each row is one device of the profile, and its parameters and subsystems are fetched
			// separately. A profile with 3 devices therefore costs 1 + 3 × 2 = 7 queries.
			foreach (DataRow row in deviceDbExecutor.Load(localCashProfileId).Rows)
			{
				// The device id read from the row keys both child lookups below, while the row
				// itself goes to the mapper.
				int deviceId = System.Convert.ToInt32(row[SyncConst.LocalCashDevice.LocalCashDeviceId]);
				var devParams = DeviceParameterMapper.CreateFromTable(deviceParameterDbExecutor.Load(deviceId));
				var devSubSys = DeviceSubsystemMapper.CreateFromTable(deviceSubsystemDbExecutor.Load(deviceId));
				devices.Add(DeviceMapper.CreateFromRow(row, devSubSys, devParams, PermissionChecker));
			}

			// With no device rows the profile is still returned, holding an empty device list.
			return new DevicesProfile(localCashProfileId, devices);
		}

		/// <see cref="IDevicesProfileGateway.Save"/>
		public void Save(DevicesProfile deviceProfile)
		{
			// Removed devices are deleted before anything is written, together with their
			// subsystems and parameters (see DeleteDevices).
			DeleteDevices(deviceProfile.Devices.RemovedItems);

			// Start with empty tables that have each mapper's schema, so the per-device tables
			// below can be merged into them and saved in one call per executor.
			DataTable devTbl = DeviceMapper.CreateTable();
			DataTable devParamsTbl = DeviceParameterMapper.CreateTable();
			DataTable devSubsTbl = DeviceSubsystemMapper.CreateTable();

			foreach (Device device in deviceProfile.Devices)
			{
				// Subsystems removed from a device that is kept are deleted here, before the
				// merged save writes the remaining ones.
				DeleteSubsystems(device.Sybsystems.RemovedItems, device.IdDevice);
				devTbl.Merge(DeviceMapper.CreateTable(device, deviceProfile.LocalProfileId));
				devParamsTbl.Merge(DeviceParameterMapper.CreateTable(device.Parameters, device.IdDevice));
				devSubsTbl.Merge(DeviceSubsystemMapper.CreateTable(device.Sybsystems, device.IdDevice));
			}

			// Devices are saved before their parameters and subsystems, and all three saves run
			// after every deletion above.
			deviceDbExecutor.Save(devTbl);
			deviceParameterDbExecutor.Save(devParamsTbl);
			deviceSubsystemDbExecutor.Save(devSubsTbl);
		}

		/// <summary>
		/// Creates new device by existing.
		/// </summary>
		/// <param name="deviceInfo">The device info.</param>
		/// <returns>New device</returns>
		public Device CreateNewDevice(DeviceInfo deviceInfo)
		{
			// Reserve the next key of the device table for the new device. This method writes no
			// device row, so the device reaches the database only through a later Save of a
			// profile that holds it.
			int pk = ReservePK(SyncConst.LocalCashDevice.TableName, SyncConst.LocalCashDevice.LocalCashDeviceId);
			return new Device(pk, deviceInfo.DeviceDriver.DeviceName, deviceInfo.DeviceType, deviceInfo.DeviceDriver.DefaultPort);
		}

		/// <summary>
		/// Creates new device by existing (with parameters).
		/// </summary>
		/// <param name="device">The device.</param>
		/// <param name="parameters">The parameters.</param>
		/// <returns>New device</returns>
		public Device CreateNewDevice(Device device, ICollection<QuaneRen.Globals.Parameter> parameters)
		{
			int pk = ReservePK(SyncConst.LocalCashDevice.TableName, SyncConst.LocalCashDevice.LocalCashDeviceId);
			// The copy takes its name, type and port from the source device but gets a fresh id
			// and none of the source's subsystems. The given parameters are applied afterwards.
			Device newDevice = new Device(pk, device.DeviceName, device.DeviceType, device.DevicePort);
			newDevice.SaveDeviceParameters(parameters);
			return newDevice;
		}

		#region Private methods

		/// <summary>
		/// Deletes the subsystems.
		/// </summary>
		/// <param name="deviceSubsystems">The device subsystems.</param>
		/// <param name="deviceId">The device id.</param>
		private void DeleteSubsystems(ICollection<DeviceSubsystems> deviceSubsystems, int deviceId)
		{
			// The subsystems are mapped into a table keyed by the device id, and that table is
			// handed to the executor's Delete.
			deviceSubsystemDbExecutor.Delete(DeviceSubsystemMapper.CreateTable(deviceSubsystems, deviceId));
		}

		/// <summary>
		/// Deletes the parameters.
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <param name="deviceId">The device id.</param>
		private void DeleteParameters(Dictionary<int, string> parameters, int deviceId)
		{
			deviceParameterDbExecutor.Delete(DeviceParameterMapper.CreateTable(parameters, deviceId));
		}

		/// <summary>
		/// Deletes the devices.
		/// </summary>
		/// <param name="devices">The devices.</param>
		private void DeleteDevices(ICollection<Device> devices)
		{
			// For each device the child rows go first: current subsystems, subsystems already
			// marked removed, and parameters. The device row comes last, built with 0 as its
			// profile id because that table only feeds Delete.
			foreach (var device in devices)
			{
				DeleteSubsystems(device.Sybsystems, device.IdDevice);
				DeleteSubsystems(device.Sybsystems.RemovedItems, device.IdDevice);
				DeleteParameters(device.Parameters, device.IdDevice);
				deviceDbExecutor.Delete(DeviceMapper.CreateTable(device, 0));
			}
		}

		#endregion
	}
}
