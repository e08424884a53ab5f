// Contract of an external receipt system (a plug-in that keeps its own record of the cash desk's
// receipts): the receipt stores the system's ExtReceiptInfo in its ReceiptEnvironment under
// SystemGuid, writes its ReceiptId into the sales record and tells the system of a cancel.
using System;

namespace QuaneRen.Devices.ExtReceiptSystem
{
	public interface IExtReceiptSystem
	{
		Guid SystemGuid { get; }
		void CancelReceipt(ExtReceiptInfo receiptInfo);
	}

	/// <summary>
	/// Receipt of the external system bound to a cash desk receipt.
	/// </summary>
	[Serializable]
	public class ExtReceiptInfo
	{
		public ExtReceiptInfo(string receiptId)
		{
			ReceiptId = receiptId;
		}

		public string ReceiptId { get; private set; }
	}
}
