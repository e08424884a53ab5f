namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Модификатор товара для клиентов обёртки (поля ArtInfo, которые они читают).
	/// </summary>
	public class ArtInfoWrapper
	{
		private int artCode;
		private string articleName;
		private int grpId;
		private int packId;

		public int ArtCode
		{
			get { return artCode; }
			set { artCode = value; }
		}

		public string ArticleName
		{
			get { return articleName; }
			set { articleName = value; }
		}

		public int GrpId
		{
			get { return grpId; }
			set { grpId = value; }
		}

		public int PackId
		{
			get { return packId; }
			set { packId = value; }
		}
	}
}
