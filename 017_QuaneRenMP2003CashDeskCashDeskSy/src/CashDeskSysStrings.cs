using System.Resources;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Texts of the cash desk domain (CashDeskSysStrings.resx): looked up by number, by name, or by the
	/// name constants below.
	/// </summary>
	public class CashDeskSysStrings
	{
		public const string AccessDenied = "AccessDenied";
		public const string CASHDESKINTERFACE_CardNotFound = "CASHDESKINTERFACE_CardNotFound";
		public const string COUPNOTFOUND = "COUPNOTFOUND";
		public const string ERROR_BankTerminalNotConnected = "ERROR_BankTerminalNotConnected";

		private static readonly ResourceManager resourceManager = new ResourceManager(
			"QuaneRen.MP2003.CashDesk.CashDeskSys.CashDeskSysStrings", typeof(CashDeskSysStrings).Assembly);

		public static string GetString(int id)
		{
			return GetString(id.ToString());
		}

		public static string GetString(string name)
		{
			return resourceManager.GetString(name);
		}
	}

	/// <summary>
	/// Numbers of the texts that the domain names (CashDeskSysStrings.GetString((int)key)).
	/// </summary>
	public enum CashDeskSysStringKeys
	{
		PostponedReceiptNotFoundString = 3001,
		PostponedReceiptErrorString = 3002,
		ChairNumberCaptionString = 3003,
		IncorrectChairNumber = 3004,
		Permissions_PermissionsInvalidMessage = 3005,
		Modificators = 3006
	}

	/// <summary>
	/// Numbers of the message window's captions.
	/// </summary>
	public enum CashDeskSysStringCode
	{
		Information = 3101,
		Warning = 3102,
		Error = 3103,
		Question = 3104,
		AddedText = 3105
	}
}
