using System.Data;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators
{
	/// <summary>
	/// Интерфейс, проставляющий настоящие значения в определенную позицию не настоящего параметра конструктора.
	/// </summary>
	public interface IParameterCreator
	{
        /// <summary>
        /// Возвращает признак необходимости использования дополнительного параметра 
        /// при проставлении нового значения
        /// </summary>
        /// <returns></returns>
        bool NeedToUseAdditionalParameter { get; }
        /// <summary>
        /// вызывается перед созданием каждого экземпляра и создает новое значения параметра
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
		object CreateParameter(DataRow row);
	}
}
