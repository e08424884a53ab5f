/*
 * Turns rows of the Pack table parsed by AddedPackesParameterHelper.CreatePacksFromParameterString
 * into AddedPack objects through the constructor-based reflection mapper. It supplies two
 * parameter creators: the pack id column read as an Int32, and a QuantityParameterCreator that
 * combines the amount, quantity type and pack type columns into one Quantity.
 */
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper
{
    internal class AddedPackMapper:ConstructorBasedReflectionMapper<AddedPack>
    {
        public AddedPackMapper()
            : base()
        {   
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            // The creators are listed in the order of AddedPack's constructor parameters: int
            // packId first, then Quantity.
            List<IParameterCreator> parameters  = new List<IParameterCreator>();
            parameters.Add(new SingleFieldParameterCreator(PackParameterConstants.PackIdElementName, DataType.Int32));
            parameters.Add(new QuantityParameterCreator(PackParameterConstants.QuantityElementName, PackParameterConstants.QuantityTypeElementName,PackParameterConstants.QuantityPackTypeElementName));
            return parameters;
        }
    }
}
