namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls {
    
    
    public partial class NotEstimatedItem {
        
        /// <summary>
        /// nameLabel control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label nameLabel;
        
        /// <summary>
        /// label control.
        /// </summary>
        protected global::System.Web.UI.WebControls.Label label;
        
        /// <summary>
        /// descriptionTextBox control.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox descriptionTextBox;
    }
}
