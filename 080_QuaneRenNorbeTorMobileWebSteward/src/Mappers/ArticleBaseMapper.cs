/*
 * Maps a row to an ArticleBase from three fields: article ID, article name and pack ID. The field
 * names come from SyncConst instead of ArtInfoConstants.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.Mappers
{
    internal class ArticleBaseMapper : ConstructorBasedReflectionMapper<ArticleBase>
    {
        public ArticleBaseMapper()
        {

        }

        protected override IEnumerable<IParameterCreator> GetConstructorParameterCreators()
        {
            // All three creators use only a field name and a type. No converter is given, unlike
            // the parent-group field in GroupsMapper.
            List<IParameterCreator> result = new List<IParameterCreator>();
            result.Add(
                new SingleFieldParameterCreator(SyncConst.ART.ArtID, DataType.Int)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.ART.ArtName, DataType.String)
                );
            result.Add(
                new SingleFieldParameterCreator(SyncConst.Pack.PackID, DataType.Int)
                );

            return result;
        }
    }
}
