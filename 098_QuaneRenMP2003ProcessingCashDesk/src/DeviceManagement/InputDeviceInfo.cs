/*
 * Pairs an input device driver, seen as IDeviceMessage, with the profile Device it was created
 * for; both are set once in the constructor, exposed read-only, and not checked for null.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    internal class InputDeviceInfo
    {
        private QuaneRen.Devices.IDeviceMessage driver;
        private QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile.Device device;

        public QuaneRen.Devices.IDeviceMessage Driver
        {
            get
            {
                return driver;
            }
        }

        public QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile.Device Device
        {
            get
            {
                return device;
            }
        }

        public InputDeviceInfo( QuaneRen.Devices.IDeviceMessage driver, QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile.Device device )
        {
            this.driver = driver;
            this.device = device;
        }
    }
}
