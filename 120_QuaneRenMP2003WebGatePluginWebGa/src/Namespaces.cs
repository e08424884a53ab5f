// Namespaces the waiter plug-in's files import that hold no types of their own in this copy.
namespace QuaneRen.MP2003.Globals.OutsideConstants { }
namespace QuaneRen.MP2003.Globals.Enumerations { }
namespace QuaneRen.MP2003.MSUserSession { }
namespace QuaneRen.MP2003.MSUserSession.MPCashDeskSession { }
namespace QuaneRen.MP2003.WebGateGlobals { }

namespace QuaneRen.MP2003.WebGate.Templates { }
namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.OperationSupport { }
namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SupportEntities { }
namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer.SessionInteractions { }
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesSettings { }
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Constants { }
namespace QuaneRen.Globals.Articles { }

namespace QuaneRen.MP2003.PCashDeskEntities.Constants
{
	/// <summary>Сессия кассира, от имени которой плагин официанта пишет заказы: без сессии.</summary>
	public enum Sessions
	{
		Empty = 0
	}

	/// <summary>Рабочий день заказов плагина официанта: текущий.</summary>
	public enum WorkDays
	{
		CurrentWorkDay = 0
	}
}
