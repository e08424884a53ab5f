using System;
using System.Collections.Generic;
using System.Collections.Specialized;

using System.Text;
using System.Web;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution
{
    /// <summary>
    /// Класс для разбора входных параметров
    /// </summary>
    /// <remarks>
    /// Класс является потокобезопасным</remarks>
    public sealed class ParamParser
    {
        private IHttpRequestPacket requestPacket;

        /// <summary>
        /// Параметры из Url
        /// </summary>
        private NameValueCollection urlParameters = new NameValueCollection();

        /// <summary>
        /// Параметры из тела сообщения
        /// </summary>
        private NameValueCollection bodyParameters = new NameValueCollection();

        private ParamParser()
        {}

        /// <summary>
        /// Создает класс для разбора parameter из Uri
        /// </summary>
        /// <param name="eRequestPacket">Http-запрос</param>
        public ParamParser(IHttpRequestPacket eRequestPacket)
        {
            requestPacket = eRequestPacket;
            ParseParameters();
        }

        /// <summary>
        /// Получает количество параметров с указанным именем
        /// </summary>
        /// <param name="paramName">Имя параметра</param>
        /// <returns>Количество параметров с именем paramName.</returns>
        public int GetParamCount(string paramName)
        {
            string[] values = GetValues(paramName);
            if (values == null)
                return 0;
            return values.Length;
        }

        /// <summary>
        /// Получает первое значение параметра с указанным именем.
        /// </summary>
        /// <param name="paramName">Имя параметра.</param>
        /// <returns>Значение параметра paramName.
        /// Исключение для множественного параметра.
        /// Если параметр отсутствует, то возвращается null.</returns>
        /// <exception cref="PluginException">Если множественный параметр с именем paramName.</exception>
        public string GetParam(string paramName)
        {
            string[] values = GetValues(paramName);
            if (values == null)
                return null;
            if (values.Length > 1)
                throw RequestExecutor.GetPluginException(string.Format(CultureStrings.MultipleParamException, paramName), null);
            return values[0]; 
        }

        // Получает массив значения по имени параметра
        private string[] GetValues(string paramName)
        {
            string[] parameters;
            // When a body is present, ordinary parameters come only from the body and URL values
            // of the same name are ignored.
            if (this.IsSystemParam(paramName) || !requestPacket.HasEntityBody)
                parameters = this.urlParameters.GetValues(paramName);
            else
                parameters = this.bodyParameters.GetValues(paramName);
            return parameters;
        }
        
        // Проверка является ли параметр, системным
        private bool IsSystemParam(string paramName)
        {
            // Case-insensitive match, so "funcname" and "FuncName" are both treated as system
            // parameters.
            return paramName.ToUpper() == UrlSysParameter.CallId.ToUpper() ||
                paramName.ToUpper() == UrlSysParameter.FuncName.ToUpper() ||
                paramName.ToUpper() == UrlSysParameter.PluginId.ToUpper();
        }

        // Тело сообщения разбирается в отдельный список параметров,
        // параметры, переданные в Uri, копируются в отдельный список параметров
        private void ParseParameters()
        { 
            if (requestPacket.HasEntityBody)
            {
                // HasEntityBody with a null body is a malformed packet and fails parsing before
                // any lookup.
                if (requestPacket.EntityBody == null)
                    throw RequestExecutor.GetPluginException(CultureStrings.EntityBodyNull, null);

                string inputParameters = Encoding.UTF8.GetString(requestPacket.EntityBody);
                bodyParameters = this.Parse(inputParameters);
            }

            // Copied so the service and method names added below do not alter the packet's own
            // collection.
            urlParameters = new NameValueCollection(requestPacket.UrlParameters); //копирование в список параметров       

            // The plugin id and function name taken from the URL path are added as extra values;
            // if the query string also has them, GetParam sees two values and throws.
            string serviceName = HttpHelper.GetServiceName(requestPacket.Url);
            if (serviceName != String.Empty)
                urlParameters.Add(UrlSysParameter.PluginId, serviceName);

            string methodName = HttpHelper.GetMethodName(requestPacket.Url);
            if (methodName != String.Empty)
                urlParameters.Add(UrlSysParameter.FuncName, methodName);
        }

        // Разбор строки вида name1=value1&name2=value2;
        // пары с пустым именем или значением пропускаются
        private NameValueCollection Parse(string inputString)
        {
            NameValueCollection result = new NameValueCollection();

            char delimetr = '&';
            char equalsTag = '=';

            List<string> queryValuesString = new List<string>();
            int index = inputString.IndexOf(delimetr);
            while (index >= 0)
            {
                string partString = inputString.Substring(0, index);
                inputString = inputString.Substring(index + 1, inputString.Length - (index + 1));
                queryValuesString.Add(partString);
                index = inputString.IndexOf(delimetr);
            }
            queryValuesString.Add(inputString);

            foreach (string queryString in queryValuesString)
            {
                int equals = queryString.IndexOf(equalsTag);
                // Requires a non-empty name and value: "a=1" is kept, "=1", "a=" and "a" are
                // dropped.
                if (equals >= 1 && equals != queryString.Length - 1)
                {
                    string name = queryString.Substring(0, equals);
                    string value = queryString.Substring(equals + 1, queryString.Length - (equals + 1));
                    // A value with a second raw '=' such as "a=1=2" is dropped entirely; an
                    // encoded "%3D" passes and decodes to '='.
                    if (value.IndexOf(equalsTag) == -1)
                    {
                        name = HttpUtility.UrlDecode(name);
                        value = HttpUtility.UrlDecode(value);
                        result.Add(name, value);
                    }
                }
            }

            return result;
        }
    }
}
