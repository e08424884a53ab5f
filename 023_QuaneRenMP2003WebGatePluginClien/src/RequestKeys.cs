// Request types, item keys and target systems of the loyalty requests that the client modules
// (CreateClientWithCard, UpdateClient, SetCard) file; the numbers are those of 084's request
// enums (RequestType, ClientRequestKey, CardRequestKey, CreateClientWithCardRequestKey), new
// members come after them.
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>Тип запроса на изменение клиента или карты.</summary>
	public enum RequestTypes
	{
		ObjectUpdate = RequestType.UpdateClient,
		CardChangeProperty = RequestType.UpdateCard
	}

	/// <summary>Элементы запросов на изменение клиента и карты.</summary>
	public enum RequestItemTypes
	{
		OwnerID = ClientRequestKey.ClientID,
		OwnerName = ClientRequestKey.ClientName,
		OwnerBlockingFlag = ClientRequestKey.Locked,
		OwnerEMail = ClientRequestKey.Email,
		OwnerPhone = ClientRequestKey.Phone,

		CardDisplayNumber = CardRequestKey.CardName,
		CardLongCode = CardRequestKey.CardCode,
		PaymentBySalary = CardRequestKey.IsPayment,
		CardIsBlock = CardRequestKey.Locked
	}

	/// <summary>Элементы запроса на создание клиента с картой.</summary>
	public enum RequestItems
	{
		ClientGroup = CreateClientWithCardRequestKey.GroupID,
		ClientName = CreateClientWithCardRequestKey.ClientName,
		ClientBirthday = CreateClientWithCardRequestKey.ClientBirthday,
		ClientBlockFlag = CreateClientWithCardRequestKey.Locked,
		ClientEMail = CreateClientWithCardRequestKey.Email,
		ClientPhone = CreateClientWithCardRequestKey.Phone,
		ClientCardCode = CreateClientWithCardRequestKey.CardCode,
		ClientPW = CreateClientWithCardRequestKey.PINCode,
		CurrencyOfCard = 15,
		BonusClientNotes = 16
	}

	/// <summary>Целевая система запроса: обработка в процессинге (как у открытия счёта 091).</summary>
	public enum ESystem
	{
		ProcessingDelayed = 10
	}

	/// <summary>Целевая система локального запроса: кассы (4, как у локальных запросов 091).</summary>
	public enum RequestTargetSystemTypes
	{
		LocalSystemId = 4
	}

	/// <summary>Целевые системы локального запроса на изменение клиента.</summary>
	public enum CommonTypes
	{
		PCashDeskTargets = RequestTargetSystemTypes.LocalSystemId
	}
}

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI
{
	/// <summary>Картинки страниц настроек плагина (пул 1, авторизация 2, база данных 3).</summary>
	public enum ImageIndex
	{
		Profile = 4
	}
}
