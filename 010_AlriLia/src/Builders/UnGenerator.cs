/*
 * Makes transaction numbers from the current local time in ticks, and converts such numbers to and
 * from decimal strings and eight-byte arrays.
 */
using System;

namespace AlriLia.Builders
{
    class UnGenerator
    {
        internal UnGenerator()
        {
            GenerateNew();
        }

        internal void GenerateNew()
        {
            // Each call replaces CurrentUn. The constructor calls this, so a new instance already
            // holds a value.
            CurrentUn = (UInt64)DateTime.Now.Ticks;
        }

        public ulong CurrentUn { get; private set; }

        internal static ulong FromString(string p)
        {
            return UInt64.Parse(p);
        }

        internal static string ToString(ulong u)
        {
            return u.ToString("0");
        }

        internal static byte[] ToBytes(ulong u)
        {
            return BitConverter.GetBytes(u);
        }

        internal static byte[] ToBytes(string u)
        {
            return BitConverter.GetBytes(ulong.Parse(u));
        }
        internal static byte[] ToBytes(long u)
        {
            return BitConverter.GetBytes(u);
        }
    }
}
