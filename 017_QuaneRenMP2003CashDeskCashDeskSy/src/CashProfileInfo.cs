namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Профиль кассы в списке выбора (идентификатор и название), без загрузки его параметров.
	/// </summary>
	public class CashProfileInfo
	{
		private int profileID;
		private string profileName;

		public CashProfileInfo(int profileID, string profileName)
		{
			this.profileID = profileID;
			this.profileName = profileName;
		}

		public int ProfileID
		{
			get { return profileID; }
		}

		public string ProfileName
		{
			get { return profileName; }
		}
	}
}
