/*
 * Describes how a row of article info becomes an ArtInfoWrapper. The base reflection mapper
 * receives one parameter creator per value, and each creator reads a single named field of the row
 * as the given data type.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers.Converters;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers.NullRow;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    internal class ArtInfoMapper : ConstructorBasedReflectionMapper<ArtInfoWrapper>
    {
        public ArtInfoMapper()
        {
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            // The creators are listed in this order: code, name, group ID, pack ID. Moving or
            // removing an entry changes which value appears at each position.
            List<IParameterCreator> result = new List<IParameterCreator>();
            result.Add(new SingleFieldParameterCreator(ArtInfoConstants.ArtCodeField, DataType.Int));
            result.Add(new SingleFieldParameterCreator(ArtInfoConstants.ArtNameField, DataType.String));
            result.Add(new SingleFieldParameterCreator(ArtInfoConstants.GroupIdField, DataType.Int));
            result.Add(new SingleFieldParameterCreator(ArtInfoConstants.PackIdField, DataType.Int));
            return result;
        }
    }
}
