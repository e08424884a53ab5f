using QuaneRen.Devices;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using System.Collections.Generic;
using System.Data;
using System;

// The gateway interfaces of the processing cash desk (callers: 091, 098, 023, 120), with the members of the
// 093 gateway classes that implement them.
namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;

	/// <summary>
	/// Implemented by CashColorsGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashColorsGateway
	{
		CashColors Load(int cashProfileId);
		void Save(CashColors cashColors, int cashProfileId);
	}

	/// <summary>
	/// Implemented by CashFastKeysGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashFastKeysGateway
	{
		CashFastKeys Load(int cashProfileId);
		void Save(CashFastKeys cashFastKeys, int cashProfileId);
	}

	/// <summary>
	/// Implemented by CashIOGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashIOGateway
	{
		void Save(CashIO cashIO);
		CashIO CreateNew(Sess sess);
	}

	/// <summary>
	/// Implemented by CashParametersGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashParametersGateway
	{
		CashParameters Load(int cashProfileId);
		void Save(CashParameters cashParameters, int cashProfileId);
	}

	/// <summary>
	/// Implemented by CashReqGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashReqGateway
	{
		int? Load(string key);
		void Save(int sareaId, int systemId, string key, int value);
		int ReserveLocalKeys(int sareaId, int systemId, CashDesk.CashReqKey keyType, uint count);
	}

	/// <summary>
	/// Implemented by CashSlotGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashSlotGateway
	{
		CashSlot Load(int slotNumber);
		void Save(CashSlot cashSlot);
		void Delete(int slotNumber);
	}

	/// <summary>
	/// Implemented by DataSyncClntGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IDataSyncClntGateway
	{
		string Load(string key);
		Dictionary<string, string> LoadAll();
	}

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

	/// <summary>
	/// Implemented by LocalProfileGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ILocalProfileGateway
	{
		LocalProfile[] LoadProfiles();
		void SaveProfiles(ICollection<LocalProfile> profiles);
		void SaveProfile(LocalProfile profile);
	}

	/// <summary>
	/// Implemented by PCashProfileGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IPCashProfileGateway
	{
		PCashProfile Load(int cashProfileId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId);
		PCashProfile LoadBySarea(int sareaId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId);
		void Save(PCashProfile pcashProfile);
		OnlineProfileInfo[] LoadOnlineProfilesInfo();
	}

	/// <summary>
	/// Implemented by RPArtDirGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IRPArtDirGateway
	{
		RPArtDirInfo Load(string artKey);
		int MaxArtNum { get; }
		void Save(RPArtDirInfo prArtDirInfo);
		void DeleteAll();
	}

	/// <summary>
	/// Implemented by SalesGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISalesGateway
	{
		void Save(IDocumentForPrint documentForPrint);
		CashDesk.OfflineReceiptDataSet LoadPaymentByDate(DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNumAndDate(string fiscalNumber, DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNumAndDate(Int32 systemNumber, DateTime dateTime);
		CashDesk.OfflineReceiptDataSet LoadAllPayment();
		CashDesk.OfflineReceiptDataSet LoadPaymentByFRecNum(String fiscalNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentBySRecNum(Int32 systemNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayId(Int32 workDayId);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndFRecNum(Int32 workDayId, String fiscalNumber);
		CashDesk.OfflineReceiptDataSet LoadPaymentByWorkDayIdAndSRecNum(Int32 workDayId, Int32 systemNumber);
	}

	/// <summary>
	/// Implemented by SessEndGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISessEndGateway
	{
		SessEnd Load(int sessID, int systemID, int sareaID);
		SessEnd Load(Sess sess);
		void Save(SessEnd sessEnd);
	}

	/// <summary>
	/// Implemented by SessGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISessGateway
	{
		Sess LoadLast();
		Sess LoadLast(WorkDay workDay);
		void Save(Sess sess);
		Sess CreateNew(WorkDay workDay);
	}

	/// <summary>
	/// Implemented by WorkDayEndGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IWorkDayEndGateway
	{
		WorkDayEnd Load(int workDayID, int systemID, int sareaID);
		WorkDayEnd Load(WorkDay workDay);
		void Save(WorkDayEnd workDayEnd);
	}

	/// <summary>
	/// Implemented by WorkDayGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IWorkDayGateway
	{
		WorkDay LoadLast();
		WorkDay LoadLast(int sareaID, int systemID);
		WorkDay CreateNew(int systemId, int sareaId);
		void Save(WorkDay workDay);
	}

	/// <summary>
	/// Implemented by ZRepGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IZRepGateway
	{
		void Save(ZRep zRep);
		ZRep GreateNew(WorkDay workDay);
	}
}
