// Namespaces the invoice editor site's files (064) import that hold no types of their own in this copy.
namespace QuaneRen.Globals.Extensions { }
namespace QuaneRen.MP2003.Web.WebSupport.Controllers { }
namespace QuaneRen.MP2003.Web.WebSupport.Common.Controllers { }
