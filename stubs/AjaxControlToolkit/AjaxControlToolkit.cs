// Stand-in for the AjaxControlToolkit extenders used by the web sites (the toolkit is not served).
// ModalPopupExtender shows its popup panel only on a request where Show() was called (the page posts
// back, so the panel is hidden again on the next request, as the real modal closes); its Ok/Cancel
// controls are plain buttons of the page. FilteredTextBoxExtender marks its text box with the
// characters it accepts (an HTML pattern); no script is sent.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
	public abstract class ExtenderControlBase : Control
	{
		public string TargetControlID { get; set; }

		protected Control FindByID(string id)
		{
			if (string.IsNullOrEmpty(id))
				return null;
			for (Control container = NamingContainer; container != null; container = container.NamingContainer)
			{
				Control found = container.FindControl(id);
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public class ModalPopupExtender : ExtenderControlBase
	{
		private bool shown;

		public string PopupControlID { get; set; }
		public string OkControlID { get; set; }
		public string CancelControlID { get; set; }
		public string BackgroundCssClass { get; set; }

		public void Show()
		{
			shown = true;
		}

		public void Hide()
		{
			shown = false;
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			Control popup = FindByID(PopupControlID);
			if (popup != null)
				popup.Visible = shown;
		}
	}

	public enum FilterTypes
	{
		Custom = 1,
		Numbers = 2,
		UppercaseLetters = 4,
		LowercaseLetters = 8
	}

	public class FilteredTextBoxExtender : ExtenderControlBase
	{
		public FilterTypes FilterType { get; set; }
		public string ValidChars { get; set; }

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			WebControl target = FindByID(TargetControlID) as WebControl;
			if (target == null)
				return;
			string chars = ValidChars ?? string.Empty;
			if ((FilterType & FilterTypes.Numbers) != 0)
				chars += "0-9";
			if ((FilterType & FilterTypes.UppercaseLetters) != 0)
				chars += "A-Z";
			if ((FilterType & FilterTypes.LowercaseLetters) != 0)
				chars += "a-z";
			if (chars.Length > 0)
				target.Attributes["pattern"] = "[" + chars.Replace("]", "\\]") + "]*";
		}
	}
}
