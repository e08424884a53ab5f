#region

using System.Runtime.InteropServices;

#endregion

namespace FenvaVio.Arguments
{
    /// <summary>
    /// Values are set only inside this library. COM callers read them through IStatus.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Status : ComInterface.IStatus
    {
        /// <summary>
        /// Фискальный статус
        /// </summary>
        public Enums.StatusFiscal StatusFiscal { get; internal set; }

        /// <summary>
        /// СКНО статус
        /// </summary>
        public Enums.StatusSkno StatusSkno { get; internal set; }

        /// <summary>
        /// Используется ли СКНО
        /// </summary>
        public bool IsUseSkno { get; internal set; }
    }
}
