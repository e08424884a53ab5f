/*
 * Shows the hall name, table name and order number of one order in three labels, filled by a
 * single call to SetItems.
 */
using System;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
  public class HallTableOrderControl : System.Web.UI.UserControl
  {
    protected Label hallNameLable;
    protected Label tableNameLabel;
    protected Label orderNumberLabel;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// All three arguments must be non-null, and the order number is shown in its ToString form.
    /// </summary>
    public void SetItems(Hall hall, Table table, OrderBase orderBase)
    {
      hallNameLable.Text = hall.Name;
      tableNameLabel.Text = table.Name;
      orderNumberLabel.Text = orderBase.OrderNumber.ToString();
    }

  }
}
