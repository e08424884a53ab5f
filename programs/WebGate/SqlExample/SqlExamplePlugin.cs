// Example plug-in of 124 WebGateSqlCore, which ships as a library with no concrete plug-in:
// one function, GetConfig, runs one parameterised query whose value comes from the URL
// (http://host:port/0E1D4C4A-6A0B-4F3E-9C51-7B2D3F5A8E10/GetConfig?key=Port).
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Execution;
using SqlParameter = QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain.Parameter;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlExample
{
    /// <summary>Пример SQL-плагина на WebGateSqlCore.</summary>
    public class SqlExamplePlugin : IWebGatePlugin
    {
        /// <summary>Идентификатор плагина.</summary>
        public static readonly string ID = "0E1D4C4A-6A0B-4F3E-9C51-7B2D3F5A8E10";

        private bool isInitialized;
        private bool isDisposed;
        private IServiceContainer serviceContainer;

        public string PluginID
        {
            get { return ID; }
        }

        public string PluginFriendlyName
        {
            get { return "WebGateSqlCore example"; }
        }

        public void Init(IServiceContainer eServiceContainer)
        {
            serviceContainer = eServiceContainer;
            PluginProfile.Initialize(new ExampleProfile());
            PluginProfile.Instance.ResetCache();
            isInitialized = true;
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        public IHttpResponsePacket Execute(IHttpRequestPacket packet)
        {
            return RequestExecutor.Execute(packet);
        }

        public IWebGatePluginSettingsProvider PluginSettingsProvider
        {
            get { return null; }
        }

        public ILicConsumer LicConsumer
        {
            get { return null; }
        }

        public IServiceContainer ServiceContainer
        {
            get { return serviceContainer; }
        }

        public void Dispose()
        {
            ExecutableSession.Dispose();
            isInitialized = false;
            isDisposed = true;
        }

        /// <summary>
        /// Профиль плагина: одна функция над базой из файла настроек (ключи DBConst, как у
        /// DataProvider.Connect).
        /// </summary>
        private class ExampleProfile : PluginProfile
        {
            public override string PluginIdValue
            {
                get { return ID; }
            }

            protected override ExecutableFunction[] GetFunctions()
            {
                Connection connection = new Connection(1, "WebGate",
                    (DBType)Enum.Parse(typeof(DBType), FileSettings.GetString(DBConst.dbType), true),
                    FileSettings.GetString(DBConst.srvLocation), FileSettings.GetString(DBConst.dbName),
                    FileSettings.GetString(DBConst.login), FileSettings.GetString(DBConst.psw, ""), false);
                Group group = new Group(1, connection, "Example", true);

                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(new SqlParameter(1, 1, "key", SyncConst.WebGateCfg.TableName, SyncConst.WebGateCfg.CfgKey));
                Function function = new Function(1, group.DbId, "GetConfig",
                    string.Format("select {0}, {1} from {2} where {0} = {3}key", SyncConst.WebGateCfg.CfgKey,
                        SyncConst.WebGateCfg.CfgValue, SyncConst.WebGateCfg.TableName, QueryParam.ParamsPref),
                    SQLQueryType.SelectQuerySQL, false, parameters);

                return new ExecutableFunction[] { new ExecutableFunction(function, group) };
            }
        }
    }
}
