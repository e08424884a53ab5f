namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCCashControl
{
	/// <summary>
	/// Строки клиента (CultureStrings.resx).
	/// </summary>
	internal class CultureStrings
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("QuaneRen.MP2003.CashDesk.EventCenterClients.ECCCashControl.CultureStrings", typeof(CultureStrings).Assembly);
				}
				return resourceMan;
			}
		}

		internal static string PortNotCorrect
		{
			get { return ResourceManager.GetString("PortNotCorrect"); }
		}
	}
}
