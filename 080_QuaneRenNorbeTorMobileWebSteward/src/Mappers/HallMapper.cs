/*
 * Maps hall rows to Hall objects from five fields: hall ID, SAreaId, hall name, update number and
 * deletion flag. Every field is read through a plain single-field creator.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2005.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    public class HallMapper : ConstructorBasedReflectionMapper<Hall>
    {
        public HallMapper()
        {
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            List<IParameterCreator> result = new List<IParameterCreator>();
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Hall.HallId, DataType.Int)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Hall.SAreaId, DataType.Int)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Hall.HallName, DataType.String)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.UpdateNumField, DataType.Int)
                );
            // The deletion flag is read as a Bool. It is the only Bool field among these mappers.
            result.Add(
                new SingleFieldParameterCreator(SyncConst.DelFlagField, DataType.Bool)
                );

            return result;
        }
    }
}
