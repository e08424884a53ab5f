/*
 * Reads the Windows network adapter list through GetAdaptersInfo into one byte buffer and walks it
 * like a cursor. UpdateNetworkAdapters fills the buffer and records its address in ourBase. Each
 * record's Next field holds a native pointer, and subtracting ourBase turns it into an offset into
 * allData. MoveToNextAdapter uses that offset to copy the next 640-byte record into data, which
 * the properties read at fixed offsets. UpdateNetworkAdapters must run first, or data stays null
 * and the properties throw.
 */
using System;
using System.Runtime.InteropServices;

namespace QuaneRen.Globals.Hardware
{
    /// <summary>
    /// Thrown when adapter data is absent or the size query returns an unexpected code.
    /// </summary>
    public class HardwareInfoException : Exception
    {
        public HardwareInfoException()
        {
        }

        public HardwareInfoException(string message) : base(message)
        {
        }

        public HardwareInfoException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class NetworkAdapter
    {
        /// <summary>
        /// Current adapter record: at first the whole buffer, since the first record starts at
        /// offset 0, and later a 640-byte copy.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Whole buffer from the last update, indexed by offsets derived from native pointers.
        /// </summary>
        private byte[] allData;

        [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo", SetLastError = true)]
        unsafe private static extern int GetAdaptersInfo(byte[] ip, ref int size);

        const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128; // arb.
        const int MAX_ADAPTER_NAME_LENGTH = 256; // arb.
        const int MAX_ADAPTER_ADDRESS_LENGTH = 8; // arb.

        // Offsets in structure _IP_ADAPTER_INFO
        const int NextOffset = 0;
        const int ComboIndexOffset = 4;
        const int AdapterNameOffset = 8;
        const int DescriptionOffset = AdapterNameOffset + MAX_ADAPTER_NAME_LENGTH + 4;        // 268
        const int PhysAddressLengthOffset = MAX_ADAPTER_DESCRIPTION_LENGTH + 4 + DescriptionOffset;  // 400
        const int PhysAddressOffset = 4 + PhysAddressLengthOffset;   // 404
        const int IP_ADAPTER_INFO_SIZE = 640;
        const int IndexOffset = MAX_ADAPTER_ADDRESS_LENGTH + PhysAddressOffset; // 412
        const int TypeOffset = 4 + IndexOffset;  // 416
        const int DHCPEnabledOffset = 4 + TypeOffset; // 420
        const int CurrentIpAddressOffset = 4 + DHCPEnabledOffset; // 424

        private UInt32 ourSize = 0;
        private UInt32 ourBase = 0;

        /// <summary>
        /// firstnextOffset is the offset of the record after the current one, with 0 meaning none;
        /// the first record sits at 0, so 0 can never be a following record.
        /// </summary>
        private UInt32 firstnextIndex = 0;
        private UInt32 firstnextOffset = 0;

        public NetworkAdapter()
        {
        }

        private UInt32 Next
        {
            get
            {
                return BitConverter.ToUInt32(data, NextOffset);
            }
        }

        /// <summary>
        /// Example: with ourBase 0x1000 and Next 0x1280, the next record is at offset 0x280, which
        /// is 640.
        /// </summary>
        void MoveToFirstAdapter()
        {
            if (data == null)
            {
                throw new HardwareInfoException("Network adapters not found");
            }

            firstnextIndex = 0;
            if (Next == 0)
            {
                firstnextOffset = 0;
                return;
            }

            firstnextOffset = (Next - ourBase);

        }

        /// <summary>
        /// Replaces data with a copy of the record at offset, so Next and the properties then read
        /// that adapter.
        /// </summary>
        private void MoveToNextAdapter(byte[] baseData, UInt32 offset)
        {
            ourSize = IP_ADAPTER_INFO_SIZE;
            data = new byte[IP_ADAPTER_INFO_SIZE];
            Array.Copy(baseData, (int)offset, data, 0, IP_ADAPTER_INFO_SIZE);
        }

        unsafe public void UpdateNetworkAdapters()
        {
            int size = 0;

            // A null buffer makes the call only report the needed byte count in size.
            int res = GetAdaptersInfo(null, ref size);

            switch (res)
            {
                case 0: // ERROR_SUCCESS
                case 111: // ERROR_BUFFER_OVERFLOW
                    ourSize = (UInt32)size;
                    // A size of 0 means no adapters, and MoveToFirstAdapter then throws.
                    if (ourSize == 0)
                    {
                        data = null;
                    }
                    else
                    {
                        data = new byte[size];
                        // The buffer is pinned so its address can be recorded for the
                        // pointer-to-offset conversion.
                        fixed (byte* psaData = &data[0])
                        {
                            ourBase = (UInt32)psaData;
                            size = (int)ourSize;
                            res = GetAdaptersInfo(data, ref size);
                        }
                        // A failed fill leaves data null, so MoveToFirstAdapter throws.
                        if (res != 0)
                        {
                            data = null;
                        }
                    }
                    // allData keeps the full buffer after data is later replaced by single-record
                    // copies.
                    allData = data;
                    MoveToFirstAdapter();
                    break;
                default:
                    throw new HardwareInfoException("Unknown error");
            }

        }

        public byte[] GetCurrentAdapterHWAddress
        {
            get
            {
                if (data == null) {
                    throw new HardwareInfoException("Network adapter not found"); 
                }
                byte[] result = new byte[6];

                // Copies six bytes without reading the length field at offset 400.
                Array.Copy(data, PhysAddressOffset, result, 0, 6);

                return result;
            }
        }

        public string GetCurrentAdapterIpAddress
        {
            get
            {
                if (data == null)
                {
                    throw new HardwareInfoException("Network adapter not found"); 
                }
                // The field holds a pointer into the buffer; zero means the adapter has no current
                // address.
                IntPtr addressEntry = new IntPtr(BitConverter.ToInt32(data, CurrentIpAddressOffset));
                if (addressEntry == IntPtr.Zero)
                {
                    return null;
                }
                byte[] addressText = new byte[16];
                // The pointer becomes an offset into allData, and 4 is added to skip the address
                // entry's own Next pointer before its 16-byte text.
                int addressOffset = (int)((UInt32)addressEntry.ToInt32() - ourBase) + 4;
                Array.Copy(allData, addressOffset, addressText, 0, 16);
                string address = System.Text.Encoding.ASCII.GetString(addressText, 0, 16);
                int end = address.IndexOf('\0');
                if (end != -1)
                {
                    return address.Substring(0, end);
                }
                return address;
            }
        }

        /// <summary>
        /// Returns false when there is no data or no further record. Otherwise it advances and
        /// recomputes the following offset, so callers can loop until it returns false.
        /// </summary>
        public bool MoveToNextAdapter()
        {
            if (data == null)
            {
                return false;
            }
            if (firstnextOffset == 0)
            {
                return false;
            }
            MoveToNextAdapter(allData, firstnextOffset);
            firstnextIndex++;
            if (Next == 0)
            {
                firstnextOffset = 0;
            }
            else
            {
                firstnextOffset = (Next - ourBase);
            }
            return true;
        }
    }
}
