/*
 * Indexes the driver's Parameter array: the separator in slot 0 and the code page in slot 1.
 */
namespace QuaneRen.Devices.DataTerminals.CipherLab
{
    public enum CipherLabParameterKeys: int
    {
        ByteSeparator,
        CodePage,
    }
}
