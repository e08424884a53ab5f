/*
 * Binds a Function to the Group it belongs to and exposes what RequestExecutor needs to run it:
 * the query type, the shared-session flag and, from the group, the connection and active state.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
    public class ExecutableFunction
    {
        private Function function;
        private Group group;

        private ExecutableFunction()
        {
        }

        public ExecutableFunction(Function eFunction, Group eGroup)
        {
            if (eFunction == null)
                throw new ArgumentNullException("eFunction");
            if (eGroup == null)
                throw new ArgumentNullException("eGroup");
            // A function is accepted only with the group whose DbId equals its GroupId; a mismatch
            // throws ArgumentException.
            if (eFunction.GroupId != eGroup.DbId)
                throw new ArgumentException("Function should allow to the group");

            function = eFunction;
            group = eGroup;
        }

        /// <summary>
        /// PluginProfile.ResetCache keys functions by this name, so two functions with the same
        /// name make it throw.
        /// </summary>
        public string Name
        {
            get { return function.Name; }
        }

        public Function Function
        {
            get { return function; }
        }

        public Group Group
        {
            get { return group; }
        }

        public Connection Conncetion
        {
            get { return group.Connection; }
        }

        public bool IsActive
        {
            get { return group.IsActive; }
        }

        public SQLQueryType QueryType
        {
            get { return function.QueryType; }
        }

        public bool UseSharedConnection
        {
            get { return function.UseSharedConnection; }
        }
    }
}
