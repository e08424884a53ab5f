using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer {
	/// <summary>Построитель XML-ответа модуля.</summary>
	public interface IResponseBuilder {
		string BuildGetResponse(DataSet resultDataSet, ParameterSet parameterSet, string moduleName);
		string BuildPostResponse(int responseCode, string moduleName);
		string BuildPostResponse(DataSet resultDataSet, string moduleName);
	}
}
