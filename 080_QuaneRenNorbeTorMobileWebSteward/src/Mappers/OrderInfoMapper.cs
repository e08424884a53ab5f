/*
 * Tells the reflection-based base mapper how to turn one row of the order-info response into an
 * OrderInfo, using column names from GetOrderInfoConstants. It only supplies the ordered parameter
 * creators. CreateFromRow is not overridden here, so row handling, including null rows, is left to
 * the base class.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    /// <summary>
    /// Формат описания типа заказа
    /// </summary>
    internal class OrderInfoMapper : ConstructorBasedReflectionMapper<OrderInfo>
    {
        #region Protected Methods

        /// <summary>
        /// Most columns are plain integer reads; only the totals, the discount, the printed flag
        /// and the open time use other data types or dedicated creators.
        /// </summary>
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            List<IParameterCreator> creators = new List<IParameterCreator>();

            // создаём параметризаторы
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.HallIdField, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.TableIdField, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.OrderNumberField, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.CashierIdtField, DataType.Int));
            // Total cost and discount both go through MoneyParameterCreator instead of a plain
            // field read.
            creators.Add(new MoneyParameterCreator(GetOrderInfoConstants.TotalCostField));
            creators.Add(new MoneyParameterCreator(GetOrderInfoConstants.DiscountField));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.GuestsCountField, DataType.Int));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.WasPrintedField, DataType.Bool));
            // The open time uses DateTimeParameterCreator, not a SingleFieldParameterCreator with
            // a data type.
            creators.Add(new DateTimeParameterCreator(GetOrderInfoConstants.OpenTimeField));
            creators.Add(new SingleFieldParameterCreator(GetOrderInfoConstants.ItemsCountField, DataType.Int));

            // возвращаем созданные параметризаторы
            return creators;
        }

        #endregion
    }
}
