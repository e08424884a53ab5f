namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls {
    
    
    public partial class ArticleBaseControl {
        
        /// <summary>
        /// Label2 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label2;
        
        /// <summary>
        /// linkButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton linkButton;
    }
}
