/*
 * Pairs an error text with a byte code for each of SdCard, Fm and Skno. COM clients read them
 * through IExtendedErrorCode, and only this assembly can set them.
 */
#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ExtendedErrorCode : ComInterface.IExtendedErrorCode
    {
        public string SdCardError { get; internal set; }

        public byte SdCardErrorCode { get; internal set; }

        public string FmError { get; internal set; }

        public byte FmErrorCode { get; internal set; }

        public string SknoError { get; internal set; }

        public byte SknoErrorCode { get; internal set; }
    }
}
