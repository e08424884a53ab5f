/*
 * Carries an amount of money together with an optional client and cash desk number; any value not
 * passed to a constructor keeps its default (null or zero) until set through its property.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public class ClosedLoopBonusData {
		private Money summa;
		private Client client;
		private int cashDeskId;

		public Money Summa {
			get { return summa; }
			set { summa = value; }
		}


		public Client Client {
			get { return client; }
			set { client = value; }
		}

		public int CashDeskId {
			get { return cashDeskId; }
			set { cashDeskId = value; }
		}

		public ClosedLoopBonusData() {
		}

		public ClosedLoopBonusData(Money summa) {
			this.summa = summa;
		}

		public ClosedLoopBonusData(Money summa, Client client, int cashDeskId) {
			this.summa = summa;
			this.client = client;
			this.cashDeskId = cashDeskId;
		}
	}
}
