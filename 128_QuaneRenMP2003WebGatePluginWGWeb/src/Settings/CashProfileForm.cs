/*
 * A dialog for picking one cash profile from a list shown in a grid through a binding source.
 * Execute binds the list, preselects the earlier profile by ID and shows the form modally. The
 * caller then reads CashProfile, which is the binding source's current item. Validation stops the
 * form from closing while no row is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.Globals.Forms;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
    internal partial class CashProfileForm : Form
    {
        public CashProfileForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Выбранный профиль кассы
        /// </summary>
        public CashProfileInfo CashProfile
        {
            // Returns null when the bound list is empty, because the binding source then has no
            // current item.
            get { return (CashProfileInfo)profileBiSource.Current; }
        }

        /// <summary>
        /// Показывает список профилей, устанавливая текущим ранее выбранный
        /// </summary>
        /// <param name="oldProfileID">Ид. ранее выбранного профиля</param>
        /// <param name="profileList">Список профилей</param>
        /// <returns>Результат диалога</returns>
        public DialogResult Execute(int? oldProfileID, List<CashProfileInfo> profileList)
        {
            profileBiSource.DataSource = profileList;

            // If no ID is given, or the ID is not in the list, the position stays where binding
            // left it, which is the first row when the list has any rows.
            if (oldProfileID.HasValue)
            {
                for (int index = 0; index < profileBiSource.List.Count; index++)
                {
                    CashProfileInfo profile = (CashProfileInfo)profileBiSource.List[index];

                    if (oldProfileID.Value == profile.ProfileID)
                    {
                        // Setting Position makes the grid highlight that row and makes CashProfile
                        // return it.
                        profileBiSource.Position = index;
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
            // A double-click with no current row does nothing, so the form only closes with OK
            // here when a profile is selected.
            if (profileBiSource.Current == null)
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void CashProfileForm_Shown(object sender, EventArgs e)
        {
            ctlProfileList.Focus();
        }

        private void ctlProfileList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
            }
        }
    }
}
