// Namespaces that the processing cash desk files (092, 093, 095, 098) import with "using" but that hold no types they use.
namespace QuaneRen.MP2003.Globals.CashDesk.Routines { }
namespace QuaneRen.MP2003.Globals.Routines { }
namespace QuaneRen.MP2003.Globals.DataAccess { }
namespace QuaneRen.MP2003.Globals.DAOInterfaces { }
namespace QuaneRen.MP2003.Globals.SQL { }
namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ExtraPreview { }
namespace QuaneRen.MP2003.DataProviders.MyIBAUI { }
