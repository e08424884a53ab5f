// Namespaces the client forms plug-in's files import that hold no types of their own in this copy.
namespace QuaneRen.MP2003.ProcessingCashDesk.DbMappers { }
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Executors { }
