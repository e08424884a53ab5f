/*
 * Contract for objects that create a control under a given template control, set its state and
 * unload.
 */
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.ContentManagment
{
    public interface IContentController
    {
        Control CreateControl(TemplateControl parentControl);

        void SetState();

        void Unload();
    }


}
