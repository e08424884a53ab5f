/*
 * Turns one incoming request packet into a response. It parses the request parameters, checks the
 * plugin id and function name, and finds the function in PluginProfile. It then binds request
 * values into a PrepQuery, runs it through ExecutableSession and hands the result to
 * ResponseBuilder. Execute creates a fresh executor per call, so the parser field belongs to one
 * request while pluginId is shared static state. Every failure is logged when its exception is
 * built. Bad-request, service-unavailable and plugin exceptions leave Execute unchanged, and
 * anything else is wrapped as an unknown plugin error.
 */
using System;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution
{
	/// <summary>
	/// Статически исполняет, передаваемые HttpRequestPacket.
	/// </summary>
	/// <remarks>По всем возникающим ошибкам генерирует PluginException со стандартными настройками.</remarks>
	public class RequestExecutor
	{
        /// <summary>
        /// Static and overwritten by every constructor call. GetPluginException reads it, so static
        /// callers such as ExecutableSession and ParamParser tag their exceptions with the id from
        /// the latest executor.
        /// </summary>
        protected static string pluginId;
        protected ParamParser paramParser;
        protected readonly string pluginIdParamName;
        protected readonly string functionNameParamName;
        protected readonly string callIdParamName;

        protected RequestExecutor()
        {
            // PluginProfile.Initialize must run first; otherwise Instance throws
            // InvalidOperationException, which Execute wraps as an unknown plugin error.
            pluginId = PluginProfile.Instance.PluginIdValue;
            pluginIdParamName = UrlSysParameter.PluginId;
            functionNameParamName = UrlSysParameter.FuncName;
            callIdParamName = UrlSysParameter.CallId;
        }

		/// <summary>
		/// Выполняет HttpRequestPacket, используя профиль плагина, и возвращает ответ.
		/// </summary>
		/// <param name="packet">Запрос плагину.</param>
		/// <returns>Ответ запроса.</returns>
		/// <exception cref="PluginException">Если возникла непредвиденная ошибка.</exception>
		public static IHttpResponsePacket Execute(IHttpRequestPacket packet)
		{
			try
			{
                return new RequestExecutor().StartExecution(packet);
			}
			catch(WebGatePluginException)
			{
				throw;
			}
			catch(WebGateBadRequestException)
			{
				throw;
			}
			catch(WebGateServiceUnavailableException)
			{
				throw;
			}
			catch(Exception ex)
			{
                throw GetPluginException(CultureStrings.PluginUnknownError, ex);
			}
		}

        protected IHttpResponsePacket StartExecution(IHttpRequestPacket packet)
        {
            // The parser must exist before CheckParameters, PrepareQuery and CreateResponse run,
            // because all three read it.
            paramParser = new ParamParser(packet);
            string functionName = CheckParameters(packet);
            ExecutableFunction currentFunction = PrepareFunction(functionName);
            object executionResult = ExecuteFunction(currentFunction, packet);

            return CreateResponse(packet, currentFunction, executionResult);
        }

        protected string CheckParameters(IHttpRequestPacket packet)
        {
            string requestedPluginId = paramParser.GetParam(pluginIdParamName);
            if (requestedPluginId == null)
                throw GetParamMissException(pluginIdParamName);
            // The string comparison is ordinal and case-sensitive, so a request naming the plugin
            // in different letter case is rejected as a bad request.
            if (requestedPluginId != pluginId)
            {
                string message = string.Format(CultureStrings.PluginIdIncorrect, requestedPluginId, pluginId);
                throw GetWebGateBadRequestException(message);
            }
            
            string functionName = paramParser.GetParam(functionNameParamName);
            if (functionName == null)
                throw GetParamMissException(functionNameParamName);

            return functionName;
        }

        protected ExecutableFunction PrepareFunction(string functionName)
        {
            ExecutableFunction function = PluginProfile.Instance.FindFunctionByName(functionName);
            if (function == null)
            {
                throw GetWebGateBadRequestException(string.Format(CultureStrings.RequiredFunctionIsNotRegistered, functionName));
            }
            return function;
        }

        protected object ExecuteFunction(ExecutableFunction function, IHttpRequestPacket packet)
        {
            if (function == null)
                throw new ArgumentNullException("function");
            // Activity is checked before any parameters are bound, so a request to an inactive
            // function gets the unavailable error even if its parameters are missing.
            if (!function.IsActive)
            {
                throw GetWebGateServiceUnavailableException(string.Format(CultureStrings.RequiredFunctionIsNotActive, function.Name));
            }

            // PrepareQuery wraps every exception. A missing function parameter therefore reaches
            // the caller as a plugin exception around the bad-request one, and both messages are
            // logged.
            PrepQuery prepQuery = PrepareQuery(function.Function);

            return ExecutableSession.ExecuteQuery(function.QueryType, prepQuery, function.Conncetion, function.UseSharedConnection, function.Name);
        }

        protected IHttpResponsePacket CreateResponse(IHttpRequestPacket packet, ExecutableFunction function,
            object  queryResult)
        {
            try
            {
                ResponseBuilder builder = new ResponseBuilder(packet, paramParser, function.QueryType);
                return builder.CreateResponse(queryResult);
            }
            catch (Exception ex)
            {
                throw GetPluginException(CultureStrings.CreatingResponsePacketError, ex);
            }
        }

        private PrepQuery PrepareQuery(Function function)
        {
            try
            {
                IList<Domain.Parameter> parameters = function.Parameters;
                QueryParamCollection paramCollection = new QueryParamCollection();                    

                // Each parameter the function declares must appear exactly once in the request. An
                // absent parameter throws, and a repeated name makes GetParam throw. Values stay
                // strings and keep the declared order.
                for (int i = 0; i < parameters.Count; i++)
                {
                    string value = paramParser.GetParam(parameters[i].Name);
                    if (value == null)
                        throw GetParamMissException(parameters[i].Name);

                    QueryParam param = new QueryParam(parameters[i].Table, parameters[i].Field, parameters[i].Name, 
                            value);
                                        
                    paramCollection.Add(param);
                }
                
                return new PrepQuery(function.QueryText, paramCollection);
            }
            catch (Exception ex)
            {
                throw GetPluginException(string.Format(CultureStrings.CreatingPreparedQueryException, function.Name), ex);
            }

        }

        private Exception GetParamMissException(string paramName)
        {
            return GetWebGateBadRequestException(string.Format(CultureStrings.ParamMissing, paramName));
        }

        /// <summary>
        /// These helpers log and return the exception rather than throw it, so callers write throw
        /// GetPluginException(...). The returned exception carries the static pluginId.
        /// </summary>
        public static Exception GetPluginException(string message, Exception innerException)
        {
            Log.Write(message, Log.MessageType.Error);
            return new WebGatePluginException(message, innerException, pluginId);
        }

        private static WebGateBadRequestException GetWebGateBadRequestException(string message)
        {
            Log.Write(message, Log.MessageType.Error);
            return new WebGateBadRequestException(message);
        }

        private static WebGateServiceUnavailableException GetWebGateServiceUnavailableException(string message)
        {
            Log.Write(message, Log.MessageType.Error);
            return new WebGateServiceUnavailableException(message);
        }
    }
}
