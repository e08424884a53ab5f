/*
 * Answers whether an email address is already used by a client: it reads one email parameter from
 * the request and replies with a result code only, with no data table.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	internal sealed class CheckClientEmail : BaseModule
	{
		#region Constructors
		public CheckClientEmail()
			: base(CheckClientEmailConstants.ModuleName, false)
		{
		}
		#endregion

		#region Public Members
		public override ParameterSet GetParameterSet()
		{
			List<RequestParameter> requestParameters = new List<RequestParameter>();

			// The email is the only parameter this module declares; ExecuteModule reads its value
			// back under the same constant key.
			requestParameters.Add(new RequestParameter(CheckClientEmailConstants.Email, RequestSet.All, true, true));

			return new ParameterSet(requestParameters);
		}

		public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
		{
			string email = parameterSet[CheckClientEmailConstants.Email].Value;

			// A true result from the lookup means the email is taken, so the reply is
			// ClientExists; otherwise SuccessCode signals that the email is free.
			if (CardCodeHelper.CheckClientEmail(email, dbContextManager))
				return PrepareDataSet(CheckClientEmailConstants.ClientExists);

			return PrepareDataSet(GlobalConstants.SuccessCode);
		}
		#endregion
	}
}
