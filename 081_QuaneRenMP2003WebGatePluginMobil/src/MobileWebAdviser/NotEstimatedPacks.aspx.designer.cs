namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser {
    
    
    public partial class NotEstimatedPacks {
        
        /// <summary>
        /// Label1 control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// itemsPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel itemsPanel;
        
        /// <summary>
        /// closeButton control.
        /// </summary>
        protected global::System.Web.UI.WebControls.LinkButton closeButton;
    }
}
