using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Gateway - общий класс работы с данными
	/// </summary>
	public abstract class Gateway
	{
		#region Fields
		// закрытые данные
		protected DataProvider dataProvider;
		#endregion

		#region constructor
		public Gateway(DataProvider dataProvider)
		{
			// Every gateway locks on this provider, so gateways sharing one provider also share
			// one lock and serialize their calls.
			this.dataProvider = dataProvider;
		}
		#endregion
	}
}
