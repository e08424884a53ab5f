/*
 * Reports whether a client with the given phone number exists. The single Phone parameter is
 * checked through CardCodeHelper.CheckClientPhone using the supplied database context.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль проверки существования клиента с переданным номером телефона.
  /// </summary>
  internal sealed class CheckClientPhone : BaseModule
  {
    #region Construction

    public CheckClientPhone()
      : base(CheckClientPhoneConstants.ModuleName, false)
    { }
    
    #endregion

    #region BaseModule Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();
      parameters.Add( 
        new RequestParameter(CheckClientPhoneConstants.Phone, RequestSet.All, true, true) );        

      return new ParameterSet(parameters);
    }

    public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
    {
      
      string phone = parameterSet[CheckClientPhoneConstants.Phone].Value; 
      
      // A found client produces ClientExists, so SuccessCode here means the phone number is not
      // yet in use.
      if (CardCodeHelper.CheckClientPhone(phone, dbContextManager))
        return PrepareDataSet(CheckClientPhoneConstants.ClientExists);
      
      return PrepareDataSet(GlobalConstants.SuccessCode);
    }
    #endregion
  }
}
