/*
 * Index codes 0 to 5 for serial baud rates, not the rates themselves.
 */
namespace Brilalor.Enums
{
    public enum Rs232Speed
    {
        S4800 = 0x00,
        S9600 = 0x01,
        S19200 = 0x02,
        S28800 = 0x03,
        S57600 = 0x04,
        S115200 = 0x05
    }
}
