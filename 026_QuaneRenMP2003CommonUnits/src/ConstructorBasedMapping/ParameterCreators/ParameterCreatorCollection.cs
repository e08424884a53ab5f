/*
 * Wraps a sequence of parameter creators in a read-only collection: the constructor copies the
 * items into a private list, and Count, the indexer and both enumerators read from that list, so
 * later changes to the source sequence do not reach it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreators
{
    public class ParameterCreatorCollection : IEnumerable<IParameterCreator>,
        IEnumerable
    {
        private List<IParameterCreator> parameterCreators;
        
        public ParameterCreatorCollection(IEnumerable<IParameterCreator> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // The caller's sequence is enumerated once, here; null elements are copied as they
            // are.
            parameterCreators = new List<IParameterCreator>(items);
        }

        public int Count
        {
            get { return parameterCreators.Count; }
        }

        public IParameterCreator this[int index]
        {
            get { return parameterCreators[index]; }
        }


        #region IEnumerable<IParameterCreator> Members

        public IEnumerator<IParameterCreator> GetEnumerator()
        {
            return parameterCreators.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return parameterCreators.GetEnumerator();
        }

        #endregion
    }
}
