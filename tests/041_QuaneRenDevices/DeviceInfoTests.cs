using System;
using System.Linq;
using QuaneRen.Devices;
using Xunit;

namespace QuaneRen.Tests.Devices
{
    // Tests that scan the folder or open ports run one at a time: the Mono test host has crashed
    // on exit after scans ran on several threads at once.
    [CollectionDefinition("devices")]
    public class DevicesCollection { }

    [Collection("devices")]
    public class DeviceInfoTests
    {
        static string[] Names(DeviceType type)
        {
            return DeviceInfo.GetDrivers(type).Select(d => d.GetType().Name).ToArray();
        }

        [Fact]
        public void GetDriversFindsEachDriverByTheInterfaceOfItsType()
        {
            Assert.Contains("FiscalPrinterEmu", Names(DeviceType.FiscalPrinter));
            Assert.Contains("ElzabExtScaleInput", Names(DeviceType.InputScale));
            Assert.Contains("Z2Reader", Names(DeviceType.ProximityReader));
            Assert.Contains("UaPosPower", Names(DeviceType.Tarifficator));
            Assert.Contains("TarifficatorEmu", Names(DeviceType.Tarifficator));
            string[] indicators = Names(DeviceType.Indicator);
            Assert.Contains("CustomerDisplay", indicators);
            Assert.Contains("IndicatorEmulator", indicators);
            Assert.Contains("NcrIndicator", indicators);
        }

        [Fact]
        public void CompositeDevicesAreListedOnlyAsCompositeDevices()
        {
            string[] composite = Names(DeviceType.CompositeDevice);
            Assert.Contains("Buu", composite);
            Assert.Contains("UKU", composite);
            // Buu and UKU are card readers and indicators too, but not offered as such
            Assert.DoesNotContain("Buu", Names(DeviceType.CardReader));
            Assert.DoesNotContain("UKU", Names(DeviceType.Indicator));
        }

        [Fact]
        public void GetDriverMatchesTheProfileNameAndGivesANewInstance()
        {
            // a host asks with the alias its profile uses, in other case
            IDevice a = DeviceInfo.GetDriver(DeviceType.Scale, "35ee6aed-5394-4aa3-9302-8a243a007716");
            IDevice b = DeviceInfo.GetDriver(DeviceType.InputScale, "35EE6AED-5394-4aa3-9302-8A243A007716");
            Assert.Equal("ElzabExtScaleInput", a.GetType().Name);
            Assert.NotSame(a, b);
            DeviceException e = Assert.Throws<DeviceException>(() => DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "no such driver"));
            Assert.Contains("no such driver", e.Message);
        }
    }
}
