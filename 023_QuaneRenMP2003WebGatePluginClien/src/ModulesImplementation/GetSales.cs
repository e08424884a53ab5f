/*
 * Module that returns the sales table for the caller's user. It answers with
 * AuthenticationIsNeeded and no data when no session is registered.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    internal sealed class GetSales : BaseModule
    {
        public static String GetSalesName = "GetSales";
        public GetSales()
            : base(GetSalesName, false)
        {
            // Writes a start message with the module name to the console each time an instance is
            // constructed.
            Console.WriteLine("{0} запущен", GetSalesName);
        }

        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }

            var sales = new SalesDbExecutor(dbContextManager, false);

            // Sales are looked up by the session's UserIdentifier, and the table is returned with
            // result code 0.
            DataTable salesTable = sales.DoWork(UserIdentifier);

            return PrepareDataSet(0, salesTable);
        }
    }
}
