namespace QuaneRen.MP2003.MobileDataServer.Proxy {
	/// <summary>
	/// Values are packet operation codes; 3 is not used, and existing numbers must not change.
	/// </summary>
	public enum PacketOperEnum {
		eReceipt=0,
		eReceiptScrSaver=1,
		eServerDocReader=2,
		eServerUserReader=4,
		eServerTaskListReader=5,
		eServerTaskReader=6,
		eServerTaskWriter=7,
		eServerTaskCreator=8,
		eServerTestDataReader=9,
        eServerInvoiceByDeliveryOrderCreator=10
	}
}
