/*
 * Draws page navigation around an IPager: the current page number, up to two numbered links on
 * each side, ellipsis labels when more pages lie beyond, and first, previous, next and last
 * buttons that switch to disabled copies at either end. Initialize stores the pager and a
 * callback, then renders. Each click changes the pager's zero-based CurrenPageIndex, calls Bind,
 * redraws the numbers and then calls the callback so the host page can refresh its data. The
 * numbers shown are one-based.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Controls
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Web.WebSupport.GUI;

    public class PagerControl : UserControl
    {
        protected ImageButton firstButtonDisable;
        protected ImageButton previousButtonDisable;
        protected ImageButton firstButton;
        protected ImageButton previousButton;
        protected Label threeDotsLeft;
        protected LinkButton twoStepsLeft;
        protected LinkButton oneStepLeft;
        protected Label currentLabel;
        protected LinkButton oneStepRight;
        protected LinkButton twoStepsRight;
        protected Label threeDotsRight;
        protected ImageButton nextButton;
        protected ImageButton lastButton;
        protected ImageButton nextButtonDisable;
        protected ImageButton lastButtonDisable;

        private IPager pager;
        private BindHandler bindHandler;
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both arguments are required because every click handler uses them. The pager must be
        /// stored before ReflectPageNumbers runs, because that method reads it.
        /// </summary>
        public void Initialize(IPager ePager, BindHandler eBindHandler)
        {
            if (ePager == null)
                throw new ArgumentNullException("ePager");

            if (eBindHandler == null)
                throw new ArgumentNullException("eBindHandler");

            bindHandler = eBindHandler;
            pager = ePager;
            ReflectPageNumbers();
            this.DataBind();
        }

        public IPager Pager
        {
            get
            {
                return pager;
            }
        }

        private void ReflectPageNumbers()
        {
            // Example with PageCount 6 and CurrenPageIndex 2: the label shows 3, the left links
            // show 2 and 1, and the right links show 4 and 5. The left ellipsis is hidden because
            // 2 is not above 2, and the right one shows because 6 - 2 = 4 > 3.
            currentLabel.Text = (pager.CurrenPageIndex + 1).ToString();
            if (pager.CurrenPageIndex > 0) {
                oneStepLeft.Visible = true;
                oneStepLeft.Text = (pager.CurrenPageIndex).ToString();
                previousButton.Visible = true;
                previousButtonDisable.Visible = false;
                firstButton.Visible = true;
                firstButtonDisable.Visible = false;
            }
            else {
                oneStepLeft.Visible = false;
                previousButton.Visible = false;
                previousButtonDisable.Visible = true;
                firstButton.Visible = false;
                firstButtonDisable.Visible = true;
            }

            if ( pager.CurrenPageIndex > 1) {
                twoStepsLeft.Visible = true;
                twoStepsLeft.Text = (pager.CurrenPageIndex - 1).ToString();
            }
            else
                twoStepsLeft.Visible = false;


            // The right link and the next and last buttons appear only when a page follows the
            // current one, that is when index + 1 < PageCount. On index 5 of 6 pages the disabled
            // buttons show instead.
            if (pager.CurrenPageIndex  < pager.PageCount && pager.CurrenPageIndex + 1 < pager.PageCount )
            {
                oneStepRight.Visible = true;
                oneStepRight.Text = (pager.CurrenPageIndex + 2).ToString();
                nextButton.Visible = true;
                nextButtonDisable.Visible = false;
                lastButton.Visible = true;
                lastButtonDisable.Visible = false;
            }
            else
            {
                oneStepRight.Visible = false;
                nextButton.Visible = false;
                nextButtonDisable.Visible = true;
                lastButton.Visible = false;
                lastButtonDisable.Visible = true;
            }
           

            // A second right link needs index + 2 < PageCount. With 6 pages it shows up to index
            // 3, where it is labelled 6.
            if (pager.CurrenPageIndex < pager.PageCount+1 && pager.CurrenPageIndex +2  < pager.PageCount )
            {
                twoStepsRight.Visible = true;
                twoStepsRight.Text = (pager.CurrenPageIndex + 3).ToString();
            }
            else
                twoStepsRight.Visible = false;

            // These use the same formulas as ThreeDotsLeftVisibility and TreeDotsRightVisibility,
            // so the labels and the properties agree only while both are kept in step.
            threeDotsLeft.Visible = pager.CurrenPageIndex > 2;
            threeDotsRight.Visible = pager.PageCount - pager.CurrenPageIndex > 3;
        }

        public bool BackDisabledVisibility
        {
            get
            {
                return pager.IsFirst;
            }
        }
        
        public bool ThreeDotsLeftVisibility
        {
            get {
                return pager.CurrenPageIndex > 2;
            }
        }

        public bool TreeDotsRightVisibility
        {
            get {
                return pager.PageCount - pager.CurrenPageIndex > 3;
            }
        }

        
        public bool NextVisibility
        {
            get
            {
                return !pager.IsLast;
            }
        }

       /// <summary>
       /// Each navigation handler runs in the same order: change the index, Bind the pager to that
       /// page, redraw the numbers, then let the host rebind. No bounds check is done here; a step
       /// link is shown only when its target page exists.
       /// </summary>
       protected void twoStepsLeft_Click(object sender, EventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex - 2;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void oneStepLeft_Click(object sender, EventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex - 1;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void oneStepRight_Click(object sender, EventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex + 1;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void twoStepsRight_Click(object sender, EventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex + 2;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void firstButton_Click(object sender, ImageClickEventArgs e)
        {
            pager.CurrenPageIndex = 0;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void previousButton_Click(object sender, ImageClickEventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex - 1;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void nextButton_Click(object sender, ImageClickEventArgs e)
        {
            pager.CurrenPageIndex = pager.CurrenPageIndex + 1;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }

        protected void lastButton_Click(object sender, ImageClickEventArgs e)
        {
            // PageCount - 1 is the last zero-based index; with 6 pages that is 5.
            pager.CurrenPageIndex = pager.PageCount - 1;
            pager.Bind();
            ReflectPageNumbers();
            bindHandler();
        }
    }
}
