using System.Collections.Generic;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Common;
using QuaneRen.MP2003.WebGate.HttpProvider;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>
    /// Поставщик Http провайдеров
    /// </summary>
    public sealed class HttpProviderFactory
    {
        #region Variables

        /// <summary>
        /// Хранилище загруженных из сборки драйверов
        /// </summary>
        private static Hashtable cachedProviders;

        #endregion

        #region Constructors
        /// <summary>
        /// Конструктор класса
        /// </summary>
        private HttpProviderFactory()
        {
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        static HttpProviderFactory()
        {
            cachedProviders = new Hashtable();
        }
        #endregion
        /// <summary>
        /// Загрузить Http провайдер по комплексному коду
        /// </summary>
        /// <param name="driverID">Идентификатор драйвера</param>
        /// <returns>http драйвер</returns>
        public static IHttpProvider LoadProvider(string driverID)
        {
            List<IHttpProvider> providersByID = new List<IHttpProvider>();

            // получим все интерфейсы всех Http провайдеров и отберем по идентификатору
            IHttpProvider[] allProviders = LoadAllProviders();
            foreach (IHttpProvider provider in allProviders)
            {
                // The ID match is exact, ordinal and case-sensitive.
                if (provider.DriverID == driverID)
                {
                    // The error is thrown as soon as a second match appears. A duplicate raises
                    // MPException, while a missing provider raises WebGateException.
                    if (providersByID.Count == 1)
                    {
                        throw new MPException(string.Format(CultureStrings.FoundSeveralHTTPProvidersByID, driverID));
                    }
                    providersByID.Add(provider);
                }
            }

            if (providersByID.Count == 0)
            {
                // Нет такой сборки или в сборке не найден класс
                throw new WebGateException(string.Format(CultureStrings.HTTPProviderNotFound, driverID));
            }

            // Reaching this line means exactly one provider matched.
            return providersByID[0];
        }
        /// <summary>Загрузить все Http провайдеры.</summary>
        /// <returns>Массив Http провайдеров.</returns>
        public static IHttpProvider[] LoadAllProviders()
        {
            return FactoryBase.LoadByInterface<IHttpProvider>();
        }   
    }
}
