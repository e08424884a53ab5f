using Domain = QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint
{
	using Entities = QuaneRen.MP2003.Entities;
	/// <summary>
	/// Интерфейс сервиса, вычисляющего системные номера для печати документов
	/// </summary>
	public interface ISystemNumbersService
	{
		/// <summary>
		/// Looks up the system article data for the given article key.
		/// </summary>
		Domain.RPArtDirInfo GetSystemArtCode( string artKey );
		/// <summary>
		/// Формирует системный номер для чека
		/// </summary>
		/// <returns>Возвращается системный номер чека</returns>
		int GetReceiptSystemNumber();
		/// <summary>
		/// Выдает значение сессии
		/// </summary>
		/// <returns>Возвращается сессия</returns>
		int GetSessId();
		/// <summary>
		/// Выдает код кассира
		/// </summary>
		/// <returns>Возвращается код кассира</returns>
		int GetCashierId();
		/// <summary>
		/// Выдает имя кассира
		/// </summary>
		/// <returns>Возвращается имя кассира</returns>
		string GetCashierName();
		/// <summary>
		/// Возвращает артикул для аналитики (суррогат) Артикул не найден
		/// </summary>
		MP2003.Entities.Article GetNotFoundArt(); 
		/// <summary>
		/// Возвращает артикул для аналитики (суррогат) Оплата со счета
		/// </summary>
		MP2003.Entities.Article GetChargeAccountArt();
	}
}
