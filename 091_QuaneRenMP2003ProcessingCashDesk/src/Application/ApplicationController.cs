/*
 * Declares an empty application controller with only a parameterless constructor.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Application
{
    class ApplicationController
    {
        public ApplicationController()
        {
        }
    }
}
