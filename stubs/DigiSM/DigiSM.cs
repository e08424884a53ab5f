// Stand-in for the DIGI scale SDK's COM class (DigiSM.TDigiSMClass) that 034 DigiScale calls. No
// scale stands behind it: Connect = true fails, so nothing is written to a scale.
using System;

namespace DigiSM
{
	public class TDigiSMClass
	{
		bool connected;

		public string IPAddress { get; set; }

		public bool Connect
		{
			get { return connected; }
			set
			{
				if (value)
					throw new InvalidOperationException("DIGI scale at " + IPAddress + " not reachable: no scale SDK on this machine");
				connected = false;
			}
		}

		public int NumLine { get; set; }
		public string Ingredient { get; set; }
		public string PLUName { get; set; }
		public int LabelFormat1 { get; set; }
		public string UnitPrice { get; set; }
		public bool Weighed { get; set; }
		public string EANData { get; set; }
		public string SellByDate { get; set; }
		public string PackedDate { get; set; }
		public int PLUTare { get; set; }
		public int PLUIngredientNum { get; set; }

		public void InitPLU() { }
		public void InitIngredient() { }

		public int WritePLU(int pluNumber) { return NotConnected(); }
		public int WriteIngredient(int ingredientNumber) { return NotConnected(); }
		public int DeleteRecord(int table, int record) { return NotConnected(); }
		public int DeleteTable(int table) { return NotConnected(); }

		int NotConnected()
		{
			throw new InvalidOperationException("DIGI scale not connected");
		}
	}
}
