/*
 * Answers existence questions for module code: whether a card code or a client group id has a row,
 * and whether any client has a given email or phone. Each check builds its own executor or gateway
 * over the caller's IDbContextManager, so the caller supplies and owns the database context.
 */
using System;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    internal static class CardCodeHelper
    {
        public static bool CheckCardCodeExistance(string cardCode,
            IDbContextManager dbContextManager)
        {
            // Only cardCode is checked for null here.
            if (cardCode == null)
                throw new ArgumentNullException("cardCode");

            DCardDbExecutor dCardDbExecutor =
                new DCardDbExecutor(dbContextManager, false);
            System.Data.DataTable dataTable = dCardDbExecutor.LoadByID(cardCode);

            // Any returned row counts as existing; an empty table means the code is unknown.
            return dataTable.Rows.Count > 0;
        }

        public static bool CheckGroupExistance(int groupID,
            IDbContextManager dbContextManager)
        {
            ClientGroupDbExecutor clientGroupDbExecutor =
                new ClientGroupDbExecutor(dbContextManager, false);
            System.Data.DataTable dataTable = clientGroupDbExecutor.LoadByID(groupID);

            return dataTable.Rows.Count > 0;
        }

        public static bool CheckClientEmail(string email, IDbContextManager dbContextManager)
        {
            var clientGateway = new ClientGateway(dbContextManager, new AllowAllPermissionChecker());

            // Loads every client and scans them in memory. The first exact, case-sensitive string
            // match returns true, and a null email matches a client whose Email is null.
            var clients = clientGateway.LoadAll();

            foreach (var client in clients)
            {
                if (client.Email == email)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool CheckClientPhone(string phone, IDbContextManager dbContextManager)
        {
            var clientGateway = new ClientGateway(dbContextManager, new AllowAllPermissionChecker());

            var clients = clientGateway.LoadAll();

            foreach (var client in clients)
            {
                // Same scan as CheckClientEmail, comparing Phone with ordinal string equality.
                if (client.Phone == phone)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
