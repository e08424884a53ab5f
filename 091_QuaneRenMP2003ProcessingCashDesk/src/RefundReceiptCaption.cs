using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	/// <summary>
	/// Заголовок найденного чека (строка SALES с признаком чека): его ключ и загруженный по нему чек.
	/// </summary>
	public class RefundReceiptCaption
	{
		private int sareaId;
		private int cashDeskId;
		private int sessId;
		private int sRecNum;
		private Receipt receipt;

		public RefundReceiptCaption(OfflineReceiptDataSet.SALESRow row)
		{
			sareaId = row.SAREAID;
			cashDeskId = row.SYSTEMID;
			sessId = row.SESSID;
			sRecNum = row.SRECNUM;
		}

		public int SareaId { get { return sareaId; } }
		public int CashDeskId { get { return cashDeskId; } }
		public int SessId { get { return sessId; } }
		public int SRecNum { get { return sRecNum; } }

		public SystemType SystemType
		{
			get { return SystemType.CashDeskWork; }
		}

		public Receipt Receipt
		{
			get { return receipt; }
			set { receipt = value; }
		}

		/// <summary>
		/// Ключ чека в том виде, в каком его загружает Receipt.LoadOfflineData.
		/// </summary>
		public static implicit operator Receipt.RefundReceiptReason(RefundReceiptCaption caption)
		{
			Receipt.RefundReceiptReason reason = new Receipt.RefundReceiptReason();
			reason.SareaId = caption.SareaId;
			reason.SystemId = caption.CashDeskId;
			reason.SessId = caption.SessId;
			reason.SRecNum = caption.SRecNum;
			return reason;
		}
	}
}
