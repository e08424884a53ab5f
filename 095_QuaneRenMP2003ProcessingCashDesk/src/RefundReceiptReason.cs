using System;
namespace QuaneRen.MP2003.ProcessingCashDesk.Entities
{
	/// <summary>
	/// Identifies the original sale a refund receipt refers to. It is serializable so it can be
	/// stored with the refund document.
	/// </summary>
	[Serializable()]
	public class RefundReceiptReason : ICloneable
	{
		private int salesNum;
		private int sRecNum;
		private string fRecNum;
		private int sessId;
		private int systemId;
		private int sareaId;
		private DateTime salesTime; 
		/// <summary>
		/// This is null when no client is attached to the refund.
		/// </summary>
		private int? clientId;

		/// <summary>
		/// Присоединенный к возвратному чеку клиент
		/// </summary>
		public int? ClientId
		{
			get { return clientId; }
			set { clientId = value; }
		}

		/// <summary>
		/// Номер чека, по которому производится возврат. ВАЖНО! При выводе на печать
		/// всегда подразумевается что это номер служебного чека
		/// </summary>
		public int SalesNum
		{
			get { return salesNum; }
			set { salesNum = value; }
		}
		/// <summary>
		/// Номер служебного чека
		/// </summary>
		public int SRecNum
		{
			get { return sRecNum; }
			set { sRecNum = value; }
		}
		/// <summary>
		/// Номер фискального чека
		/// </summary>
		public string FRecNum
		{
			get { return fRecNum; }
			set { fRecNum = value; }
		}
		/// <summary>
		/// Сессия, в которой был пробит чек
		/// </summary>
		public int SessId
		{
			get { return sessId; }
			set { sessId = value; }
		}
		/// <summary>
		/// Касса, на которой был пробит чек
		/// </summary>
		public int SystemId
		{
			get { return systemId; }
			set { systemId = value; }
		}
		/// <summary>
		/// Склад, в котором был пробит чек
		/// </summary>
		public int SareaId
		{
			get { return sareaId; }
			set { sareaId = value; }
		}

		/// <summary>
		/// Дата/время пробития чека
		/// </summary>
		public DateTime SalesTime
		{
			get { return salesTime; }
			set { salesTime = value; }
		}
		
		/// <summary>
		/// A field-by-field copy. fRecNum is a string and is shared, which does no harm because
		/// strings are immutable.
		/// </summary>
		public object Clone()
		{
			RefundReceiptReason clonedObj = new RefundReceiptReason();
			clonedObj.salesNum = salesNum;
			clonedObj.sRecNum = sRecNum;
			clonedObj.fRecNum = fRecNum;
			clonedObj.sessId = sessId;
			clonedObj.systemId = systemId;
			clonedObj.sareaId = sareaId;
			clonedObj.salesTime = salesTime;
			clonedObj.clientId = clientId;
			return clonedObj;
		}
	}
}
