/*
 * Maps rows of the Pack table parsed by CreateOrderedPacksFromParameterString to AddedPack
 * objects, as AddedPackMapper does. The difference is that it takes the first constructor argument
 * from the item id column that AddOrderedPack writes, instead of from a pack id.
 */
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper
{
    internal class OrderedPackItemMapper:ConstructorBasedReflectionMapper<AddedPack>
    {
        public OrderedPackItemMapper()
            : base()
        {   
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            // The item id goes first as an Int32, so the resulting AddedPack.PackId holds an item
            // id; the Quantity is rebuilt from the same three columns AddedPackMapper uses.
            List<IParameterCreator> parameters  = new List<IParameterCreator>();
            parameters.Add(new SingleFieldParameterCreator(PackParameterConstants.ItemIdElementName, DataType.Int32));
            parameters.Add(new QuantityParameterCreator(PackParameterConstants.QuantityElementName, PackParameterConstants.QuantityTypeElementName,PackParameterConstants.QuantityPackTypeElementName));
            return parameters;
        }
    }
}
