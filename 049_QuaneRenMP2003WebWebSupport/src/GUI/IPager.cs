/*
 * Contract for a paged view: moving forward, back, to the first or last page or to a given page,
 * flags for the edges, the current index, rows per page, the page count, and mapping a row on the
 * page to a global index.
 */
using System.Web.UI.WebControls;

namespace QuaneRen.MP2003.Web.WebSupport.GUI
{
    public interface IPager
    {
        void Back();
        
        void Bind(int pageIndex);
        
        void Bind();
        
        void BindToFirstElement();
        
        void BindToLastElement();

        bool IsFirst { get; }

        bool IsLast { get; }

        void Forward();

        int CurrenPageIndex { get; set; }

        int MaxRowsCount { get; set; }

        int PageCount { get; }

        int GetGlobalIndexByCurrentPageIndex(int currentPageElementIndex);
    }
}
