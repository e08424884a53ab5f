/*
 * Reads and writes an article directory keyed by a string article key. Load maps the first
 * matching row or returns null. Save maps one RPArtDirInfo into a table for the executor, and
 * DeleteAll clears through the executor. MaxArtNum asks the executor for the highest article
 * number each time it is read.
 */
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ExtraPreview;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	public class RPArtDirGateway : BaseDbGateway, IRPArtDirGateway
	{
		#region Fields
		RPArtDirDbExecutor rpArtDirExecutor;
		#endregion
		public RPArtDirGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// Shares the base class's context manager.
			rpArtDirExecutor = new RPArtDirDbExecutor(contextManager, false);
		}

		#region IRPArtDirGateway Members
		public RPArtDirInfo Load(string artKey)
		{
			DataTable dataTable = rpArtDirExecutor.Load(artKey);
			
			// An empty result means the key is unknown, and null is returned instead of an empty
			// entity.
			if (dataTable.Rows.Count==0)
				return null;
			else
				return RPArtDirMapper.CreateFromRow(dataTable.Rows[0]);
		}

		public int MaxArtNum
		{
			// The value is not cached, so every read of the property makes a fresh executor call.
			get {return rpArtDirExecutor.GetMaxArtNum();}
		}

		public void Save(RPArtDirInfo prArtDirInfo)
		{
			// The mapper builds the table from the single entity passed in.
			DataTable dataTable = RPArtDirMapper.CreateTable(prArtDirInfo);
			rpArtDirExecutor.Save(dataTable);
		}

		public void DeleteAll()
		{
			rpArtDirExecutor.DeleteAll();
		}
		#endregion

	}
}
