using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Error page.
    /// </summary>
    public class Error : Page
    {
        #region Fields

        /// <summary>
        /// ASP.NET Web Forms binds this field to the label with the same ID in the page markup. The
        /// page has no load logic and only shows what its markup holds.
        /// </summary>
        protected Label loginLabel;

        #endregion // Fields

        #region Events handling

        /// <summary>
        /// Handles Load event.
        /// </summary>
        /// <param name="sender">
        /// Event source.
        /// </param>
        /// <param name="e">
        /// <see cref="System.EventArgs"/> that contains the event data.
        /// </param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        #endregion // Events handling
    } // Error
}
