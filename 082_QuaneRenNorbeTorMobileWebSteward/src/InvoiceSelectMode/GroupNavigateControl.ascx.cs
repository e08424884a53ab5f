/*
 * Builds a breadcrumb from the group track returned by the controller: a root link first, then one
 * link per group, each preceded by a " > " label. Every link except the last is enabled and, when
 * clicked, makes its group current; the root link passes null. For example, track [A, B] gives
 * root and A enabled and B disabled, and an empty track gives a single disabled root link.
 */
using System;
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    public class GroupNavigateControl
        : MobileStewardControl<InvoiceSelectModeController, IInvoiceSelectModeController>
    {
        protected PlaceHolder groupNavigateControlPlaceHolder;

        protected override void ProceedPageLoad(object sender, EventArgs e)
        {
            List<Group> groups = Controller.GetGroupsTrack();

            // The placeholder is cleared first so repeated loads do not stack up duplicate links.
            groupNavigateControlPlaceHolder.Controls.Clear();

            AddTrackItem(null, (groups.Count > 0));
            for (int i = 0; i < groups.Count; i++)
            {
                AddTrackItem(groups[i], (i < groups.Count - 1));
            }
        }

        private void AddTrackItem(Group group, bool enabled)
        {
            LinkButton groupButton = new LinkButton();

            string id, name;

            // Если группа null - то корневая группа
            if (group != null)
            {
                // The group id becomes the button's ID, while the root link gets a fixed ID.
                id = group.GroupPrimaryKey.GroupId.ToString();
                name = group.Name;

                // Добавить "разделитель" между группами ">"
                Label separator = new Label();
                separator.Text = " > ";
                separator.CssClass = "invoiceSelectNavigationItemInactive";
                groupNavigateControlPlaceHolder.Controls.Add(separator);
            }
            else
            {
                id = "RootGrouId";
                name = "Корневая группа";
            }

            groupButton.ID = id;
            groupButton.CssClass = enabled ? "invoiceSelectNavigationItem" : "invoiceSelectNavigationItemInactive";
            groupButton.Text = name;
            groupButton.Enabled = enabled;
            groupButton.Font.Underline = false;
            // The anonymous delegate captures this call's group, so each link sets its own group
            // and the root link sets null.
            if (enabled) groupButton.Click += delegate(object sender, EventArgs e) { Controller.SetCurrentGroup(group); };

            groupNavigateControlPlaceHolder.Controls.Add(groupButton);
        }

    }
}
