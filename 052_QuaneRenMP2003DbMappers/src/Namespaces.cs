// A namespace that the mappers import with "using" but that holds no types.
namespace QuaneRen.MP2003.Globals.Units { }
