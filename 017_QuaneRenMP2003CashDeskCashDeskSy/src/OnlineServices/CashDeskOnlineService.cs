/*
 * Creates one client for each online service from a CashProfile and hands them out through
 * read-only properties. The three receipt services use DataServerPath, the restaurant and
 * tariffication services use AppServerPath, and the print service gets only a timeout. Every
 * timeout is converted from the profile's seconds to milliseconds.
 */
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices
{
	public class CashDeskOnlineService : ICashDeskOnlineService
	{
		PostponedRecOnlineService postponedRec;
		RefundRecOnlineService refundRec;
		AvansRecOnlineService avansRec;
		PrintOnlineService printService;
		RestaurantOnlineService restaurantService;
		TarifficationOnlineService tarifficationService;

		/// <summary>
		/// Profile timeouts are in seconds: a DataServerTimeOut of 15 becomes a 15000 ms reply
		/// timeout. The clients are built once here and the same instances are returned to every
		/// caller of the properties.
		/// </summary>
		public CashDeskOnlineService( CashProfile profile )
		{
			postponedRec = new PostponedRecOnlineService( profile.DataServerPath, profile.Parameters.DataServerTimeOut * 1000 );
			avansRec = new AvansRecOnlineService( profile.DataServerPath, profile.Parameters.DataServerTimeOut * 1000 );
			refundRec = new RefundRecOnlineService( profile.DataServerPath, profile.Parameters.DataServerTimeOut * 1000 );
			printService = new PrintOnlineService( profile.Parameters.PrintServiceTimeOut * 1000 );
			restaurantService = new RestaurantOnlineService( profile.Parameters.AppServerPath, profile.Parameters.AppServerTimeOut * 1000 );
			tarifficationService = new TarifficationOnlineService( profile.Parameters.AppServerPath, profile.Parameters.AppServerTimeOut * 1000 );
		}

		public PrintOnlineService PrintService
		{
			get
			{
				return printService;
			}
		}

		public RefundRecOnlineService RefundRec
		{
			get
			{
				return refundRec;
			}
		}
		
		public PostponedRecOnlineService PostponedRec
		{
			get
			{
				return postponedRec;
			}
		}
		
		public AvansRecOnlineService AvansRec
		{
			get
			{
				return avansRec;
			}
		}

		public TarifficationOnlineService TarifficationService
		{
			get
			{
				return tarifficationService;
			}
		}

		public RestaurantOnlineService RestaurantService
		{
			get
			{
				return restaurantService;
			}
		}
	}
}
