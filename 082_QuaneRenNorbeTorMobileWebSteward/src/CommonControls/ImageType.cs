/*
 * Lists the image kinds a control can show; None comes first, so it is the default value of the
 * enum.
 */
using QuaneRen.POSWebPanels;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public enum ImageType
    {
        None,
        Start,
        Stop,
        Pause,
        Check,
        Delete,
        Edit,
        Add,
        Time,
        Configuration3,
        ArrowRight
    }
}
