/*
 * Typed collection of client-form result items built from a sequence; its members, such as Count
 * and CloneTo, come from EntityCollectionBase.
 */
using QuaneRen.MP2003.CommonUnits.EntityBase;
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormEntities
{
    [Serializable]
    public class SAMClientFormResultItemCollection : EntityCollectionBase<SAMClientFormResultItem>
    {
        public SAMClientFormResultItemCollection(IEnumerable<SAMClientFormResultItem> items)
            : base(items)
        { }
    }
}
