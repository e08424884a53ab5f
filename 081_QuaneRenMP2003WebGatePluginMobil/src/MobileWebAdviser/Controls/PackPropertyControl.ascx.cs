/*
 * Edits one pack property. SetProperty stores the property's ID and puts its description and value
 * into the label and text box; PropertyID and PropertyValue later return that ID and whatever text
 * the box holds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public class PackPropertyControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label labelDescription;
		protected System.Web.UI.WebControls.TextBox textBoxValue;

		private int propertyID;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			
		}


		public int PropertyID
		{
			get{ return propertyID; }
		}


		public string PropertyValue
		{
			get { return textBoxValue.Text; }
		}


		/// <summary>
		/// propertyID is an ordinary field, not kept across requests, so SetProperty must run on
		/// each request before PropertyID is read.
		/// </summary>
		public void SetProperty(PackProperty property)
		{
			propertyID = property.PropertyID;
			labelDescription.Text = property.Description;
			textBoxValue.Text = property.PropertyValue;
		}

	}
}
