/*
 * Returns the card records of the client bound to the current session, or an authentication-needed
 * code if the session is not registered.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
	/// <summary>
	/// Summary description for GetCards.
	/// </summary>
    internal sealed class GetCards : BaseModule
    {
		public GetCards()
			: base(GetCardsConstants.ModuleName, false)
		{
		}		

        #region Public Members
        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
		{			
			// Checked before touching the database, so unregistered sessions never reach the card
			// query.
			if (!IsSessionRegistered)
				return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);

			// The session's user identifier is used as the client id, so a session can load only
			// the cards of its own client.
			int clientID = UserIdentifier;

			DCardDbExecutor cardDbExecutor = new DCardDbExecutor(dbContextManager,false);
			DataTable dt = cardDbExecutor.LoadByClientID(clientID);

			return PrepareDataSet(GlobalConstants.SuccessCode, dt);			
		}
        #endregion
    }
}
