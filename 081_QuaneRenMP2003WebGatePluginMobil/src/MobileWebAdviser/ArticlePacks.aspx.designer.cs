namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser {
    
    
    public partial class ArticlePacks {
        
        /// <summary>
        /// trackPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel trackPanel;
        
        /// <summary>
        /// pagerPanel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel pagerPanel;
        
        /// <summary>
        /// panelBuffer control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Panel panelBuffer;
        
        /// <summary>
        /// multiView control.
        /// </summary>
        protected global::System.Web.UI.WebControls.MultiView multiView;
        
        /// <summary>
        /// viewMain control.
        /// </summary>
        protected global::System.Web.UI.WebControls.View viewMain;
    }
}
