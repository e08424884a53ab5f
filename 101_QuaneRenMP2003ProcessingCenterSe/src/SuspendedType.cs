/*
 * Enumerates three suspension states, with NotSuspended as the default value zero.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal enum SuspendedType
    {
        NotSuspended, Suspending, Suspended
    }
}
