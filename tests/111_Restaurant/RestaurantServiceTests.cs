using System;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using Xunit;

namespace QuaneRen.Tests.MobileDataServer
{
	public class RestaurantServiceTests
	{
		/// <summary>
		/// A cash desk saves an order for a table over remoting, reads the hall state, and deletes
		/// the order; a second desk that tries the table while the first holds it is refused.
		/// </summary>
		[Fact]
		public void OrderOfATableIsSavedShownInTheHallAndDeleted()
		{
			using (MdsProgram mds = new MdsProgram("mds_rs", 5142, 5143, "13487328-E383-4ea2-B9A2-8BEF14C4633E"))
			{
				mds.Start();
				Assert.Contains("service started", mds.WaitFor("service started"));
				IRestaurantService service = (IRestaurantService)Activator.GetObject(typeof(IRestaurantService), mds.Url(ServiceInterfaceNames.RestaurantService));
				Assert.True(service.IsRunning());

				Order order = new Order(new byte[] { 1, 2 }, 5, 1, 0, 7, new Money(1250), new Money(0m), 2, false, DateTime.Now, DateTime.Now);
				int number = service.SaveOrder(1, order, true);
				Assert.True(number > 0);
				Assert.Equal(PlaceStatus.HasOrders, service.GetPlacesStatus(1, 1)[5]);

				// reading the table's orders holds it for desk 1: desk 2 sees it busy and may not save
				Order[] orders = service.GetOrders(1, 1, 5);
				Assert.Equal(number, orders[0].OrderNum);
				Assert.Equal(1250m, orders[0].OrderSum.DecimalAmount);
				Assert.Equal(PlaceStatus.Busy, service.GetPlacesStatus(2, 1)[5]);
				Exception refused = Assert.ThrowsAny<Exception>(() => service.SaveOrder(2, new Order(new byte[0], 5, 1, 0, 8, new Money(1m), new Money(0m), 1, false, DateTime.Now, DateTime.Now), true));
				Assert.Contains("1", refused.Message);

				service.DeleteOrder(1, orders[0]);
				service.ReleaseBlock(1, 1, 5);
				Dictionary<int, PlaceStatus> hall = service.GetPlacesStatus(2, 1);
				Assert.Equal(PlaceStatus.Free, hall[5]);
			}
		}
	}
}
