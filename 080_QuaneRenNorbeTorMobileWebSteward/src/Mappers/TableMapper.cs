/*
 * Maps place rows to Table objects. The constructor takes the name of the state column and three
 * numeric state codes. A delegated creator then reads that column for each row and turns the code
 * into a TableState, while the other creators read id, hall, name, update number, delete flag and
 * an optional tariff.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.Globals;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
	class TableMapper : ConstructorBasedReflectionMapper<Table>
	{
        private string stateFieldName;

		private int freeStateValue;
		private int blockStateValue;
		private int orderedStateValue;

        public TableMapper(string stateFieldName, int freeStateValue, int blockStateValue, int orderedStateValue)
		{
			// The column name is required because the state creator indexes the row by it for
			// every row.
			if (stateFieldName == null)
			{
                throw new ArgumentNullException("stateFieldName");
			}

			this.stateFieldName = stateFieldName;
			this.freeStateValue = freeStateValue;
			this.blockStateValue = blockStateValue;
			this.orderedStateValue = orderedStateValue;
		}

		protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
		{
			List<IParameterCreator> creators = new List<IParameterCreator>();

			creators.Add(new SingleFieldParameterCreator(Place.PlaceId, DataType.Long));
			creators.Add(new SingleFieldParameterCreator(Place.HallId, DataType.Long));
			creators.Add(new SingleFieldParameterCreator(Place.PlaceName, DataType.String));
            creators.Add(new DelegatedParameterCreator((row) =>
				{
                    // Convert.ToInt32 works on the raw cell. A DBNull cell throws, and a string
                    // holding digits is parsed.
                    int stateValue = Convert.ToInt32(row[stateFieldName]);
					// Any value other than the block or ordered code ends as Free. For example,
					// with codes free 0, block 1 and ordered 2, a value of 7 still yields Free.
					// Block is tested first, so Block wins if the block and ordered codes are
					// equal.
					TableState tableState = TableState.Free;

					if (stateValue == blockStateValue)
					{
						tableState = TableState.Block;
					}
					else if (stateValue == orderedStateValue)
					{
						tableState = TableState.Order;
					}

					return tableState;
				}));

			creators.Add(new SingleFieldParameterCreator(SyncConst.UpdateNumField, DataType.Long));
            creators.Add(new SingleFieldParameterCreator(SyncConst.DelFlagField, DataType.Bool));
            // PlaceTariff may be blank. An empty string becomes DBNull and then null, so a table
            // without a tariff gets a null value.
            creators.Add(new SingleFieldParameterCreator(Place.PlaceTariff, DataType.Long, false, false, new EmptyStringToDbNullConverter(), new DbNullToNullConverter(false, false)));
			return creators;
		}
	}
}
