/*
 * Maps rows of the table-order info response to OrderBase objects. The three fields are hall ID,
 * table ID and order number, all read as Int.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    internal class OrderBaseMapper : ConstructorBasedReflectionMapper<OrderBase>
    {
        public OrderBaseMapper()
        {            
        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            // The field names come from LoadTableOrderInfoConstants, so this mapper matches the
            // layout of that response.
            List<IParameterCreator> result = new List<IParameterCreator>();
            result.Add(
                new SingleFieldParameterCreator(LoadTableOrderInfoConstants.HallIdField, DataType.Int)
                );
            result.Add(
                new SingleFieldParameterCreator(LoadTableOrderInfoConstants.TableIdField, DataType.Int)
                );
            result.Add(
                new SingleFieldParameterCreator(LoadTableOrderInfoConstants.OrderNumberField, DataType.Int)
                );
            return result;
        }
    }
}
