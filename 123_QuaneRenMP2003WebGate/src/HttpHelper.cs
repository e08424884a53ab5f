/*
 * Splits a request URL into path segments and picks the service and method names out of them.
 * GetSegments drops the query string and any scheme-plus-host prefix. Both name getters work from
 * its array, using the next-to-last and last entries after trimming a trailing slash.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>Вспомогательные методы для работы с URL.</summary>
    public class HttpHelper
    {
        private static char[] segmentsDelimiter = new char[] { '/' };
        private static char[] paramDelimiter = new char[] { '?' };
        private static string[] schemeDelimiter = { "//" };

        /// <summary>Получить массив сегментов URL.</summary>
        /// <param name="url">URL.</param>
        /// <returns>Массив сегментов URL.</returns>
        public static string[] GetSegments(string url)
        {
            // Only the text before the first '?' is kept, so a query string never becomes a
            // segment.
            string[] paramElems = url.Split(paramDelimiter);
            url = paramElems[0];
            string[] schemeElems = url.Split(schemeDelimiter, StringSplitOptions.None);
            // More than one "//" in the URL, for example a doubled slash inside the path, makes
            // the URL invalid.
            if (schemeElems.Length > 2)
            {
                throw new ArgumentException("invalid url format"); 
            }
            if (schemeElems.Length == 2)
            {
                // With a scheme, the part after "//" starts with the host, which lands in
                // segments[0]; the loop below skips it just as it skips the empty text before a
                // leading '/'.
                url = schemeElems[1];
            }
            string[] segments = url.Split(segmentsDelimiter);
            List<string> result = new List<string>();
            result.Add("/");
            if (segments.Length == 1)
            {
                return result.ToArray();
            }

            for (int i = 1; i < segments.Length; i++)
            {
                if (i < segments.Length - 1)
                {
                    result.Add(segments[i] + "/");
                }
                else if (segments[i] != "")
                {
                    result.Add(segments[i]);
                }
                
            }
            return result.ToArray();
        }

        /// <summary>Получить имя сервиса.</summary>
        /// <param name="url">Запрашиваемый URL.</param>
        /// <returns>Имя сервиса.</returns>
        public static string GetServiceName(string url)
        {
            // With three or more entries the service is the next-to-last one, so "/a/b/c" gives
            // "b" here and "c" from GetMethodName.
            string[] segments = GetSegments(url);
            if (segments.Length == 1)
            {
                return "";
            }
            else if (segments.Length == 2)
            {
                return RemoveLastSlash(segments[1]);
            }
            return RemoveLastSlash(segments[segments.Length-2]);
        }

        /// <summary>Получить имя метода.</summary>
        /// <param name="url">Запрашиваемый URL.</param>
        /// <returns>Имя метода.</returns>
        public static string GetMethodName(string url)
        {
            string[] segments = GetSegments(url);
            if (segments.Length < 3)
            {
                return "";
            }
            
            return RemoveLastSlash(segments[segments.Length - 1]);
        }

        private static string RemoveLastSlash(string val)
        {
            if (val.Length == 0)
            {
                return val;
            }
            if (val[val.Length-1] == '/')
            {
                val = val.Substring(0, val.Length-1);
            }
            return val;
        }
    }
}
