using System.Data;
using System.Collections.Generic;
using static QuaneRen.MP2003.Globals.SyncConst;

using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using System;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.Globals.DataAccess;


namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    /// <summary>
    /// Mapper for PCashProfile
    /// </summary>
    public static class PCashProfileMapper
    {
        /// <summary>
        /// Creates instance of PCashProfile from row of CashProfile table.
        /// </summary>
        /// <param name="pCashProfileRow">A row of CashProfile tab.e</param>
        /// <param name="parameters">A list of parameters</param>
        /// <param name="colors">A list of colors</param>
        /// <param name="fastKeys">A list of fast keys</param>
        /// <param name="permissionChecker">A permission checker</param>
        public static PCashProfile CreateFromRow(DataRow pCashProfileRow, CashParameters parameters, CashColors colors, CashFastKeys fastKeys, ICollection<LocalProfile> localProfiles, int currentLocalProfileId, IPermissionChecker permissionChecker)
        {
            int profileId = Convert.ToInt32(pCashProfileRow[CashProfile.CashProfileId]);
            string profileName = (string)pCashProfileRow[CashProfile.CashProfileName];

            // Only id and name come from the row; parameters, colors, fast keys and local profiles
            // are built elsewhere and passed through unchanged.
            PCashProfile result = new PCashProfile(profileId, profileName, parameters, colors, fastKeys, localProfiles, currentLocalProfileId);

            return result;
        }

        /// <summary>
        /// Creates profiles' infos from table.
        /// </summary>
        /// <param name="table">The table contains profiles' infos.</param>
        public static OnlineProfileInfo[] CreateOnlineProfileInfoFromTable(DataTable table)
        {
            List<OnlineProfileInfo> profilesInfo = new List<OnlineProfileInfo>();

            foreach (DataRow row in table.Rows)
            {
                // Each row needs a non-null name and a convertible id; otherwise the cast or
                // conversion throws.
                profilesInfo.Add(new OnlineProfileInfo((string)row[CashProfile.CashProfileName], Convert.ToInt32(row[CashProfile.CashProfileId])));
            }

            // An empty table gives an empty array, never null.
            return profilesInfo.ToArray();
        }

        /// <summary> 
        /// Creates instance of DataTable ready for saving to CashProfile table by PCashProfile.
        /// </summary>
        /// <param name="pCashProfile">A pcash profile.</param>
        public static DataTable CreateTable(PCashProfile pCashProfile)
        {
            DataTable result = CreateTable();

            DataRow row = result.NewRow();
            row[CashProfile.CashProfileId] = pCashProfile.ProfileId;
            row[CashProfile.CashProfileName] = pCashProfile.ProfileName;
            // SysLogProfileId exists in the table schema but is not set here, so the saved row
            // carries DBNull in that column.
            result.Rows.Add(row);

            return result;
        }

        /// <summary>
        /// Creates instance of DataTable for CashProfiles.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(CashProfile.TableName);

            result.Columns.Add(CashProfile.CashProfileId, typeof(int));
            result.Columns.Add(CashProfile.CashProfileName, typeof(string));
            // This column is part of the schema only; neither mapping method in this class reads
            // or writes it.
            result.Columns.Add(CashProfile.SysLogProfileId, typeof(int));

            return result;
        }
    }
}
