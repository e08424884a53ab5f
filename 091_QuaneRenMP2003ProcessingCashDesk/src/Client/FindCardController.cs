using System;
using QuaneRen.MP2003.CommonUnits.GuiComponents;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CashDesk.Controllers.Core;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
	/// <summary>
	/// Контроллер для выбора карты клиента.
	/// </summary>
	public class FindCardController : GuiController<IFindCardPresenter>
	{
		private MP2003.Entities.Client currentClient;
		private MP2003.Entities.DCard selectedCard;

		public FindCardController(ISession session) : base(session)
		{
		}

		/// <summary>
		/// Выбранная карта.
		/// </summary>
		public MP2003.Entities.DCard SelectedCard
		{
			get
			{
				return selectedCard;
			}
		}

		/// <summary>
		/// Устанавливает выбранную карту.
		/// </summary>
		public void SetSelectedCard(MP2003.Entities.DCard card)
		{
			// Set before the form closes, so the caller reads the card after the form is gone.
			selectedCard = card;
			Hide();
		}

		/// <summary>
		/// Отобразить форму.
		/// </summary>
		/// <param name="client"></param>
		public void Show(MP2003.Entities.Client client)
		{
			if (client == null)
			{
				throw new ArgumentNullException("Client");
			}

			currentClient = client;
			// Cleared on each show, so a cancel leaves SelectedCard null.
			selectedCard = null;

			base.Show();
		}

		/// <summary>
		/// Не реализовано.
		/// </summary>
		public override void Show()
		{
			throw new Exception("The method is not implemented.");
		}

		
		/// <summary>
		/// Отказ от выбора карты.
		/// </summary>
		public void Cancel()
		{
			Hide();
		}
 

		/// <summary>
		/// Получение карт клиента.
		/// </summary>     
		public DCard[] LoadClientCards()
		{
            IDCardGateway dCardGateway = Session.GetGateway<IDCardGateway>();
            // Lists only the cards that belong to the client passed to Show.
            return dCardGateway.LoadByClientID(currentClient.ClientID);
		}
	}
}
