using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk
{
	/// <summary>
	/// Ключи строк запроса "клиент с картой и счётом" (по номерам CreateClientWithCardRequestKey, ключи счёта - после них).
	/// </summary>
	public static class RequestItemType
	{
		public const int ClientID = 9;
		public const int GroupClientName = (int)CreateClientWithCardRequestKey.GroupID;
		public const int ClientName = (int)CreateClientWithCardRequestKey.ClientName;
		public const int Birthday = (int)CreateClientWithCardRequestKey.ClientBirthday;
		public const int Locked = (int)CreateClientWithCardRequestKey.Locked;
		public const int Email = (int)CreateClientWithCardRequestKey.Email;
		public const int Phone = (int)CreateClientWithCardRequestKey.Phone;
		public const int DCardID = (int)CreateClientWithCardRequestKey.CardID;
		public const int DCardName = (int)CreateClientWithCardRequestKey.CardName;
		public const int DCardCode = (int)CreateClientWithCardRequestKey.CardCode;
		public const int IsPayment = (int)CreateClientWithCardRequestKey.IsPayment;
		public const int PinCode = (int)CreateClientWithCardRequestKey.PINCode;
		public const int AccountTypeID = 15;
		public const int AccountCurrencyID = 16;
		public const int AccountSum = 17;
		public const int AccountMaxCredit = 18;
		public const int IsBlocked = 19;
		public const int AccountComment = 20;
		public const int AccountKind = 21;
	}

	/// <summary>Вид сущности запроса к процессинговому центру.</summary>
	public enum RequestEntityType
	{
		Account = 1
	}

	/// <summary>Система-получатель локального запроса кассы (10 - процессинговый центр, как в запросе открытия счёта).</summary>
	public static class LrqTargetSystem
	{
		public const int Op = 10;
	}

	/// <summary>Вид локального запроса.</summary>
	public static class LRQ_State
	{
		public const int Confirmation = 1;
	}

	/// <summary>Ключи строк локального запроса: счёт (как AccountRequestKey.ID) и признак закрытия.</summary>
	public static class LRQ_Code
	{
		public const int ID = (int)AccountRequestKey.ID;
		public const int Close = 2;
	}

	/// <summary>Система-получатель запросов кассы.</summary>
	public enum TargetSystemTypes
	{
		CashDeskRequests = 1
	}

	/// <summary>Виды запросов кассы.</summary>
	public enum CashDeskRequestTypes
	{
		ClientDelete = 1,
		DCardDelete = 2
	}

	/// <summary>Вид операций по счёту, сумма которых запрашивается у процессингового центра (по видам документов счёта;
	/// центр считает обороты только документов пополнения, AccountDocTurnoverAction).</summary>
	public enum AccountOperationType
	{
		Reservation = (int)AccountDocType.AddDocument
	}

	/// <summary>Вид сообщения на индикаторе покупателя.</summary>
	public enum IndicatorMessegeType
	{
		CashDeskState = 0
	}

	/// <summary>Строки индикатора покупателя (номер строки для IndicatorManager.ShowMessage).</summary>
	public static class IndicatorLine
	{
		public const int FirstLine = 0;
		public const int SecondLine = 1;
	}
}

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.HardwareFormats
{
	/// <summary>Индикатор покупателя.</summary>
	public static class Indicator
	{
		/// <summary>Цвет сообщения (индикаторы кассы одноцветные: цвет не передаётся устройству).</summary>
		public enum MessageColor
		{
			Default,
			Red,
			Green
		}
	}
}
