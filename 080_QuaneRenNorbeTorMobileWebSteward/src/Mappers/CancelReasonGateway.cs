/*
 * Maps data rows to CancelReason objects through the constructor-based reflection mapper. The
 * mapper takes its list of parameter creators from GetConstructorParameterCreators.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
	class CancelReasonGateway : ConstructorBasedReflectionMapper<CancelReason>
	{
		protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
		{
			List<IParameterCreator> creators = new List<IParameterCreator>();

			// Four TxtBin columns are read: id, class and key as long, and the text as string. The
			// List keeps them in this order for the base mapper, so it must stay in step with the
			// CancelReason constructor.
			creators.Add(new SingleFieldParameterCreator(TxtBin.TxtBinID, DataType.Long));
			creators.Add(new SingleFieldParameterCreator(TxtBin.TxtBinCls, DataType.Long));
			creators.Add(new SingleFieldParameterCreator(TxtBin.TxtBinText, DataType.String));
			creators.Add(new SingleFieldParameterCreator(TxtBin.TxtBinKey, DataType.Long));
			return creators;
		}
	}
}
