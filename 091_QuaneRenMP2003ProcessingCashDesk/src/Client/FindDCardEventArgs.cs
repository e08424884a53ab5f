/*
 * Event data for a DCard chosen in a search. The constructor stores the card as given, and the
 * read-only SelectedCard property returns it.
 */
using System;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client
{
    public class FindDCardEventArgs : EventArgs
    {
        private DCard selectedCard;

        public FindDCardEventArgs(DCard selectedCard)
        {
            this.selectedCard = selectedCard;
        }

        public DCard SelectedCard
        {
            get { return selectedCard; }
        }

    }
}
