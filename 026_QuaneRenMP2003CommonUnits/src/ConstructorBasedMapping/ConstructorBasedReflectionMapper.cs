/*
 * Builds instances of T from DataRows through an InstanceCreator that is configured once, when the
 * mapper is constructed. The subclass supplies the constructor parameter creators. These are
 * wrapped in a collection and combined with T's type into a TypeInfo. CreateFromRow then reuses
 * that one creator for every row.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
    public abstract class ConstructorBasedReflectionMapper<T> : BaseDataMapper<T>
    {
        #region Fields
        TypeInfo typeInfo;
        protected InstanceCreator<T> instanceCreator;
        #endregion

        #region Public Methods
        /// <summary>
        /// Called from this class's constructor, before any derived constructor body has run, so an
        /// override must not rely on state that body assigns.
        /// </summary>
        protected abstract IEnumerable<IParameterCreator> GetConstructorParameterCreators();

        public ConstructorBasedReflectionMapper()
        {
            ParameterCreatorCollection parameterCreators = new ParameterCreatorCollection(GetConstructorParameterCreators());
            typeInfo = new TypeInfo(typeof(T), parameterCreators);
            instanceCreator = new InstanceCreator<T>(typeInfo);
        }

        #endregion

        #region Public Methods
        public override T CreateFromRow(DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }
            // A null row is rejected before the creator is reached, and no extra arguments are
            // passed beyond the row itself.
            return instanceCreator.CreateInstance(row, new object[0]);
        }
        #endregion
    }
}
