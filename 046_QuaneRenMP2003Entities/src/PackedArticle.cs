/*
 * Article built together with its packs; it adds no fields of its own.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Артикль с упаковками.
	/// </summary>
	[Serializable]
	public class PackedArticle : Article, ICloneable
	{
		public PackedArticle (IArticleLoader articleLoader, Article article, IEnumerable<Pack> packs)
			: base (articleLoader, article, packs)
		{
		}

		PackedArticle() { }

		#region ICloneable Members

		/// <summary>
		/// Creates a PackedArticle rather than an Article so the clone keeps the derived type, then
		/// copies through CloneTo.
		/// </summary>
		public override object Clone()
		{
			PackedArticle target = new PackedArticle();
			CloneTo(target);
			return target;
		}

		#endregion

		#region Methods

		public void CloneTo(PackedArticle target)
		{
			// A null target is rejected before the base copy runs.
			if (target == null)
				throw new ArgumentNullException("target");

			base.CloneTo(target);
		}

		#endregion
	}
}
