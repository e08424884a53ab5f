/*
 * Pairs a target type with its constructor parameter creators. Both are checked for null once in
 * the constructor and then exposed only through getters, so an instance does not change after
 * construction.
 */
using System;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
    /// <summary>
    /// Describes a type using info required by ClassFactory object
    /// in order to create instances of the described type.
    /// </summary>
    public class TypeInfo
    {
        private Type targetType;
        private ParameterCreatorCollection constructorParameterInfoCollection;

        public TypeInfo(Type targetType,
            ParameterCreatorCollection constructorParameterInfoCollection)
        {
            if (targetType == null)
            {
                throw new ArgumentNullException("targetType");
            }
            if (constructorParameterInfoCollection == null)
            {
                throw new ArgumentNullException("constructorParameterInfoCollection");
            }

            this.targetType = targetType;
            // The collection is kept by reference, not copied, so instances built from one
            // collection share the same creators.
            this.constructorParameterInfoCollection =
                constructorParameterInfoCollection;
        }

        public Type TargetType
        {
            get { return targetType; }
        }

        public ParameterCreatorCollection ConstructorParameterInfoCollection
        {
            get { return constructorParameterInfoCollection; }
        }
    }
}
