// A namespace that the executors import with "using" but that holds no types.
namespace MP2005Globals { }
