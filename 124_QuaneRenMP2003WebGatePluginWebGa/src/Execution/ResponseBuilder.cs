/*
 * Builds the response packet for a finished query. CreatePacket sets the status code, which is 200
 * unless the four-argument constructor gives another, and echoes the CallId parameter as a header.
 * CreateResponse then chooses a writer by query type. Each writer opens a Results section in the
 * builder's XMLPluginDocument and writes the affected-row count, the scalar value or the table. It
 * then closes the document and stores it, UTF-8 encoded, as the packet body. When this is called
 * from RequestExecutor.CreateResponse, any exception here is wrapped as a response-packet plugin
 * error.
 */
using System;
using System.Data;
using System.Text;

using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution
{
    /// <summary>
    /// Построитель ответа плагина.
    /// </summary>
    public sealed class ResponseBuilder
    {
        private IHttpRequestPacket incomingPacket;
        private ParamParser parametersParser;
        private SQLQueryType queryType;
        private XMLPluginDocument xmlDocument = new XMLPluginDocument();

        private int resultCode = 200;

        private ResponseBuilder()
        { }

        public ResponseBuilder(IHttpRequestPacket eIncomingPacket, ParamParser eParametersParser, SQLQueryType eQueryType)
        {
            this.incomingPacket = eIncomingPacket;
            this.parametersParser = eParametersParser;
            this.queryType = eQueryType;
        }

        public ResponseBuilder(int eResultCode, IHttpRequestPacket eIncomingPacket, ParamParser eParametersParser, SQLQueryType eQueryType)
        {
            this.resultCode = eResultCode;
            this.incomingPacket = eIncomingPacket;
            this.parametersParser = eParametersParser;
            this.queryType = eQueryType;
        }

        /// <summary>
        /// Создает пакет ответа в соответствии с типом запроса.
        /// </summary>
        /// <param name="queryResult">Результат запроса.</param>
        /// <returns>Пакет ответа.</returns>
        public IHttpResponsePacket CreateResponse(Object queryResult)
        {
            switch (this.queryType)
            {
                case SQLQueryType.NonQuerySQL:
                    return CreateNonQueryResponse(queryResult);
                case SQLQueryType.SelectScalarQuerySQL:
                    return CreateScalarResponse(queryResult);
                case SQLQueryType.SelectQuerySQL:
                    return CreateQueryResponse(queryResult);
                default:
                    // Any other query type throws ArgumentException.
                    throw new ArgumentException();
            }
        }

        public HttpResponsePacketBase CreatePacket()
        {
            HttpResponsePacketBase packet = new HttpResponsePacketBase(resultCode);
            // Counting first avoids calling GetParam for an absent CallId, but a CallId given more
            // than once still makes GetParam throw. CallId is a system parameter, so it is read
            // from the URL even when the request has a body.
            if (parametersParser.GetParamCount(UrlSysParameter.CallId) > 0)
                packet.Headers.Add(UrlSysParameter.CallId, parametersParser.GetParam(UrlSysParameter.CallId));
            return packet;
        }
        
        private HttpResponsePacketBase CreateNonQueryResponse(Object queryResult)
        {
            HttpResponsePacketBase packet = CreatePacket();
			
            xmlDocument.Open(true);            
            xmlDocument.OpenSection(ResponseBuilder.resultSectionName);
            // The result must be a boxed int. A value of 3 writes AffectedRowsCount 3, while null
            // throws ArgumentNullException and any other type fails the cast.
            if (queryResult == null)
                throw new ArgumentNullException("queryResult");
            xmlDocument.Write(ResponseBuilder.affectedRowsSectionName, (int)queryResult);
            xmlDocument.CloseSection();            
            xmlDocument.Close();

            packet.EntityBody = Encoding.UTF8.GetBytes(xmlDocument.XMLDocument);
            return packet;
        }
       
        private IHttpResponsePacket CreateScalarResponse(Object queryResult)
        {
            HttpResponsePacketBase packet = CreatePacket();
        
            xmlDocument.Open(true);            
            xmlDocument.OpenSection(ResponseBuilder.resultSectionName);
            // A null scalar writes an empty Results section with no ScalarValue element.
            if (queryResult != null)
            {
                // The type test is exact. A byte array is written as base64, while every other
                // value goes through ToString, which formats numbers and dates with the current
                // culture.
                if (queryResult.GetType() == typeof(byte[]))
                {
                    xmlDocument.WriteBase64(ResponseBuilder.scalarValueSectionName, (byte[])queryResult);
                }
                else
                {
                    xmlDocument.Write(ResponseBuilder.scalarValueSectionName, queryResult.ToString());
                }
            }
            xmlDocument.CloseSection();            
            xmlDocument.Close();

            packet.EntityBody = Encoding.UTF8.GetBytes(xmlDocument.XMLDocument);
            return packet;
        }

        private IHttpResponsePacket CreateQueryResponse(Object queryResult)
        {
            HttpResponsePacketBase packet = CreatePacket();
            
            xmlDocument.Open(true);
            xmlDocument.OpenSection(ResponseBuilder.resultSectionName);
            if (queryResult == null)
                throw new ArgumentNullException("queryResult");
            // Anything that is not a DataTable throws ArgumentException.
            DataTable dataTable = queryResult as DataTable;
            if (dataTable == null)
                throw new ArgumentException("queryResult");            
            // An unnamed table is renamed ResultQuery, and this changes the caller's DataTable
            // object itself.
            if (dataTable.TableName == String.Empty)
                dataTable.TableName = ResponseBuilder.defaultTableName;            
            xmlDocument.Write(dataTable);            
            xmlDocument.CloseSection();
            xmlDocument.Close();

            packet.EntityBody = Encoding.UTF8.GetBytes(xmlDocument.XMLDocument);
            return packet;
        }

        /// <summary>
        /// These strings are the XML element and table names that appear in every response body.
        /// </summary>
        private static readonly string resultSectionName = "Results";
        private static readonly string scalarValueSectionName = "ScalarValue";
        private static readonly string defaultTableName = "ResultQuery";
        private static readonly string affectedRowsSectionName = "AffectedRowsCount";
    }
}
