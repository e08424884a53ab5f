using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа OpenDepositActionDocument(открытие карты в режиме Deposit)
	/// </summary>
	public class OpenDepositActionDocumentHolder : ActionDocumentHolder<OpenDepositActionDocument>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public OpenDepositActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.OpenDeposit)
		{
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public OpenDepositActionDocument Load(IClientLoader clientLoader)
		{
			OpenDepositActionDocument obj = base.Load();
			if (obj != null)
			{
				((OpenClosedLoopActionDocument)obj).InitAfterDeserialization(clientLoader);
			}
			return obj;
		}
	}
}
