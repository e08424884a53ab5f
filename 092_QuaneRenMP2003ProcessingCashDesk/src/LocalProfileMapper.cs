/*
 * Maps a local cash desk profile between a LocalProfile object and a single-row DataTable of the
 * local cash profiles table. CreateFromRow reads the id, names, numeric ids and flags from a row
 * and attaches the given devices profile. CreateTable(LocalProfile) fills one row of the schema
 * built by the parameterless CreateTable. Flags pass through DataMapperHelper in both directions,
 * and the online profile id travels as text in the GuiName column.
 */
using System.Data;
using static QuaneRen.MP2003.Globals.SyncConst;

using QuaneRen.MP2003.CommonUnits.Permissions;

using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using System;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.Globals.DataAccess;


namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class LocalProfileMapper
    {
        /// <summary> 
        /// Creates instance of LocalProfile from row of LocalCashProfiles table and DevicesProfile.
        /// </summary>
        /// <param name="localProfileRow">A row of LocalCashProfiles table.</param>
        /// <param name="devicesProfile">A devices profile.</param>
        /// <param name="permissionChecker">A permission checker.</param>
        public static LocalProfile CreateFromRow(DataRow localProfileRow, DevicesProfile devicesProfile, IPermissionChecker permissionChecker)
        {
            // Numeric columns go through Convert.ToInt32, so an integral cell or a cell holding
            // numeric text converts. Text columns use a direct cast, which throws on DBNull.
            LocalProfile localProfile = new LocalProfile(
                Convert.ToInt32(localProfileRow[LocalCashProfile.LocalCasProfileId]),
                devicesProfile);

            localProfile.ProfileName = (string)localProfileRow[LocalCashProfile.LocalCashProfileName];
            localProfile.IsActive = DataMapperHelper.DbDataToBool(localProfileRow[LocalCashProfile.IActive]);                
            localProfile.CashDeskId = Convert.ToInt32(localProfileRow[LocalCashProfile.CashDeskId]);
            localProfile.CashDeskName = (string)localProfileRow[LocalCashProfile.CashDeskName];

            localProfile.SareaId = Convert.ToInt32(localProfileRow[LocalCashProfile.SareaId]);
            localProfile.DataServerPath = (string)localProfileRow[LocalCashProfile.DataServerName];
            localProfile.IsTrainingMode = DataMapperHelper.DbDataToBool(localProfileRow[LocalCashProfile.TrainingMode]);
            
            localProfile.AsExplorer = DataMapperHelper.DbDataToBool(localProfileRow[LocalCashProfile.AsExplorer]);
            localProfile.ShotDownComp = DataMapperHelper.DbDataToBool(localProfileRow[LocalCashProfile.ShotDownComp]);

            // A DBNull external cash desk id becomes null. The int? cast gives the two branches of
            // the conditional a common type.
            localProfile.CashDescExtId = localProfileRow.IsNull(LocalCashProfile.CashDeskExtId) ? null: (int?)Convert.ToInt32(localProfileRow[LocalCashProfile.CashDeskExtId]);

			int onlineProfileId;
			// GuiName holds the online profile id as text. For example, "42" sets OnlineProfileId
			// to 42, while an empty or non-numeric value leaves the property as the constructor
			// set it. The string cast still throws if the cell is DBNull.
			if (int.TryParse((string)localProfileRow[LocalCashProfile.GuiName], out onlineProfileId))
			{
				localProfile.OnlineProfileId = onlineProfileId;
			}

            return localProfile;
        }

        /// <summary> 
        /// Creates instance of DataTable ready for saving to LocalCashProfiles table by LocalProfile.
        /// </summary>
        /// <param name="localProfile">A local profile.</param>
        public static DataTable CreateTable(LocalProfile localProfile)
        {
            DataTable result = CreateTable();

            // The row is filled before it is added, and the returned table always holds exactly
            // this one row.
            DataRow row = result.NewRow();
            row[LocalCashProfile.LocalCasProfileId] = localProfile.ProfileId;
            row[LocalCashProfile.LocalCashProfileName] = localProfile.ProfileName;
            row[LocalCashProfile.IActive] = DataMapperHelper.BoolToDbData(localProfile.IsActive);
            row[LocalCashProfile.CashDeskId] = localProfile.CashDeskId;
            row[LocalCashProfile.CashDeskName] = localProfile.CashDeskName;
            row[LocalCashProfile.SareaId] = localProfile.SareaId;
            row[LocalCashProfile.DataServerName] = localProfile.DataServerPath;
            row[LocalCashProfile.TrainingMode] = DataMapperHelper.BoolToDbData(localProfile.IsTrainingMode);
            row[LocalCashProfile.AsExplorer] = DataMapperHelper.BoolToDbData(localProfile.AsExplorer);
            row[LocalCashProfile.ShotDownComp] = DataMapperHelper.BoolToDbData(localProfile.ShotDownComp);

            // When the external id is null the cell is left unassigned and keeps the column
            // default of DBNull, which CreateFromRow reads back as null.
            if (localProfile.CashDescExtId.HasValue)
            {
                row[LocalCashProfile.CashDeskExtId] = localProfile.CashDescExtId.Value;
            }

            if (localProfile.OnlineProfileId.HasValue)
            {
                row[LocalCashProfile.GuiName] = localProfile.OnlineProfileId.Value.ToString();
            }
            else
            {
                // An empty string rather than DBNull is written here. CreateFromRow's string cast
                // therefore succeeds, and TryParse rejects the empty value, so OnlineProfileId
                // stays unset on the way back.
                row[LocalCashProfile.GuiName] = string.Empty;
            }
            // null for nullable fields

            result.Rows.Add(row);

            return result;
        }

        /// <summary>
        /// Creates instance of DataTable for LocalCashProfiles.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(LocalCashProfile.TableName);

            // The flag columns are typed short and receive BoolToDbData results. GuiName is a text
            // column even though it carries a number. CashDeskExtId is the only column that
            // CreateTable(LocalProfile) may leave unassigned.
            result.Columns.Add(LocalCashProfile.LocalCasProfileId, typeof(int));
            result.Columns.Add(LocalCashProfile.LocalCashProfileName, typeof(string));
            result.Columns.Add(LocalCashProfile.IActive, typeof(short));
            result.Columns.Add(LocalCashProfile.CashDeskId, typeof(int));
            result.Columns.Add(LocalCashProfile.CashDeskName, typeof(string));
            result.Columns.Add(LocalCashProfile.GuiName, typeof(string));
            result.Columns.Add(LocalCashProfile.SareaId, typeof(int));
            result.Columns.Add(LocalCashProfile.DataServerName, typeof(string));
            result.Columns.Add(LocalCashProfile.TrainingMode, typeof(short));
            result.Columns.Add(LocalCashProfile.AsExplorer, typeof(short));
            result.Columns.Add(LocalCashProfile.ShotDownComp, typeof(short));
            result.Columns.Add(LocalCashProfile.CashDeskExtId, typeof(int));

            return result;
        }
    }
}
