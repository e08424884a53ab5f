/*
 * Declares a parameterless delegate type whose only result is a bool.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal delegate bool CheckTerminatedHandler();
}
