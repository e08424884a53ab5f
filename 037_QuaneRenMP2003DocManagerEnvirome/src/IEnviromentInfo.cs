namespace QuaneRen.MP2003.DocManager.Enviroment
{
	/// <summary>
	/// Интерфейс информации о среде выполнения
	/// </summary>
	public interface IEnviromentInfo
	{
		/// <summary>
		/// Уникальный идентификатор станции
		/// </summary>
		string StationID{get;}
	}
}
