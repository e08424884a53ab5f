/*
 * Maps group rows to Group objects from four fields: group ID, parent group ID, group name and
 * update number. The parent ID is the only field built with extra flags and converters.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward;


namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    internal class GroupsMapper : ConstructorBasedReflectionMapper<Group>
    {
        public GroupsMapper()
        {
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            List<IParameterCreator> result = new List<IParameterCreator>();
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Grp.GrpID, DataType.Int)
                );
            // This field is given two flags and two converters, whose names indicate that an empty
            // string becomes DBNull and DBNull becomes null. The converter order follows those
            // names: empty string first, then DBNull.
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Grp.ParentGrpID, DataType.Int,
                    false, false,
                    new EmptyStringToDbNullConverter(),
                    new DbNullToNullConverter(false, false))
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Grp.GrpName, DataType.String)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.UpdateNumField, DataType.Int)
                );

            return result;
        }
    }
}
