// Namespaces that the message clients import with "using" but that hold no types.
namespace QuaneRen.MP2003.CashDesk.CashDeskSys.CashDeskEventService { }
namespace QuaneRen.MP2003.Globals.CashDesk.Plugin { }
namespace QuaneRen.MP2003.Globals.CashDesk.CashDeskParams { }
