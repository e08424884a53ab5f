// Namespaces that the gateways import with "using" but that hold no types.
namespace QuaneRen.MP2003.SAMRequestService.RequestDataAccess.Command { }
namespace QuaneRen.MP2003.SAMRequestService.RequestDataAccess.Management { }
