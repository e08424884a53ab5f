/*
 * Carries the ordered pack of a clicked order-line control to OnClick handlers; a null pack throws
 * at construction, so OrderItem is never null.
 */
using System;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
	public class OrderItemControlEventArgs: EventArgs
	{
		private OrderedArticlePack orderItem;

        public OrderItemControlEventArgs(OrderedArticlePack orderItem)
		{
			if (orderItem == null)
				throw new ArgumentNullException("orderItem");

			this.orderItem = orderItem;
		}

		public OrderedArticlePack OrderItem
		{
			get { return orderItem; }
		}
	}
}
