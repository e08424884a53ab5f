using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using Xunit;

namespace QuaneRen.Tests.CommonUnits
{
    public class Pair
    {
        public readonly int Id;
        public readonly string Name;

        internal Pair(int id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    public class PairMapper : ConstructorBasedReflectionMapper<Pair>
    {
        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            return new IParameterCreator[]
            {
                new SingleFieldParameterCreator("ID", DataType.Int32),
                // "" goes on to the next converter as DBNull, which then becomes null.
                new SingleFieldParameterCreator("NAME", DataType.String,
                    new EmptyStringToDbNullConverter(true, false), new DbNullToNullConverter())
            };
        }
    }

    public class ConstructorMappingTests
    {
        private static DataTable Table()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("NAME", typeof(string));
            return table;
        }

        [Fact]
        public void RowsBecomeEntitiesThroughTheirConstructor()
        {
            DataTable table = Table();
            table.Rows.Add("5", "Tea");
            table.Rows.Add("6", DBNull.Value);
            table.Rows.Add("7", "");

            List<Pair> pairs = new List<Pair>(new PairMapper().CreateFromTable(table));

            Assert.Equal(5, pairs[0].Id);
            Assert.Equal("Tea", pairs[0].Name);
            Assert.Null(pairs[1].Name);
            Assert.Null(pairs[2].Name);
        }

        [Fact]
        public void FieldThatDoesNotConvertNamesTheField()
        {
            DataTable table = Table();
            table.Rows.Add("five", "Tea");

            DbAccessLayerException ex = Assert.Throws<DbAccessLayerException>(
                () => new PairMapper().CreateFromRow(table.Rows[0]));
            Assert.Contains("ID", ex.Message);
        }
    }
}
