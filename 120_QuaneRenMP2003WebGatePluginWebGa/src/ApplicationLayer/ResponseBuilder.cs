/*
 * Builds the XML response strings for the cash-desk plugin. Each public method creates a fresh
 * XMLPluginDocument, opens it, writes a result-code section, closes it and returns its XML text.
 * The GET path and the data-set POST path take the code from a parser built over the result
 * DataSet, and add a result-table section only when that parser reports a table. The code-only
 * POST path writes just the code it is given. Open must precede every section write, and Close
 * must precede reading XMLDocument.
 */
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer
{
	#region using

    using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
    using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
    using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
    using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing;

	#endregion

	class ResponseBuilder : IResponseBuilder
	{
        public ResponseBuilder() {}

		public string BuildGetResponse(DataSet resultDataSet, ParameterSet parameterSet, string moduleName)
		{
            var pluginDocument = new XMLPluginDocument();
            // The parser supplies both the result code and the optional result table, so the
            // DataSet is read only through it.
            var parser = ResponseParser.CreateDataSetResponseParser(resultDataSet);  
         
            pluginDocument.Open(true);
            
            // writing common result code attribute
				AddResultCode(parser.ResultCode, pluginDocument);
			
            // writing result set
            if (parser.HasResultTable)
			{
                AddResultQuery(parser.ResultTable, pluginDocument);
			}
			
            pluginDocument.Close();

            // XMLDocument is read only after Close, so the returned text holds the whole closed
            // document.
            return pluginDocument.XMLDocument;
		}

		/// <summary>
		/// Used when there is no DataSet. For example, the execution handler answers parameter
		/// errors with only a result code.
		/// </summary>
		public string BuildPostResponse(int responseCode, string moduleName)
		{
            var pluginDocument = new XMLPluginDocument();
            pluginDocument.Open(true);
			
            // writing common result code attribute
			AddResultCode(responseCode, pluginDocument);
			
            pluginDocument.Close();

            return pluginDocument.XMLDocument;
		}

        public string BuildPostResponse(DataSet resultDataSet, string moduleName) 
        {
            var pluginDocument = new XMLPluginDocument();
            var parser = ResponseParser.CreateDataSetResponseParser(resultDataSet);
            
            pluginDocument.Open(true);
            
		    AddResultCode(parser.ResultCode, pluginDocument);
				
		    if (parser.HasResultTable)
		    {
                AddResultQuery(parser.ResultTable, pluginDocument);
		    }

            pluginDocument.Close();

            return pluginDocument.XMLDocument;
        }

		/// <summary>
		/// The code sits in its own section holding a single node, so every response carries it in
		/// the same place.
		/// </summary>
		private void AddResultCode(int resultCode, XMLPluginDocument pluginDocument)
		{
            pluginDocument.OpenSection(ResponseConstants.resultCodeSectionName);
            pluginDocument.Write(ResponseConstants.resultCodeNodeName, resultCode);
            pluginDocument.CloseSection();
		}

        /// <summary>
        /// When the table is null, nothing is written and the response holds only the result-code
        /// section.
        /// </summary>
        private void AddResultQuery(DataTable resultTable, XMLPluginDocument xmlDocument)
        {
            // if datatable is present
            if (resultTable != null)
            {
                // table name required
                resultTable.TableName = ResponseConstants.resultTableName;
                // The table was renamed in place just above, so the caller's DataTable keeps the
                // fixed name after this call.
                xmlDocument.OpenSection(ResponseConstants.resultTableSectionName);
                xmlDocument.Write(resultTable);
                xmlDocument.CloseSection();
            }
        }
    }
}
