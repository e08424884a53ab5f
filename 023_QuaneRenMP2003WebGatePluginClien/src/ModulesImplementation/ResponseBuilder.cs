/*
 * Serialises a module's result into an XML plugin document: a result-code section always comes
 * first, followed by a result-table section when the DataSet parser reports a table. Both
 * data-bearing responses share one path, since the POST overload that takes a DataSet simply calls
 * BuildGetResponse.
 */
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	/// <summary>
	/// Summary description for ResponseBuilder.
	/// </summary>
	/// 
	internal sealed class ResponseBuilder : IResponseBuilder
	{
		#region Constructors
		public ResponseBuilder()
		{
		}
		#endregion	

		#region Public Members
		/// <summary>
		/// The parameterSet and moduleName arguments are not used here, so callers may pass null
		/// for them.
		/// </summary>
		public string BuildGetResponse(System.Data.DataSet resultDataSet, ParameterSet parameterSet, string moduleName)
		{
			XMLPluginDocument xmlPluginDocument = new XMLPluginDocument();
			ResponseParser responseParser = ResponseParser.CreateDataSetResponseParser(resultDataSet);
			
			xmlPluginDocument.Open(true);
			AddResultCode(responseParser.ResultCode, xmlPluginDocument);
			if (responseParser.HasResultTable)
				AddResultQuery(responseParser.ResultTable, xmlPluginDocument);
			xmlPluginDocument.Close();
			return xmlPluginDocument.XMLDocument;
		}

		/// <summary>
		/// Builds a reply that holds only a result code, used when a request fails before its
		/// module runs, such as on parameter errors.
		/// </summary>
		public string BuildPostResponse(int responseCode, string moduleName)
		{
			XMLPluginDocument xmlPluginDocument = new XMLPluginDocument();
			xmlPluginDocument.Open(true);
			AddResultCode(responseCode, xmlPluginDocument);
			xmlPluginDocument.Close();
			return xmlPluginDocument.XMLDocument;
		}

		public string BuildPostResponse(DataSet resultDataSet, string moduleName)
		{
			return BuildGetResponse(resultDataSet, null, moduleName);
		}
		#endregion

		#region Private Members
		private void AddResultCode(int resultCode, XMLPluginDocument pluginDocument)
		{
			pluginDocument.OpenSection(ResponseConstants.resultCodeSectionName);
			pluginDocument.Write(ResponseConstants.resultCodeNodeName, resultCode);
			pluginDocument.CloseSection();
		}

		private void AddResultQuery(DataTable resultTable, XMLPluginDocument xmlDocument)
		{
			if (resultTable != null)
			{
				// Renames the caller's DataTable in place before writing, so every result table
				// appears under the same name whatever the module called it.
				resultTable.TableName = ResponseConstants.resultTableName;
				xmlDocument.OpenSection(ResponseConstants.resultTableSectionName);
				xmlDocument.Write(resultTable);
				xmlDocument.CloseSection();
			}
		}
		#endregion
	}
}
