/*
 * Maps rows of ordered items to OrderedArticlePack objects. The constructor requires a
 * ModificatorsFlagLoadDelegate and stores it. CreateFromRow then passes that delegate, together
 * with each row, to the base mapper's instance creator, so every created pack receives the same
 * delegate. GetConstructorParameterCreators supplies the ordered list of creators that read the
 * row's columns into constructor values. These creators cover plain fields, money, quantities,
 * tariffication status and one additional creator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators;
using QuaneRen.NorbeTor.MobileWebSteward.LazyLoadDelegates;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
	class OrderedArticlePackMapper : ConstructorBasedReflectionMapper<OrderedArticlePack>
	{
		/// <summary>
		/// Set once in the constructor and shared by every instance this mapper creates.
		/// </summary>
		private ModificatorsFlagLoadDelegate m_modificatorsFlagLoadDelegate;

		public OrderedArticlePackMapper(ModificatorsFlagLoadDelegate modificatorsFlagLoadDelegate)
		{
			// A null delegate is refused here because CreateFromRow hands it on for every row.
			if (modificatorsFlagLoadDelegate == null)
			{
				throw new ArgumentNullException("modificatorsFlagLoadDelegate");
			}
			
            m_modificatorsFlagLoadDelegate = modificatorsFlagLoadDelegate;
		}

		/// <summary>
		/// Passes the stored delegate along with the row to instanceCreator. Mapping therefore
		/// depends on the delegate given at construction.
		/// </summary>
		public override OrderedArticlePack CreateFromRow(DataRow row)
		{
			return instanceCreator.CreateInstance(row, m_modificatorsFlagLoadDelegate);
		}
	
		protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
		{
			List<IParameterCreator> creators = new List<IParameterCreator>();

            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.BarCode, DataType.String));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.ArticleCode, DataType.Long));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.PackID, DataType.Long));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.ArticleName, DataType.String));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.ShortArticleName, DataType.String));
            // Price, total discount and total cost each go through MoneyParameterCreator with a
            // single column name.
            creators.Add(new MoneyParameterCreator(OrderedItemsConstants.Price));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.UnitName, DataType.String));
            creators.Add(new MoneyParameterCreator(OrderedItemsConstants.TotalDiscountSum));
            creators.Add(new MoneyParameterCreator(OrderedItemsConstants.TotalCost));
            // Quantity creators read three columns: the amount, a quantity type and a partial
            // type. The same shape repeats further down for the view count and the rest count.
            creators.Add(new QuantityParameterCreator(OrderedItemsConstants.Count, OrderedItemsConstants.QuantityTypeField, OrderedItemsConstants.QuantityPartialTypeField));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsCanceled, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsModificator, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsTariffication, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsParentModificator, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.ItemWasServedUp, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.ItemID, DataType.Long));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsSaved, DataType.Bool));
            creators.Add(new SingleFieldParameterCreator(OrderedItemsConstants.IsFirstSaved, DataType.Bool));
            // ParentItemId is the one column here with converters. An empty string is first turned
            // into DBNull, and DBNull is then turned into null, so an item with a blank parent
            // field gets a null parent id.
            creators.Add(
                new SingleFieldParameterCreator(OrderedItemsConstants.ParentItemId, 
                                                DataType.Long, 
                                                false,
                                                false, 
                                                new EmptyStringToDbNullConverter(), 
                                                new DbNullToNullConverter(false, false)));

            // View count is read as a quantity from its own three columns, separate from the
            // ordered count above.
            creators.Add(new QuantityParameterCreator(OrderedItemsConstants.ViewCountAmountField, OrderedItemsConstants.ViewCountQuantityTypeField, OrderedItemsConstants.ViewCountQuantityPartialTypeField));
            creators.Add(new TarifficationStatusParameterCreator(OrderedItemsConstants.TarifficationStatus));

            // AdditionalParameterCreator takes no column name. It sits between the tariffication
            // status and the rest-count quantity, and its position in the list matters just as the
            // column-based entries do.
            creators.Add(new AdditionalParameterCreator());

            // Rest count is the last entry, so it lines up with the last of these constructor
            // values.
            creators.Add(new QuantityParameterCreator(OrderedItemsConstants.RestCountAmountField, OrderedItemsConstants.RestCountQuantityTypeField, OrderedItemsConstants.RestCountQuantityPartialTypeField));

			return creators;
		}
	}
}
