/*
 * Abstracts the host environment behind interfaces: defaults for log files, the newline and the
 * base directory, plus hardware identifiers such as MAC addresses, CPU and USB device IDs and full
 * port names. IEnvironmentFactory hands out one implementation of each.
 */
using System;

namespace QuaneRen.Globals
{
	public interface ISysEnvironment
	{
		string GetTargetSiteName(Exception ex);

		int DefaultLogCodePage { get; }
		string DefaultLogName { get; }
		string NewLine { get; }
		string BaseDirectory { get; }
	}

	public interface IEnvironmentFactory
	{
		ISysEnvironment SysEnvironment { get; }
		IHardwareEnvironment HardwareEnvironment { get; }
	}

	public interface IHardwareEnvironment
	{
		string[] MACAddresses { get; }
		string FirstMACAddress { get; }
		string[] ROMDeviceAddresses { get; }
		string GetFullComPortName(int portNum);
		string GetFullLptPortName(int portNum);
		string[] GetCpuIDs();
		System.Collections.Generic.Dictionary<string, string> GetUsbDeviceIDs();
	}
}
