// Namespaces the waiter site's files (080, 082, 083) import that hold no types of their own in this copy.
namespace QuaneRen.MP2003.Web.WebSupport.JScriptAPI { }
namespace QuaneRen.MP2003.Web.WebSupport.MasterPageServices { }
namespace QuaneRen.Globals.Localization { }
namespace QuaneRen.Globals.Drawing { }
namespace QuaneRen.MP2005.Globals { }
namespace QuaneRen.MP2003.CommonUnits.Utils { }
namespace QuaneRen.MP2003.CommonUnits.Logging { }
namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers.NullRow { }
namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers.Converters { }
namespace WebGateCashDeskPluginConstants { }
