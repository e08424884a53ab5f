namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution {
	/// <summary>Модуль плагина, выполняемый обработчиком ExecutionHandlerBase.</summary>
	public abstract class ModuleExecutor : ModuleExecutorBase {
		protected ModuleExecutor(string eName, bool eIsPostModule)
			: base(eName, eIsPostModule) {
		}
	}
}
