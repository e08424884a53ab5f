namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits {
	/// <summary>
	/// Набор параметров запроса, который клиент просит вернуть (параметр Set GET-модуля).
	/// </summary>
	public enum RequestSet {
		/// <summary>Все параметры.</summary>
		All = 0
	}
}
