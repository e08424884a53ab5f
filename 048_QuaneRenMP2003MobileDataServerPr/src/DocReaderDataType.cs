using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;

namespace QuaneRen.MP2003.MobileDataServer.Proxy.DocServiceProxy
{
	/// <summary>
	/// Data type codes carried in a packet header. Query codes run from 3 to 31 and their result
	/// codes start at 50. The numbers travel on the wire and are cast straight to and from int, so
	/// existing values must not be renumbered and must agree with the server. Each result code
	/// pairs with its query by name, but not by a fixed offset, so the pairing cannot be computed
	/// from the numbers. For example, GetDocByDocNumQuery is 26 while its result is 69, and
	/// GetDocHeaderByDocIDsQuery is 8 while its result is 55. Error (0) marks a packet whose
	/// payload is a message rather than a table, and the receive operation stops on it. A code that
	/// has no member here still casts without error and shows up as a bare number when printed.
	/// </summary>
	internal enum DocReaderDataType
	{
		
		/// <summary>
		/// Тип заголовка пакета равен Error. Пакет содержит сообщение об ошибке
		/// </summary>
		Error = 0,

		ErrorMessage = Error,

		/// <summary>
		/// Тип заголовка пакета равен Confirm
		/// </summary>
		Confirm = 1,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserByUserPswQuery
		/// </summary>
		GetSAUserByUserPswQuery = 3,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserProfileByUserPswQuery
		/// </summary>
		GetSAUserProfileByUserPswQuery = 4,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserPvgByUserPswQuery
		/// </summary>
		GetSAUserPvgByUserPswQuery = 5,

		/// <summary>
		/// Тип заголовка пакета равен GetOpenedTasksByUserIDQuery
		/// </summary>
		GetOpenedTasksByUserIDQuery = 6,

		/// <summary>
		/// Тип заголовка пакета равен GetDocByDocIDsQuery
		/// </summary>
		GetDocByDocIDsQuery = 7,

		/// <summary>
		/// Тип заголовка пакета равен GetDocHeaderByDocIDsQuery
		/// </summary>
		GetDocHeaderByDocIDsQuery = 8,

		/// <summary>
		/// Тип заголовка пакета равен GetDocItemsByDocIDQuery
		/// </summary>
		GetDocItemsByDocIDQuery = 9,

		/// <summary>
		/// Тип заголовка пакета равен GetDocFirmsByDocIDsQuery
		/// </summary>
		GetDocFirmsByDocIDsQuery = 10,

		/// <summary>
		/// Тип заголовка пакета равен GetAllCompanyGrpQuery
		/// </summary>
		GetAllCompanyGrpQuery = 11,

		/// <summary>
		/// Тип заголовка пакета равен GetCompanyByDocIDsQuery
		/// </summary>
		GetCompanyByDocIDsQuery = 12,

		/// <summary>
		/// Тип заголовка пакета равен GetWarehouseByDocIDsQuery
		/// </summary>
		GetWarehouseByDocIDsQuery = 13,

		/// <summary>
		/// Тип заголовка пакета равен PrepareTaskForPDTQuery
		/// </summary>
		PrepareTaskForPDTQuery = 14,

		/// <summary>
		/// Тип заголовка пакета равен GetAllGrpQuery
		/// </summary>
		GetAllGrpQuery = 15,

		/// <summary>
		/// Тип заголовка пакета равен GetAllTaxGrpQuery
		/// </summary>
		GetAllTaxGrpQuery = 16,

		/// <summary>
		/// Тип заголовка пакета равен GetAllBarcQuery
		/// </summary>
		GetAllBarcQuery = 17,

		/// <summary>
		/// Тип заголовка пакета равен GetArtByDocIDQuery
		/// </summary>
		GetArtByDocIDQuery = 18,

		/// <summary>
		/// Тип заголовка пакета равен GetUnitByDocIDQuery
		/// </summary>
		GetUnitByDocIDQuery = 19,

		/// <summary>
		/// Тип заголовка пакета равен GetPackByDocIDQuery
		/// </summary>
		GetPackByDocIDQuery = 20,

		/// <summary>
		/// Тип заголовка пакета равен GetExbarcByDocIDQuery
		/// </summary>
		GetExbarcByDocIDQuery = 21,

		/// <summary>
		/// Тип заголовка пакета равен PostponeTaskPrepareQuery
		/// </summary>
		PostponeTaskPrepareQuery = 22,

		/// <summary>
		/// Тип заголовка пакета равен FinishTaskPrepareQuery
		/// </summary>
		FinishTaskPrepareQuery = 23,

		/// <summary>
		/// Тип заголовка пакета равен PostponeTaskData
		/// </summary>
		PostponeTaskData = 24,

		/// <summary>
		/// Тип заголовка пакета равен FinishTaskData
		/// </summary>
		FinishTaskData = 25,

		/// <summary>
		/// Тип заголовка пакета равен GetDocByDocNumQuery
		/// </summary>
		GetDocByDocNumQuery = 26,

		/// <summary>
		/// Тип заголовка пакета равен GetDocSAreaByDocIDsQuery
		/// </summary>
		GetDocSAreaByDocIDsQuery = 27,

		/// <summary>
		/// Тип заголовка пакета равен GetSAreaWarehouseByDocIDsQuery
		/// </summary>
		GetSAreaWarehouseByDocIDsQuery = 28,

		/// <summary>
		/// Тип заголовка пакета равен CreateUserTaskQuery
		/// </summary>
		CreateUserTaskQuery = 29,

		/// <summary>
		/// Тип заголовка пакета равен GetTaskByIDQuery
		/// </summary>
		GetTaskByIDQuery = 30,

		/// <summary>
		/// Тип заголовка пакета равен CreateInvoiceByDeliveryOrderQuery
		/// </summary>
		CreateInvoiceByDeliveryOrderQuery = 31,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserByUserPswQueryResult
		/// </summary>
		GetSAUserByUserPswQueryResult = 50,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserProfileByUserPswQueryResult
		/// </summary>
		GetSAUserProfileByUserPswQueryResult = 51,

		/// <summary>
		/// Тип заголовка пакета равен GetSAUserPvgByUserPswQueryResult
		/// </summary>
		GetSAUserPvgByUserPswQueryResult = 52,

		/// <summary>
		/// Тип заголовка пакета равен GetOpenedTasksByUserIDQueryResult
		/// </summary>
		GetOpenedTasksByUserIDQueryResult = 53,

		/// <summary>
		/// Тип заголовка пакета равен GetDocByDocIDsQueryResult
		/// </summary>
		GetDocByDocIDsQueryResult = 54,

		/// <summary>
		/// Тип заголовка пакета равен GetDocHeaderByDocIDsQueryResult
		/// </summary>
		GetDocHeaderByDocIDsQueryResult = 55,

		/// <summary>
		/// Тип заголовка пакета равен GetDocItemsByDocIDQueryResult
		/// </summary>
		GetDocItemsByDocIDQueryResult = 56,

		/// <summary>
		/// Тип заголовка пакета равен GetDocFirmsByDocIDsQueryResult
		/// </summary>
		GetDocFirmsByDocIDsQueryResult = 57,

		/// <summary>
		/// Тип заголовка пакета равен GetAllCompanyGrpQueryResult
		/// </summary>
		GetAllCompanyGrpQueryResult = 58,
		
		/// <summary>
		/// Тип заголовка пакета равен GetCompanyByDocIDsQueryResult
		/// </summary>
		GetCompanyByDocIDsQueryResult = 59,

		/// <summary>
		/// Тип заголовка пакета равен GetWarehouseByDocIDsQueryResult
		/// </summary>
		GetWarehouseByDocIDsQueryResult = 60,

		/// <summary>
		/// Тип заголовка пакета равен PrepareTaskForPDTQueryResult
		/// </summary>
		PrepareTaskForPDTQueryResult = 61,

		/// <summary>
		/// Тип заголовка пакета равен GetAllGrpQueryResult
		/// </summary>
		GetAllGrpQueryResult = 62,

		/// <summary>
		/// Тип заголовка пакета равен GetAllTaxGrpQueryResult
		/// </summary>
		GetAllTaxGrpQueryResult = 63,

		/// <summary>
		/// Тип заголовка пакета равен GetAllBarcQueryResult
		/// </summary>
		GetAllBarcQueryResult = 64,

		/// <summary>
		/// Тип заголовка пакета равен GetArtByDocIDQueryResult
		/// </summary>
		GetArtByDocIDQueryResult = 65,

		/// <summary>
		/// Тип заголовка пакета равен GetUnitByDocIDQueryResult
		/// </summary>
		GetUnitByDocIDQueryResult = 66,

		/// <summary>
		/// Тип заголовка пакета равен GetPackByDocIDQueryResult
		/// </summary>
		GetPackByDocIDQueryResult = 67,

		/// <summary>
		/// Тип заголовка пакета равен GetExbarcByDocIDQueryResult
		/// </summary>
		GetExbarcByDocIDQueryResult = 68,

		/// <summary>
		/// Тип заголовка пакета равен GetDocByDocNumQueryResult
		/// </summary>
		GetDocByDocNumQueryResult = 69,

		/// <summary>
		/// Тип заголовка пакета равен GetDocSAreaByDocIDsQueryResult
		/// </summary>
		GetDocSAreaByDocIDsQueryResult = 70,

		/// <summary>
		/// Тип заголовка пакета равен GetSAreaWarehouseByDocIDsQueryResult
		/// </summary>
		GetSAreaWarehouseByDocIDsQueryResult = 71,

		/// <summary>
		/// Тип заголовка пакета равен CreateUserTaskQueryResult
		/// </summary>
		CreateUserTaskQueryResult  = 72,

		/// <summary>
		/// Тип заголовка пакета равен GetTaskByIDQueryResult
		/// </summary>
		GetTaskByIDQueryResult  = 73,

		/// <summary>
		/// Тип заголовка пакета равен CreateInvoiceQueryResult
		/// </summary>
		CreateInvoiceQueryResult  = 74,


		
	}

}
