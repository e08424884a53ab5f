/*
 * Contract for fetching an article's packs and its tax group.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.MP2003.CommonUnits.EntityBase;

	public interface IArticleLoader {

		Pack[] GetPacks(Article article);
		TaxGroup GetTaxGroup(Article article);
	}
}
