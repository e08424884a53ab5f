/*
 * Contract that exposes an identifying Guid and a name for a mode controller.
 */
using System;

namespace QuaneRen.MP2003.Web.WebSupport.ControlModesManagment
{
    public interface IBaseModeController
    {
        Guid Guid { get; }
        string Name { get; }   
    }
}
