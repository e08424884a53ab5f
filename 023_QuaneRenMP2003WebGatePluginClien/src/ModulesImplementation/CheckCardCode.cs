/*
 * Reports whether a card code is already registered. The single CardCode parameter is read and
 * checked with CardCodeHelper.CheckCardCodeExistance against the supplied database context.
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
  /// Модуль проверки существования кода карты.
  /// </summary>
  internal sealed class CheckCardCode : BaseModule
  {
    #region Construction

    public CheckCardCode()
      : base(CheckCardCodeConstants.ModuleName, false)
    { }
    
    #endregion

    #region BaseModule Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();
      parameters.Add( 
        new RequestParameter(CheckCardCodeConstants.CardCode, RequestSet.All, true, true) );

      return new ParameterSet(parameters);
    }

    public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
    {
      
      string cardCode = parameterSet[CheckCardCodeConstants.CardCode].Value;

      // The result sense is inverted: an existing code yields CardExists, and only an unused code
      // yields SuccessCode.
      if (CardCodeHelper.CheckCardCodeExistance(cardCode, dbContextManager))
        return PrepareDataSet(CheckCardCodeConstants.CardExists);
      
      return PrepareDataSet(GlobalConstants.SuccessCode);
    }
    #endregion
  }
}
