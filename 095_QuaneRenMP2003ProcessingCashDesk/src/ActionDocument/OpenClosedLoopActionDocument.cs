using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	// документ, содержащий данные о задолженности клиента перед магазином
	[Serializable]
	public class OpenClosedLoopActionDocument
	{
		/// <summary>
		/// This base class is shared by the credit and deposit openings. It holds the client, the
		/// sums and a per-account opened flag, so an interrupted opening can resume.
		/// </summary>
		private Client client;							// клиент, которому открыли "кредит"
		private Money summa = new Money(0);				// сумма "кредита"
		private Money pawningSum = new Money(0);		// Сумма залога
		private Money bonusSum = new Money(0);			// бонусная сумма
		private string comment;							// комментарий
		/// <summary>
		/// Starts as true. The caller clears it when the opening can no longer be rolled back.
		/// </summary>
		private bool isCanCancel = true;				// Возможно ли отменить документ 
		/// <summary>
		/// Each account has its own flag, so a retry opens only the accounts still missing.
		/// </summary>
		private bool bonusAccountOpened;				// бонусный счет открыт
		private bool pawningAccountOpened;				// Счет залога открыт
		private bool basicAccountOpened;				// счет открыт
		private bool documentSaved;						// документ был сохранен в БД после вывода на печать

		/// <summary>
		/// Passes the client loader to the restored client. A null client is skipped.
		/// </summary>
		public void InitAfterDeserialization(IClientLoader clientLoader)
		{
			if (client != null)
			{
				client.InitAfterDeserialization(clientLoader);
			}
		}
		
		/// <summary>
		/// Клиент,которому открыли счет 
		/// </summary>
		public Client Client
		{
			get { return client; }
			set { client = value; }
		}
		
		/// <summary>
		/// Сумма бонусов
		/// </summary>
		public Money BonusSum
		{
			get { return bonusSum; }
			set { bonusSum = value; }
		}
		/// <summary>
		/// Сумма 
		/// </summary>
		public Money Summa
		{
			get { return summa; }
			set { summa = value; }
		}
		/// <summary>
		/// Открыт ли бонусный счет 
		/// </summary>
		public bool BonusAccountOpened
		{
			get { return bonusAccountOpened; }
			set { bonusAccountOpened = value; }
		}
		/// <summary>
		/// Открыт ли счет залога
		/// </summary>
		public bool PawningAccountOpened
		{
			get { return pawningAccountOpened; }
			set { pawningAccountOpened = value; }
		}
		/// <summary>
		/// Открыт ли основной счет
		/// </summary>
		public bool BasicAccountOpened
		{
			get { return basicAccountOpened; }
			set { basicAccountOpened = value; }
		}
		/// <summary>
		/// Комментарий к действию
		/// </summary>
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}

		/// <summary>
		/// Документ сохранен в БД
		/// </summary>
		public bool DocumentSaved
		{
			get { return documentSaved; }
			set { documentSaved = value; }
		}
		/// <summary>
		/// Сумма залога
		/// </summary>
		public Money PawningSum
		{
			get { return pawningSum; }
			set { pawningSum = value; }
		}
		/// <summary>
		/// Действие можно отменить?
		/// </summary>
		public bool IsCanCancel
		{
			get { return isCanCancel; }
			set { isCanCancel = value; }
		}
	}
}
