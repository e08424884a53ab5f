/*
 * Maps each RequestType value to its description text from CultureStrings through a single switch
 * with fifteen named cases.
 */
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Entities.RequestEntities
{
	/// <summary>
	/// Описания типов запросов.
	/// </summary>
	public static class RequestTypeHelper
	{
		/// <summary>
		/// A new RequestType member needs its own case here, otherwise it gets the unknown
		/// description.
		/// </summary>
		public static string GetRequestTypeDescription(RequestType type)
		{
			switch (type)
			{
				case RequestType.OpenAccount:
					return CultureStrings.RequestTypeOpenAccount;
				case RequestType.CloseAccount:
					return CultureStrings.RequestTypeCloseAccount;
				case RequestType.BlockAccount:
					return CultureStrings.RequestTypeBlockAccount;
				case RequestType.UnblockAccount:
					return CultureStrings.RequestTypeUnblockAccount;
				case RequestType.SetMaxCredit:
					return CultureStrings.RequestTypeSetMaxCredit;
				case RequestType.CreateClient:
					return CultureStrings.RequestTypeCreateClient;
				case RequestType.UpdateClient:
					return CultureStrings.RequestTypeUpdateClient;
				case RequestType.LockClient:
					return CultureStrings.RequestTypeLockClient;
				case RequestType.UpdateCompany:
					return CultureStrings.RequestTypeUpdateCompany;
				case RequestType.UnlockClient:
					return CultureStrings.RequestTypeUnlockClient;
				case RequestType.CreateCard:
					return CultureStrings.RequestTypeCreateCard;
				case RequestType.UpdateCard:
					return CultureStrings.RequestTypeUpdateCard;
				case RequestType.LockCard:
					return CultureStrings.RequestTypeLockCard;
				case RequestType.UnlockCard:
					return CultureStrings.RequestTypeUnlockCard;
				case RequestType.CreateClientWithCard:
					return CultureStrings.RequestTypeCreateClientWithCard;
				// Any value not listed above, including a number cast to RequestType, falls back
				// to RequestTypeUnknown instead of throwing.
				default:
					return CultureStrings.RequestTypeUnknown;
			}
		}
	}
}
