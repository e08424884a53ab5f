/*
 * A subsystem list that ignores a duplicate Add and records each subsystem passed to Remove, even
 * one that was not in the list. Both methods hide the List versions, so the inherited AddRange
 * adds items without the duplicate check.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    public class DeviceSubsystemCollection : List<DeviceSubsystems>
    {
        public DeviceSubsystems[] RemovedItems
        {
            get
            {
                return removedItems.ToArray();
            }
        }

        private List<DeviceSubsystems> removedItems = new List<DeviceSubsystems>();

        public new Boolean Remove(DeviceSubsystems subsystem)
        {
            removedItems.Add(subsystem);
            return base.Remove(subsystem);
        }

        public new void Add(DeviceSubsystems subsystem)
        {
            if (!base.Contains(subsystem))
                base.Add(subsystem);
        }
    }
}
