using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement
{
	/// <summary>
	/// Класс для сохранения и восстановления документа
	/// типа OpenCreditActionDocument(открытие карты в режиме Credit)
	/// </summary>
	public class OpenCreditActionDocumentHolder : ActionDocumentHolder<OpenCreditActionDocument>
	{
		/// <summary>
		/// И.подключения
		/// </summary>
		/// <param name="cashSlotGateway">шлюз подключения</param>
		public OpenCreditActionDocumentHolder(ICashSlotGateway cashSlotGateway)
			: base(cashSlotGateway, SlotNumbers.OpenCredit)
		{
		}

		/// <summary>
		/// Получить документ из БД
		/// </summary>
		/// <returns></returns>
		public OpenCreditActionDocument Load(IClientLoader clientLoader)
		{
			OpenCreditActionDocument obj = base.Load();
			if (obj != null)
			{
				((OpenClosedLoopActionDocument)obj).InitAfterDeserialization(clientLoader);
			}
			return obj;
		}
	}
}
