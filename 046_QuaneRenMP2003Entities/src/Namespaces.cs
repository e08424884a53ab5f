// Namespaces that other parts import with "using" but that hold no types.
namespace QuaneRen.MP2003.Entities.Helpers { }
namespace QuaneRen.MP2003.Entities.Interfaces { }
