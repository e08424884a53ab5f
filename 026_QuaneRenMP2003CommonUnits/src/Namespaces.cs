// Namespaces that other parts import with "using" but that hold no types.
namespace QuaneRen.MP2003.CommonUnits.Entity { }
namespace QuaneRen.MP2003.CommonUnits.EntityChangeProvider { }
