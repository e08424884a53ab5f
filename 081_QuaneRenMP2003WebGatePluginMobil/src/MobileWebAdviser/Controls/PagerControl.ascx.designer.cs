namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class PagerControl
	{
		protected global::System.Web.UI.WebControls.ImageButton firstButtonDisable;
		protected global::System.Web.UI.WebControls.ImageButton previousButtonDisable;
		protected global::System.Web.UI.WebControls.ImageButton firstButton;
		protected global::System.Web.UI.WebControls.ImageButton previousButton;
		protected global::System.Web.UI.WebControls.Label threeDotsLeft;
		protected global::System.Web.UI.WebControls.LinkButton twoStepsLeft;
		protected global::System.Web.UI.WebControls.LinkButton oneStepLeft;
		protected global::System.Web.UI.WebControls.Label currentLabel;
		protected global::System.Web.UI.WebControls.LinkButton oneStepRight;
		protected global::System.Web.UI.WebControls.LinkButton twoStepsRight;
		protected global::System.Web.UI.WebControls.Label threeDotsRight;
		protected global::System.Web.UI.WebControls.ImageButton nextButton;
		protected global::System.Web.UI.WebControls.ImageButton lastButton;
		protected global::System.Web.UI.WebControls.ImageButton nextButtonDisable;
		protected global::System.Web.UI.WebControls.ImageButton lastButtonDisable;
	}
}
