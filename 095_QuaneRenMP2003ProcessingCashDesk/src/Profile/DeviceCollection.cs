/*
 * A device list that remembers every device passed to Remove and exposes them through RemovedItems
 * as a copied array. Remove hides List.Remove, so calls made through a List<Device> reference are
 * not recorded.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Устройства профиля
    /// </summary>
    public class DeviceCollection : List<Device>
    {
        public Device[] RemovedItems
        {
            get
            {
                return removedItems.ToArray();
            }
        }

        private List<Device> removedItems = new List<Device>();

        public new Boolean Remove(Device device)
        {
            removedItems.Add(device);
            return base.Remove(device);
        }
    }
}
