namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Результат попытки добавления онлайн-товара (ReceiptWrapperBase.TryAddOnlineReceiptItem):
	/// онлайн ли товар, его параметры для заполнения и ошибка добавления.
	/// </summary>
	public class OnlineItemActionResult
	{
		private bool isOnlineItem;
		private SimpleOnlineArticleTransactionParameter[] parameters;
		private bool isAddItemError;

		public OnlineItemActionResult(bool isOnlineItem, SimpleOnlineArticleTransactionParameter[] parameters)
		{
			this.isOnlineItem = isOnlineItem;
			this.parameters = parameters;
		}

		public bool IsOnlineItem
		{
			get { return isOnlineItem; }
		}

		public SimpleOnlineArticleTransactionParameter[] Parameters
		{
			get { return parameters; }
		}

		public bool IsAddItemError
		{
			get { return isAddItemError; }
			set { isAddItemError = value; }
		}
	}
}
