using QuaneRen.Devices;
using QuaneRen.Devices.InputDevices.CardReaders;
using Xunit;

namespace QuaneRen.Tests.InputDevices
{
    [Collection("devices")]
    public class CardReaderTests
    {
        [Fact]
        public void WedgeSwipeRaisesTheFirstTrack()
        {
            ICardReader reader = (ICardReader)DeviceInfo.GetDriver(DeviceType.CardReader, "E8D46C46-31DB-4173-8E6E-0A6F52B26C0A");
            string track = null;
            reader.StringDataInputed += (s, e) => track = e.Message;
            reader.Open(new Port(PortType.KeyboardWedgeInterface));

            // Typing that does not start a track is left to the cashier's screen
            Assert.False(reader.OnKeyDown('7'));
            foreach (char c in "%B4000123^IVANOV?;4000123=2512?\r")
                Assert.True(reader.OnKeyDown(c));
            reader.CheckMessage();
            Assert.Equal("B4000123^IVANOV", track);
            reader.Close();
        }
    }
}
