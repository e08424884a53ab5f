using System;
using QuaneRen.MP2003.CommonUnits.MonitoredPoolSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer {
	/// <summary>Сервисы плагина: модули по имени, построитель ответа, пул подключений, сессии.</summary>
	public abstract class ServicesFactory {
		public abstract CommonModule GetModuleExecutor(string moduleName, Guid userSessionGuid);
		public abstract IResponseBuilder GetResponseBuilder(string moduleName);
		public abstract MonitoredLeasePoolBounder<IDbAccessor> GetPooledAccessor();
		public abstract IUserSessionStorage GetUserSessionStorage();
	}
}
