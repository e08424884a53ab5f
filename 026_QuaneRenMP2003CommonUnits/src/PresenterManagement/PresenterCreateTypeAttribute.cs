/*
 * Marks a class with a PresenterCreateType value. The value is set in the constructor and can
 * still be changed through the CreateType setter. AttributeUsage limits the attribute to classes,
 * and by default a class can carry it only once.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.PresenterManagement
{
    [AttributeUsage(AttributeTargets.Class)]
    public class PresenterCreateTypeAttribute : Attribute
    {
        private PresenterCreateType createType;

        #region Constructor
        public PresenterCreateTypeAttribute(PresenterCreateType createType)
        {
            this.createType = createType;
        }
        #endregion

        #region Properties

        public PresenterCreateType CreateType
        {
            get { return createType; }
            set { createType = value; }
        }

        #endregion
    }
}
