/*
 * Declares an empty PerformanceMonitor class with only a constructor.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    class PerformanceMonitor
    {
        public PerformanceMonitor()
        {
            
        }
    }
}
