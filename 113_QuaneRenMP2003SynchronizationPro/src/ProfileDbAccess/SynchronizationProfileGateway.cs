/*
 * Loads every synchronization profile with its field permissions from the database. LoadProfiles
 * reads the profile rows and the permission rows through the executor and maps the permission rows
 * first. It then passes them to the mapper, so each profile receives the permissions whose profile
 * id matches its own. Mapping the permissions consults a SchemaHolder, which may open further
 * database contexts to read table keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.SynchronizationProfileSupport.ProfileDbAccess
{
    public sealed class SynchronizationProfileGateway : BaseDbGateway
    {
        SynchronizationProfileDbExecutor dbExecutor;
        SynchronizationProfileMapper mapper;
        SchemaHolder schemaHolder;

        public SynchronizationProfileGateway(IDbContextManager contextMananger,
            IPermissionChecker permissionChecker, SchemaHolder schemaHolder)
            : base(contextMananger, permissionChecker)
        {
            if (schemaHolder == null)
                throw new ArgumentNullException("schemaHolder");

            dbExecutor = new SynchronizationProfileDbExecutor();
            schemaHolder = new SchemaHolder(contextMananger);
            mapper = new SynchronizationProfileMapper(schemaHolder);
            this.schemaHolder = schemaHolder;
        }

        /// <summary>
        /// Returns one profile per undeleted profile row; the list is fully built before this
        /// method returns, not produced lazily.
        /// </summary>
        public IEnumerable<SynchronizationProfile> LoadProfiles()
        {
            DataTable loadedProfileTable;
            DataTable restrictionTable;
            IEnumerable<Permission> restrictions;

            using (IDbAccessContext context = ContextManager.CreateContext())
            {
                // The executor opens its own context from ContextManager for each of the two
                // queries.
                loadedProfileTable = dbExecutor.LoadAllProfileRecords(ContextManager);
                
                restrictionTable = dbExecutor.LoadAllRestrictionRecords(ContextManager);
                restrictions = mapper.CreateRestrictionsFromDataTable(restrictionTable);
            }

            return mapper.CreateProfilesFromTable(loadedProfileTable, restrictions);
        }
    }
}
