using System.Collections.Generic;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ArticleGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IArticleGateway
	{
		Article[] LoadGroupArticles(Group group);
		Article[] LoadGroupArticles(int groupDbId);
		IEnumerable<Article> LoadGroupFullArticle(Group group);
		IEnumerable<Article> LoadGroupFullArticle(int groupDbId);
		PackedArticle[] GetGroupPackedArticle(Group group);
		Article LoadArticle(int artId);
		Article LoadFullArticle(int artId);
		Article[] LoadByExtGroupID(int extGroupID);
	}
}
