/*
 * Holds settable values: an IP address and port, a timer interval, an attempt count and a bank
 * folder path.
 */
namespace AlriLia.Configuration
{
    public class PosConfigurationInfo
    {
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int TimerInterval { get; set; }
        public int AttemptCounts { get; set; }
        public string BankFolderPath { get; set; }
    }
}
