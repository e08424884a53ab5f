namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	/// <summary>
	/// Значение признака "да/нет" для выпадающих списков форм (PropertyKey 0 - нет, 1 - да).
	/// </summary>
	public class CheckProperty
	{
		private int propertyKey;
		private string propertyValue;

		public CheckProperty(int propertyKey, string propertyValue)
		{
			this.propertyKey = propertyKey;
			this.propertyValue = propertyValue;
		}

		public int PropertyKey
		{
			get { return propertyKey; }
		}

		public string PropertyValue
		{
			get { return propertyValue; }
		}

		public static CheckProperty[] GetList()
		{
			return new CheckProperty[] { new CheckProperty(0, CultureStrings.CheckPropertyNo), new CheckProperty(1, CultureStrings.CheckPropertyYes) };
		}
	}
}
