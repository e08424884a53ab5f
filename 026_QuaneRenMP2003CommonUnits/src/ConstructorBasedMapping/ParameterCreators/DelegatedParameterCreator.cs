/*
 * Adapts a caller-supplied delegate to the parameter-creator contract. The constructor rejects a
 * null delegate, and CreateParameter rejects a null row; otherwise it returns whatever the
 * delegate builds from that row, with no further conversion.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators
{
    public class DelegatedParameterCreator: IParameterCreator
    {
		#region IParameterCreator Members

    	public delegate object CraeteParameterDelegate(DataRow row);

		private CraeteParameterDelegate craeteParameterDelegate;

		public DelegatedParameterCreator(CraeteParameterDelegate craeteParameterDelegate)
		{
			if(craeteParameterDelegate == null)
                throw new ArgumentNullException("craeteParameterDelegate");

			this.craeteParameterDelegate = craeteParameterDelegate;
		}

        /// <summary>
        /// Always false, so no additional parameter is ever requested.
        /// </summary>
        public bool NeedToUseAdditionalParameter
        {
            get { return false; }
        }

		public object CreateParameter(DataRow row)
		{
			if(row == null)
				throw new ArgumentNullException("row");
			return craeteParameterDelegate(row);	
		}

		#endregion
	}
}
