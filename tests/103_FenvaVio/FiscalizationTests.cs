using FenvaVio.PrinterException;
using Xunit;

namespace QuaneRen.Tests.FenvaVio
{
    public class FiscalizationTests
    {
        [Fact]
        public void UnpOfOtherThanNineDigitsIsRefusedBeforeTheDeviceIsAsked()
        {
            // no port is connected: the check comes first and carries the register's error 13 text
            var manager = new global::FenvaVio.Privivia01Manager();
            var e = Assert.Throws<PriviviaPrinterException>(() => manager.Fiscalization("12345678", "M", "1", "2"));
            Assert.Equal("Неверный УНП: должен содержать 9 цифр", e.Message);
        }
    }
}
