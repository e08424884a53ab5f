/*
 * Shows a modal list of cash profiles so the user can pick one. The grid is bound through a
 * BindingSource, so the source's current item is both the preselected profile and the answer. Call
 * Execute to fill the list and show the dialog, then read CashProfile.
 */
namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    using QuaneRen.MP2003.Wrappers;
    using QuaneRen.Globals.Forms;

    internal partial class CashProfileForm : Form
    {
        public CashProfileForm()
        {
            InitializeComponent();
        }

        public CashProfileInfo CashProfile
        {
            // Null when the list is empty, because the binding source then has no current item.
            get { return (CashProfileInfo)profileBiSource.Current; }
        }

        public DialogResult Execute(int? oldProfileID, List<CashProfileInfo> profileList)
        {
            profileBiSource.DataSource = profileList;
            
            if (oldProfileID != null)
            {
                // Moves the position to the first profile whose ID matches. If none matches, the
                // position stays on the first row that binding selected.
                for (int i = 0; i < profileBiSource.List.Count; ++i)
                {
                    CashProfileInfo profile = (CashProfileInfo)profileBiSource.List[i];
                    if (oldProfileID.Value == profile.ProfileID)
                    {
                        profileBiSource.Position = i;
                        break;
                    }
                }
            }

            return ShowDialog();
        }

        private void CashProfileForm_Validating(object sender, CancelEventArgs e)
        {
            if (profileBiSource.Current == null)
            {
                MPMessage.ShowWarning(CultureStrings.ProfileIsNotSelected);
                e.Cancel = true;
            }
        }

        private void ctlProfileList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (profileBiSource.Current == null)
                return;

            // Setting DialogResult and then closing makes ShowDialog in Execute return OK, the
            // same result as the accept button gives.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void CashProfileForm_Shown(object sender, EventArgs e)
        {
            ctlProfileList.Focus();
        }

        private void ctlProfileList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                e.Handled = true;
        }
    }
}
