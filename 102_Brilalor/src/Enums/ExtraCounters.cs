/*
 * Twenty extra counters whose values equal their index, so ExtraCounter10 is 0x0A.
 */
namespace Brilalor.Enums
{
    /// <summary>
    /// Unlike the ExtraCounter members of FiscalDeviceCounters, whose codes are scattered, these
    /// run 1 to 20 without gaps.
    /// </summary>
    public enum ExtraCounters
    {
        ExtraCounter1 = 0x01,
        ExtraCounter2 = 0x02,
        ExtraCounter3 = 0x03,
        ExtraCounter4 = 0x04,
        ExtraCounter5 = 0x05,
        ExtraCounter6 = 0x06,
        ExtraCounter7 = 0x07,
        ExtraCounter8 = 0x08,
        ExtraCounter9 = 0x09,
        ExtraCounter10 = 0x0A,
        ExtraCounter11 = 0x0B,
        ExtraCounter12 = 0x0C,
        ExtraCounter13 = 0x0D,
        ExtraCounter14 = 0x0E,
        ExtraCounter15 = 0x0F,
        ExtraCounter16 = 0x10,
        ExtraCounter17 = 0x11,
        ExtraCounter18 = 0x12,
        ExtraCounter19 = 0x13,
        ExtraCounter20 = 0x14
    }
}
