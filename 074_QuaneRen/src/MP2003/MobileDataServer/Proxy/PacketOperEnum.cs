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
        eServerInvoiceByDeliveryOrderCreator=10,
		ePropertyGet=11,
		eSetProperty=12,
		// Names the clients and handlers use for the operations above; a client's operation and the
		// handler registered for it must carry the same number.
		eRcptSvrOut=eReceipt,
		eService=eReceipt,
		eScreenSaverComm=eReceiptScrSaver,
		eQuery=eReceiptScrSaver,
		ReceiveDocList=eServerDocReader,
		receiveDocList=eServerDocReader,
		ReceiveUser=eServerUserReader,
		ReceiveTaskList=eServerTaskListReader,
		OperReceiveTaskList=eServerTaskListReader,
		ReceiveTask=eServerTaskReader,
		SendTask=eServerTaskWriter,
		OperSendTask=eServerTaskWriter,
		CreatePDATask=eServerTaskCreator,
		OperCreateTask=eServerTaskCreator,
		CreateInvoiceByDeliveryOrder=eServerInvoiceByDeliveryOrderCreator,
		OperCreateInvoiceByDeliveryOrder=eServerInvoiceByDeliveryOrderCreator
	}
}
