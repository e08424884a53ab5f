using System;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.Globals
{
	public class UnitsTests
	{
		[Fact]
		public void WeighedGoodsCostIsPriceTimesThousandthsRounded()
		{
			Money pricePerKg = new Money(4000);
			Assert.Equal(6000, (new Quantity(1.5m, Quantity.QuantityTypes.Weight) * pricePerKg).Amount);
			// 0.333 kg at 19.99: 665.667 kopecks round to 666.
			Assert.Equal(666, (new Quantity(0.333m, Quantity.QuantityTypes.Weight) * new Money(1999)).Amount);
			// pieces multiply by the count
			Assert.Equal(12000, (new Quantity(3, Quantity.QuantityTypes.NoWeight) * pricePerKg).Amount);
		}

		[Fact]
		public void WeightsMultiplyAndDivideAsKilograms()
		{
			Quantity kg15 = new Quantity(1.5m, Quantity.QuantityTypes.Weight);
			Quantity kg2 = new Quantity(2m, Quantity.QuantityTypes.Weight);
			// 1.5 kg x 2 = 3 kg and 3 kg / 2 = 1.5 kg, stored in thousandths
			Assert.Equal(3000, (kg15 * kg2).Amount);
			Assert.Equal(1500, (new Quantity(3m, Quantity.QuantityTypes.Weight) / kg2).Amount);
		}

		[Fact]
		public void PartialQuantityKeepsToItsStep()
		{
			Quantity halves = new Quantity(1.5m, Quantity.QuantityTypes.Partial, Quantity.PartialTypes.Half);
			Assert.Equal(2000, (halves + new Quantity(0.5m, Quantity.QuantityTypes.Partial, Quantity.PartialTypes.Half)).Amount);
			Assert.Throws<ArgumentException>(() => new Quantity(1.3m, Quantity.QuantityTypes.Partial, Quantity.PartialTypes.Half));
			Assert.Throws<ArgumentException>(() => halves + new Quantity(1.5m, Quantity.QuantityTypes.Weight));
		}
	}
}
