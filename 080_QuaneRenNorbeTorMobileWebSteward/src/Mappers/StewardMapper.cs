/*
 * Declares how a Steward is built from the login response row used by ServicesGateway. Seven typed
 * field readers are handed to ConstructorBasedReflectionMapper. They come from the cashier sync
 * constants plus the update-number and delete-flag fields.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    /// <summary>
    /// Мэппер объекта пользователя системы (Продавца)
    /// </summary>
    internal class StewardMapper : ConstructorBasedReflectionMapper<Steward>
    {
        public StewardMapper() { }

        /// <summary>
        /// The order is id, group id, name, key, disabled flag, update number and delete flag. Each
        /// creator pairs one column name with the type it is read as: Int, String or Bool. Adding
        /// or reordering entries changes the sequence the base mapper receives.
        /// </summary>
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            List<IParameterCreator> parameterCreators = new List<IParameterCreator>();

            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.Cashier.CashierID, DataType.Int));
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.Cashier.CashierGrpId, DataType.Int));
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.Cashier.CashierName, DataType.String));
            // CashierKey is read as String, unlike the Int id and group id fields.
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.Cashier.CashierKey, DataType.String));
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.Cashier.CashierDisabled, DataType.Bool));
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.UpdateNumField, DataType.Int));
            parameterCreators.Add(new SingleFieldParameterCreator(SyncConst.DelFlagField, DataType.Bool));

            return parameterCreators;
        }
    }
}
