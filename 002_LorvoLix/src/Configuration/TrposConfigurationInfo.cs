/*
 * Holds connection and timing settings as plain properties, with no defaults or checks.
 */
namespace LorvoLix.Configuration
{
    public class TrposConfigurationInfo
    {
        public string IpAddress { get; set; }
        public int Port { get; set; }
        public int TimerInterval { get; set; }
        public int EcrNumber { get; set; }
    }
}
