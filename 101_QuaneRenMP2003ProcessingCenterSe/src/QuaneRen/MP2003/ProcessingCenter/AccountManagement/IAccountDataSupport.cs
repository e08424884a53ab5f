using System.Data;

namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	/// <summary>
	/// Интерфейс, поддерживающий создание и загрузку информации о счете
	/// </summary>
    internal interface IAccountDataSupport
	{
		/// <summary>
		/// Информация о счете
		/// </summary>
		System.Data.DataRow AccountRow { get; }
	}
}
