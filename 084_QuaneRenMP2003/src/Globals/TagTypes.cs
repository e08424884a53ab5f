namespace QuaneRen.MP2003.Globals
{
	/// <summary>
	/// Тип значения свойства (тега) фасовки: число, строка, двоичные данные
	/// (те же значения, что у PropertyValueType плагина WGWebCashDesk).
	/// </summary>
	public enum TagTypes
	{
		Number = 0,
		Str = 1,
		Binary = 2
	}
}
