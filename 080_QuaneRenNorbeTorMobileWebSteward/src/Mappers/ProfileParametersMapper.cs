/*
 * Declares how a ProfileParameters object is built from a response row: two boolean fields, handed
 * to ConstructorBasedReflectionMapper through the parameter creators returned here.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    /// <summary>
    /// Мэппер параметров профиля
    /// </summary>
    class ProfileParametersMapper : ConstructorBasedReflectionMapper<ProfileParameters>
    {
        public ProfileParametersMapper() { }

        /// <summary>
        /// Creators are returned in the order added, the alternative-groups flag first and then the
        /// partial-types quantity flag, and the base mapper receives them in that sequence.
        /// </summary>
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            List<IParameterCreator> parameterCreators = new List<IParameterCreator>();

            parameterCreators.Add(new SingleFieldParameterCreator(ProfileParametersConstants.UseAlternativeGroupsField, DataType.Bool));
            parameterCreators.Add(new SingleFieldParameterCreator(ProfileParametersConstants.EditQuantityForPartialTypesField, DataType.Bool));

            return parameterCreators;
        }
    }
}
