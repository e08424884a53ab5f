/*
 * Renders one entry in the modificator selection list. Initialize stores the modificator and its
 * parent screen and renders the modificator through an OrderedArticlePackControl, and the add
 * button sends the modificator's PackId to ModificatorsSelectModeControl.AddModificator.
 */
#region using
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.Drawing;
using QuaneRen.MP2003.Wrappers;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode
{
  public class ModificatorsSelectItemControl :
    System.Web.UI.UserControl
  {
    private ArtInfoWrapper modificator;
    private ModificatorsSelectModeControl parentControl;

    protected LinkButton addModificatorButon;
    protected PlaceHolder modificatorControlPlaceHolder;

    public void Initialize(ArtInfoWrapper modificator, ModificatorsSelectModeControl parentControl)
    {
      // Both arguments are checked before any field is set, so a failed call leaves the control
      // unchanged.
      if (modificator == null)
        throw new ArgumentNullException("modificator");
      if (parentControl == null)
        throw new ArgumentNullException("parentControl");

      this.modificator = modificator;
      this.parentControl = parentControl;

      OrderedArticlePackControl control =
        (OrderedArticlePackControl)LoadControl(UrlHelper.OrderedArticlePackControl);
      control.SetModificator(modificator);

      modificatorControlPlaceHolder.Controls.Add(control);
    }

    /// <summary>
    /// Uses the stored modificator, so Initialize must have run on this request before the click is
    /// handled.
    /// </summary>
    protected void addModificatorButon_Click(object sender, EventArgs e)
    {
      parentControl.AddModificator(modificator.PackId);
    }
  }
}
