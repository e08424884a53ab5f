/*
 * Reads the operating system's ARP cache into an array of ARPEntry values, each holding a hardware
 * address, an IPv4 address as an int and an entry type. On Unix, LoadARP hands off to
 * LoadProcNetArp, which parses the /proc/net/arp text. Elsewhere it calls GetIpNetTable twice,
 * first to learn the buffer size and then to fill it, and decodes the table by fixed byte offsets.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QuaneRen.Devices
{
    public sealed class ARP
    {
        /// <summary>
        /// Values follow the row type codes GetIpNetTable reports; Empty is an alias of Invalid, so
        /// both equal 2.
        /// </summary>
        public enum ARPEntryType : int
        {
            Other = 0x01,
            Invalid = 0x02,
            Dynamic = 0x03,
            Static = 0x04,
            Empty = Invalid
        }

        public struct ARPEntry
        {
            public ARPEntryType entryType;
            public Byte[] MACAddress;
            public int IPAddress;
        }

        /// <summary>
        /// Buffer layout: a 4-byte row count, then 24-byte rows; in each row the address length is
        /// at 4, up to 8 hardware-address bytes at 8, the IPv4 address at 16 and the type at 20.
        /// </summary>
        const int ARP_ENTRY_SIZE = 0x18;
        const int FIRST_ARP_ENTRY_OFFSET = 4;
        const int MACADDR_LEN_OFFSET = 4;
        const int MACADDR_LEN_SIZE = 4;
        const int MACADDR_OFFSET = 8;
        const int MAXLEN_PHYSADDR = 8;
        const int IPADDR_OFFSET = 16;
        const int IPADDR_SIZE = 4;
        const int ARP_ENTRY_TYPE_OFFSET = 20;
        const int ARP_ENTRY_TYPE_SIZE = 4;

        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern int GetIpNetTable(byte[] pIpNetTable, ref int pdwSize, bool bOrder);

        public static ARPEntry[] LoadARP()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                return LoadProcNetArp();
            int bytesNeeded = 0;
            // With a null buffer the call only writes the size needed into bytesNeeded, and its
            // return code is ignored.
            GetIpNetTable(null, ref bytesNeeded, true);

            Byte[] tableRaw = new byte[bytesNeeded];

            int err = GetIpNetTable(tableRaw, ref bytesNeeded, true);
            if (err == 232) // ERROR_NO_DATA: the table has no entries
            {
                return new ARPEntry[0];
            }
            if (err != 0)
            {
                throw new Exception("GetIpNetTable failed");
            }

            long numEntry = BitConverter.ToUInt32(tableRaw, 0);

            List<ARPEntry> arrTable = new List<ARPEntry>();

            for (int i = 0; i < numEntry; i++)
            {
                // Example: row 2 starts at 4 + 2*24 = 52, so its length is read at 56, its address
                // bytes from 60, its IP at 68 and its type at 72.
                int baseOffset = FIRST_ARP_ENTRY_OFFSET + i * ARP_ENTRY_SIZE;

                int MACAddrLen = BitConverter.ToInt32(tableRaw, baseOffset + MACADDR_LEN_OFFSET);

                ARPEntry entry = new ARPEntry();
                
                // Only as many bytes as the row's length field states are copied.
                entry.MACAddress = new byte[MACAddrLen];

                for (int j = 0; j < MACAddrLen; j++)
                {
                    entry.MACAddress[j] = tableRaw[baseOffset + MACADDR_OFFSET + j];
                }

                entry.IPAddress = BitConverter.ToInt32(tableRaw, baseOffset + IPADDR_OFFSET);
                entry.entryType = (ARPEntryType) BitConverter.ToInt32(tableRaw, baseOffset + ARP_ENTRY_TYPE_OFFSET);

                arrTable.Add(entry);
            }

            return arrTable.ToArray();
        }

        /// <summary>
        /// Linux form of LoadARP: the kernel's table in /proc/net/arp ("IP address, HW type, Flags,
        /// HW address, Mask, Device"); flags 0 is an incomplete entry, 0x4 a permanent one.
        /// </summary>
        private static ARPEntry[] LoadProcNetArp()
        {
            List<ARPEntry> arrTable = new List<ARPEntry>();
            string[] lines = System.IO.File.ReadAllLines("/proc/net/arp");
            for (int i = 1; i < lines.Length; i++)
            {
                string[] f = lines[i].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 4)
                    continue;
                int flags = Convert.ToInt32(f[2], 16);
                string[] mac = f[3].Split(':');
                ARPEntry entry = new ARPEntry();
                entry.MACAddress = new byte[mac.Length];
                for (int j = 0; j < mac.Length; j++)
                    entry.MACAddress[j] = Convert.ToByte(mac[j], 16);
                // GetAddressBytes yields network-order bytes and ToInt32 reads them in host order,
                // so the int keeps the address bytes in the same memory order as the Windows
                // path's value.
                entry.IPAddress = BitConverter.ToInt32(System.Net.IPAddress.Parse(f[0]).GetAddressBytes(), 0);
                // Example: flags 0x2 gives Dynamic, 0x6 gives Static because bit 0x4 is set, and
                // 0x0 gives Invalid.
                entry.entryType = flags == 0 ? ARPEntryType.Invalid : ((flags & 0x4) != 0 ? ARPEntryType.Static : ARPEntryType.Dynamic);
                arrTable.Add(entry);
            }
            return arrTable.ToArray();
        }
    }
}
